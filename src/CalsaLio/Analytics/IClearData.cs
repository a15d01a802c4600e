namespace CalsaLio.Analytics
{
    /// <summary>
    /// A service that keeps data of the player, which clearing the data wipes.
    /// </summary>
    public interface IClearData
    {
        void ClearData();
    }
}
