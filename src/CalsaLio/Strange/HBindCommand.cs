/*
 * Command base that also receives an injected mediation binder, alongside the inherited injection
 * binder.
 */
using strange.extensions.mediation.api;

namespace CalsaLio.Strange
{
    public class HBindCommand : HCommand
    {
        [Inject] protected IMediationBinder mediationBinder;
    }
}
