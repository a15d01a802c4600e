// Replacement for StrangeIoC written from the game's calls: the mediation interfaces.
namespace strange.extensions.mediation.api
{
    public interface IMediationBinder
    {
        IMediationBinding BindView<T>();

        /// <summary>The existing binding of view type T, or null.</summary>
        IMediationBinding GetBinding<T>();
    }

    public interface IMediationBinding
    {
        /// <summary>Adds a mediator type; the mediators are added to the view in this order.</summary>
        IMediationBinding ToMediator<T>();
    }
}
