using strange.extensions.mediation.impl;

namespace CalsaLio.Windows
{
    /// <summary>
    /// A screen opened over the game; made hidden by the window factory, then shown.
    /// </summary>
    public class Window : View
    {
        public void Show()
        {
            gameObject.SetActive(true);
            OnShow();
        }

        public void Hide()
        {
            OnHide();
            gameObject.SetActive(false);
        }

        protected virtual void OnShow() { }

        protected virtual void OnHide() { }
    }
}
