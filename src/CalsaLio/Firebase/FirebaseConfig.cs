/*
 * Holds serialized Firebase project settings for sandbox and production, plus an extension that
 * turns them into Firebase AppOptions; the public extension builds from the production entry.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Firebase
{
    [Serializable]
    public class FirebaseProjectConfig
    {
        [UsedImplicitly] public string databaseURL;
        [UsedImplicitly] public string apiKey;
        [UsedImplicitly] public string projectID;
    }

    [CreateAssetMenu(fileName = "FirebaseConfig", menuName = "CalsaLio/AppSetup/FirebaseConfig")]
    public class FirebaseConfig : Config.AbstractConfig
    {
        public FirebaseProjectConfig sandbox;
        public FirebaseProjectConfig production;
    }

    public static class FirebaseConfigExtensions
    {
        public static global::Firebase.AppOptions GetFirebaseAppOptions(this FirebaseConfig config)
        {
            return GetFirebaseAppOptions(
                config.production
            );
        }

        private static global::Firebase.AppOptions GetFirebaseAppOptions(FirebaseProjectConfig projectConfig)
        {
            return new global::Firebase.AppOptions
            {
                // new Uri throws when databaseURL is missing or is not an absolute URI. When this
                // is built inside HFirebaseApp.Create, that exception is caught and logged there.
                DatabaseUrl = new Uri(projectConfig.databaseURL),
                ApiKey = projectConfig.apiKey,
                ProjectId = projectConfig.projectID,
            };
        }
    }
}
