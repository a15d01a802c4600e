/*
 * Signal that HContext dispatches at the start of postBindings, before the base binding step runs.
 */
namespace CalsaLio.Strange
{
    public class HMapContextBindingsSignal : HSignal {}
}
