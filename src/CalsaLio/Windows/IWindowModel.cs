namespace CalsaLio.Windows
{
    public interface IWindowModel
    {
        /// <summary>
        /// Hides the window; with destroy it is removed as well.
        /// </summary>
        void Hide(Window window, bool destroy);
    }
}
