using CalsaLio.Strange;

namespace CalsaLio.Windows
{
    /// <summary>
    /// Closes and removes the window the button sits in; any button may take it.
    /// </summary>
    public class CloseWindowButtonMediator : HButtonMediator<HButton>
    {
        [Inject] private IWindowModel windowModel;

        protected override void OnClick() => windowModel.Hide(GetComponentInParent<Window>(), true);
    }
}
