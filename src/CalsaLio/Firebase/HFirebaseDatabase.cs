/*
 * Gets the FirebaseDatabase for HFirebaseApp.Instance lazily on first access and caches it. Reset
 * only drops the cached reference without disposing it, so the next access fetches it again.
 */
using Firebase.Database;

namespace CalsaLio.Firebase
{
    public static class HFirebaseDatabase
    {
        private static FirebaseDatabase instance;

        public static FirebaseDatabase Instance
            => instance ?? (instance = FirebaseDatabase.GetInstance(HFirebaseApp.Instance));

        public static void Reset()
        {
            if (instance == null)
            {
                UnityEngine.Debug.LogFormat("[FirebaseDatabase] Instance is null.");
                return;
            }

            instance = null;
        }
    }
}
