/*
 * Holds one process-wide FirebaseApp under a fixed app name. Create either adopts an app already
 * registered under that name or creates one from the production options, and on failure it logs
 * instead of throwing, which leaves Instance null. Instance and Reset only log an error when
 * nothing has been created. HFirebaseAuth and HFirebaseDatabase both build on Instance.
 */
using Firebase;
using FirebaseApp = Firebase.FirebaseApp;

namespace CalsaLio.Firebase
{
    public static class HFirebaseApp
    {
        private static FirebaseApp instance;

        private const string DORRANIA_BLAST_APP = "huuugeblast";

        public static void Create(FirebaseConfig config)
        {
            if (instance != null)
            {
                UnityEngine.Debug.LogError("[HFirebaseApp] FirebaseApp already exists.");
                return;
            }

            try
            {
                // Reusing a named app lets Create run again after Reset without trying to register
                // the same name twice.
                if (FirebaseApp.GetInstance(DORRANIA_BLAST_APP) != null)
                {
                    instance = FirebaseApp.GetInstance(DORRANIA_BLAST_APP);
                }
                else
                {
                    instance = FirebaseApp.Create(config.GetFirebaseAppOptions(), DORRANIA_BLAST_APP);
                }
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogErrorFormat("[HFirebaseApp] Exception caught {0}", e);
            }
        }

        public static FirebaseApp Instance
        {
            get
            {
                if (instance == null)
                {
                    UnityEngine.Debug.LogError(
                        "[HFirebaseApp] FirebaseApp is null. It needs to be created first using HFirebaseApp.Create().");
                }

                return instance;
            }
        }

        /// <summary>
        /// Clears only the cached reference; the named app stays registered, so a later Create
        /// picks it up again.
        /// </summary>
        public static void Reset()
        {
            if (instance == null)
            {
                UnityEngine.Debug.LogError(
                    "[HFirebaseApp] FirebaseApp is null. It seems it was removed earlier than expected. Please fix.");
                return;
            }

            instance = null;
        }
    }
}
