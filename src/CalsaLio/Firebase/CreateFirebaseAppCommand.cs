/*
 * Reads FirebaseConfig from the config service and passes it to HFirebaseApp.Create, so this must
 * run before anything uses HFirebaseApp.Instance.
 */
using CalsaLio.Config;
using CalsaLio.Strange;
using JetBrains.Annotations;
using strange.extensions.command.impl;

namespace CalsaLio.Firebase
{
    public class CreateFirebaseAppCommand : HCommand
    {
        [Inject] private IConfigService config;

        public override void Execute()
        {
            HFirebaseApp.Create(config.GetConfig<FirebaseConfig>());
        }
    }
}
