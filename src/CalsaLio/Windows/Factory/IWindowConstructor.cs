namespace CalsaLio.Windows.Factory
{
    /// <summary>
    /// Fills a new window before it is shown.
    /// </summary>
    public interface IWindowConstructor<T> where T : Window
    {
        void Construct(T window);
    }
}
