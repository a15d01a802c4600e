using CalsaLio.Strange;

namespace CalsaLio.Config
{
	/// <summary>
	/// Sent with a config whose values have changed.
	/// </summary>
	public class OnConfigChangeSignal : HSignal<AbstractConfig> { }
}
