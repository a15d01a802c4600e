// Stand-in for Firebase (a sign-in and database service, not rebuilt): the app, auth and database
// objects can be made; an app needs a project id, and auth signs the player in anonymously.
using System;
using System.Collections.Generic;

namespace Firebase
{
    /// <summary>
    /// Apps are kept by name, and auth and database objects per app, in static dictionaries that
    /// return what was made before.
    /// </summary>
    public sealed class AppOptions
    {
        public Uri DatabaseUrl { get; set; }
        public string ApiKey { get; set; }
        public string ProjectId { get; set; }
    }

    public sealed class FirebaseApp
    {
        private static readonly Dictionary<string, FirebaseApp> apps = new Dictionary<string, FirebaseApp>();

        private FirebaseApp() { }

        /// <summary>The app made under that name, or null.</summary>
        public static FirebaseApp GetInstance(string name) => apps.TryGetValue(name, out var app) ? app : null;

        public static FirebaseApp Create(AppOptions options, string name)
        {
            if (string.IsNullOrEmpty(options.ProjectId)) throw new ArgumentException("A Firebase app needs a project id.");
            if (apps.ContainsKey(name)) throw new InvalidOperationException("A Firebase app named " + name + " already exists.");
            return apps[name] = new FirebaseApp();
        }
    }
}

namespace Firebase.Auth
{
    public sealed class FirebaseUser
    {
        public string UserId { get; internal set; }
        public bool IsAnonymous { get; internal set; }
    }

    public sealed class FirebaseAuth : IDisposable
    {
        private static readonly Dictionary<FirebaseApp, FirebaseAuth> auths = new Dictionary<FirebaseApp, FirebaseAuth>();

        private FirebaseApp app;

        public FirebaseUser CurrentUser { get; private set; }

        public static FirebaseAuth GetAuth(FirebaseApp app)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (!auths.TryGetValue(app, out var auth))
            {
                // A fresh anonymous user with a random id is set at once; in Firebase, CurrentUser
                // is null until a user has signed in.
                auths[app] = auth = new FirebaseAuth
                {
                    app = app,
                    CurrentUser = new FirebaseUser { UserId = Guid.NewGuid().ToString("N"), IsAnonymous = true }
                };
            }
            return auth;
        }

        public void Dispose() => auths.Remove(app);
    }
}

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        private static readonly Dictionary<FirebaseApp, FirebaseDatabase> databases = new Dictionary<FirebaseApp, FirebaseDatabase>();

        public static FirebaseDatabase GetInstance(FirebaseApp app)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (!databases.TryGetValue(app, out var database)) databases[app] = database = new FirebaseDatabase();
            return database;
        }
    }
}
