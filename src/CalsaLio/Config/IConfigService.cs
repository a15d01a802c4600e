namespace CalsaLio.Config
{
    public interface IConfigService
    {
        /// <summary>
        /// The one instance of the config of that type; null when there is no such asset.
        /// </summary>
        T GetConfig<T>() where T : AbstractConfig;

        /// <summary>
        /// Puts every config given so far back to its asset's values and announces the change.
        /// </summary>
        void ResetConfigs();
    }
}
