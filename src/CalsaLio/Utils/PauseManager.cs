using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Tells whether the application has the focus, for those that pause when it goes.
    /// </summary>
    public class PauseManager : MonoBehaviour
    {
        public static event UnityAction<bool> OnFocus;

        private void OnApplicationFocus(bool hasFocus) => OnFocus.Dispatch(hasFocus);
    }
}
