// Replacement for StrangeIoC written from the game's calls: commands run when their signal dispatches.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
    /// <summary>
    /// Each signal type gets one listening binding; on dispatch its commands are made with the
    /// payload and run in order, and in a sequence a retained command holds back the rest until
    /// released.
    /// </summary>
    public class SignalCommandBinder : ICommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, SignalCommandBinding> bindings = new Dictionary<Type, SignalCommandBinding>();

        public SignalCommandBinder(IInjectionBinder injectionBinder)
        {
            this.injectionBinder = (InjectionBinder)injectionBinder;
        }

        /// <summary>Binds the signal as a singleton first, unless it is bound already here or cross-context.</summary>
        public ICommandBinding Bind<T>()
        {
            SignalCommandBinding binding;
            if (bindings.TryGetValue(typeof(T), out binding))
                return binding;
            if (injectionBinder.Find(typeof(T)) == null)
                injectionBinder.Bind<T>().ToSingleton();
            return bindings[typeof(T)] = new SignalCommandBinding(this, (ISignal)injectionBinder.GetInstance<T>());
        }

        /// <summary>Stops listening to the signals, when the context is removed.</summary>
        internal void Detach()
        {
            foreach (SignalCommandBinding binding in bindings.Values)
                binding.signal.RemovePayloadListener(binding.OnDispatch);
            bindings.Clear();
        }

        private void Run(List<Type> commands, int index, Dictionary<Type, object> payload, bool sequence)
        {
            for (int i = index; i < commands.Count; i++)
            {
                ICommand command = (ICommand)injectionBinder.Create(commands[i], payload);
                command.Execute();
                Command retainable = command as Command;
                int next = i + 1;
                if (sequence && retainable != null && retainable.WaitForRelease(() => Run(commands, next, payload, true)))
                    return;
            }
        }

        private sealed class SignalCommandBinding : ICommandBinding
        {
            internal readonly ISignal signal;
            private readonly SignalCommandBinder owner;
            private readonly List<Type> commands = new List<Type>();
            private bool sequence;

            internal SignalCommandBinding(SignalCommandBinder owner, ISignal signal)
            {
                this.owner = owner;
                this.signal = signal;
                signal.AddPayloadListener(OnDispatch);
            }

            public ICommandBinding To<T>()
            {
                commands.Add(typeof(T));
                return this;
            }

            public ICommandBinding InSequence()
            {
                sequence = true;
                return this;
            }

            /// <summary>Each command is made with the payload values injected by their declared types.</summary>
            internal void OnDispatch(object[] values)
            {
                List<Type> types = signal.GetTypes();
                Dictionary<Type, object> payload = new Dictionary<Type, object>();
                for (int i = 0; i < types.Count && i < values.Length; i++)
                {
                    // A repeated payload type keeps its first value here; StrangeIoC throws a
                    // signal exception for it instead.
                    if (!payload.ContainsKey(types[i]))
                        payload[types[i]] = values[i];
                }
                owner.Run(new List<Type>(commands), 0, payload, sequence);
            }
        }
    }
}
