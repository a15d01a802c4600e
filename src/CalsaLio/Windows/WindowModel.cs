/*
 * Hides the window through Window.Hide, so its OnHide runs, then destroys the object when asked.
 */
using UnityEngine;

namespace CalsaLio.Windows
{
    public class WindowModel : IWindowModel
    {
        public void Hide(Window window, bool destroy)
        {
            window.Hide();
            if (destroy)
            {
                Object.Destroy(window.gameObject);
            }
        }
    }
}
