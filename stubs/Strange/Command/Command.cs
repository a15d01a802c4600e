// Replacement for StrangeIoC written from the game's calls: the command base class.
using System;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
    public class Command : ICommand
    {
        private bool retained;
        private Action onRelease;

        [Inject] public IInjectionBinder injectionBinder { get; set; }
        [Inject] public ICommandBinder commandBinder { get; set; }

        public virtual void Execute()
        {
        }

        /// <summary>Keeps the command going after Execute returns, until Release.</summary>
        public void Retain()
        {
            retained = true;
        }

        public void Release()
        {
            if (!retained)
                return;
            retained = false;
            Action next = onRelease;
            onRelease = null;
            if (next != null)
                next();
        }

        /// <summary>After Execute: if still retained, next runs at Release.</summary>
        internal bool WaitForRelease(Action next)
        {
            if (retained)
                onRelease = next;
            return retained;
        }
    }
}
