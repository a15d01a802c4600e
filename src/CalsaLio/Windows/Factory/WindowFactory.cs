using strange.extensions.injector.api;
using UnityEngine;

namespace CalsaLio.Windows.Factory
{
    /// <summary>
    /// Makes windows from their prefabs, Resources/Windows/&lt;class name&gt;, under the context's view.
    /// </summary>
    public class WindowFactory
    {
        private const string WINDOWS_FOLDER = "Windows/";

        [Inject] private IInjectionBinder injectionBinder;
        [Inject] private GameObject contextView;

        /// <summary>
        /// The window comes hidden; a constructor given here is injected and fills it first.
        /// </summary>
        public T CreateWindow<T>(IWindowConstructor<T> constructor = null) where T : Window
        {
            var window = Object.Instantiate(Resources.Load<T>(WINDOWS_FOLDER + typeof(T).Name), contextView.transform);
            window.gameObject.SetActive(false);
            if (constructor != null)
            {
                injectionBinder.InjectInto(constructor);
                constructor.Construct(window);
            }

            return window;
        }
    }
}
