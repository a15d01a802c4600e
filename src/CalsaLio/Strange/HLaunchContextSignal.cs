/*
 * Signal that HContext binds as a singleton and dispatches after its base Launch has run.
 */
namespace CalsaLio.Strange
{
	public class HLaunchContextSignal : HSignal { }
}
