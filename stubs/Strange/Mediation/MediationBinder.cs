// Replacement for StrangeIoC written from the game's calls: adds and removes the mediators of views.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    internal sealed class MediationBinder : IMediationBinder
    {
        private readonly IInjectionBinder injectionBinder;
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        public MediationBinder(IInjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public IMediationBinding BindView<T>()
        {
            MediationBinding binding;
            if (!bindings.TryGetValue(typeof(T), out binding))
                bindings[typeof(T)] = binding = new MediationBinding();
            return binding;
        }

        public IMediationBinding GetBinding<T>()
        {
            MediationBinding binding;
            return bindings.TryGetValue(typeof(T), out binding) ? binding : null;
        }

        /// <summary>Injects the view, then adds, injects and registers the mediators bound to its exact type.</summary>
        internal void Mediate(View view)
        {
            injectionBinder.InjectInto(view);
            MediationBinding binding;
            if (!bindings.TryGetValue(view.GetType(), out binding))
                return;
            foreach (Type type in binding.mediators.ToArray())
            {
                Component mediator = view.gameObject.AddComponent(type);
                view.mediators.Add(mediator);
                injectionBinder.InjectInto(mediator);
                if (mediator is Mediator)
                    ((Mediator)mediator).OnRegister();
            }
        }

        internal static void Unmediate(View view)
        {
            Component[] mediators = view.mediators.ToArray();
            view.mediators.Clear();
            foreach (Component mediator in mediators)
            {
                if (mediator is Mediator)
                    ((Mediator)mediator).OnRemove();
                UnityEngine.Object.Destroy(mediator);
            }
        }

        private sealed class MediationBinding : IMediationBinding
        {
            internal readonly List<Type> mediators = new List<Type>();

            /// <summary>A mediator type already bound to the view is not added again.</summary>
            public IMediationBinding ToMediator<T>()
            {
                if (!mediators.Contains(typeof(T)))
                    mediators.Add(typeof(T));
                return this;
            }
        }
    }
}
