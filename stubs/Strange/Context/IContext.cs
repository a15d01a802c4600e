// Replacement for StrangeIoC written from the game's calls: the context interface.
namespace strange.extensions.context.api
{
    public interface IContext
    {
        void Start();
    }
}
