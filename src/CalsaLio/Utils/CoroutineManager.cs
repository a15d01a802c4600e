using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Runs coroutines for code that is not a behaviour, on an object kept across scene loads.
    /// </summary>
    public static class CoroutineManager
    {
        private static MonoBehaviour runner;

        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!runner)
            {
                var holder = new GameObject("Coroutines");
                Object.DontDestroyOnLoad(holder);
                runner = holder.AddComponent<Runner>();
            }

            return runner.StartCoroutine(routine);
        }

        private class Runner : MonoBehaviour { }
    }
}
