// Replacement for StrangeIoC written from the game's calls: the command interfaces.
namespace strange.extensions.command.api
{
    public interface ICommand
    {
        void Execute();
    }

    public interface ICommandBinder
    {
        /// <summary>Binds the signal type T; binding it again adds to the same command list.</summary>
        ICommandBinding Bind<T>();
    }

    public interface ICommandBinding
    {
        ICommandBinding To<T>();

        /// <summary>Each command waits for the previous one, which ends at Release if it retained.</summary>
        ICommandBinding InSequence();
    }
}
