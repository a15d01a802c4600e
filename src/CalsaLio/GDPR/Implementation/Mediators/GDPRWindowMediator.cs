using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.GDPR.Implementation.Mediators
{
    /// <summary>
    /// Base for the mediators of the privacy windows.
    /// </summary>
    public abstract class GDPRWindowMediator<T> : HMediator<T> where T : Window
    {
        [Inject] private IWindowModel windowModel;

        protected void HideWindow() => windowModel.Hide(View, true);
    }
}
