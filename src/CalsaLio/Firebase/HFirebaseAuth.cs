/*
 * Gets the FirebaseAuth for HFirebaseApp.Instance lazily on first access and caches it. Reset
 * disposes it and clears the cache, so the next access fetches a fresh one.
 */
using Firebase.Auth;

namespace CalsaLio.Firebase
{
    public static class HFirebaseAuth
    {
        private static FirebaseAuth instance;

        public static FirebaseAuth Instance => instance ?? (instance = FirebaseAuth.GetAuth(HFirebaseApp.Instance));

        public static void Reset()
        {
            if (instance == null)
            {
                UnityEngine.Debug.LogFormat("[FirebaseAuth] Instance is null.");
                return;
            }

            instance.Dispose();
            instance = null;
        }
    }
}
