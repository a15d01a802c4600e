namespace CalsaLio.Strange
{
	/// <summary>
	/// Fired after the base post-bindings step, once every binding exists.
	/// </summary>
	public class HPostContextBindingsSignal : HSignal { }
}
