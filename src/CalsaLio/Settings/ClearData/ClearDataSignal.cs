using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Sent when the player confirms clearing their data.
    /// </summary>
    public class ClearDataSignal : HSignal { }
}
