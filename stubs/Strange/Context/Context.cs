// Replacement for StrangeIoC written from the game's calls: contexts, the cross-context role and MVCS wiring.
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    /// <summary>Start runs mapBindings, postBindings, then Launch.</summary>
    public class Context : IContext
    {
        /// <summary>
        /// Contexts made while a live first context exists share its cross-context binder; an
        /// MVCSContext binds its core binders at construction, fetches them in Start, and queues
        /// views until postBindings mediates them.
        /// </summary>
        internal readonly MonoBehaviour view;

        protected Context(MonoBehaviour view)
        {
            this.view = view;
        }

        public virtual void Start()
        {
            mapBindings();
            postBindings();
            Launch();
        }

        protected virtual void addCoreComponents()
        {
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void postBindings()
        {
        }

        public virtual void Launch()
        {
        }

        internal virtual void Remove()
        {
        }
    }

    /// <summary>
    /// The first context made while no live one exists holds the cross-context binder all contexts
    /// share; its bindings are cleared when that context is removed.
    /// </summary>
    public class CrossContext : Context
    {
        private static CrossContext firstContext;
        private readonly InjectionBinder crossContextBinder;
        private readonly InjectionBinder binder;

        protected CrossContext(MonoBehaviour view) : base(view)
        {
            CrossContext first = First;
            crossContextBinder = first == null ? new InjectionBinder(null) : first.crossContextBinder;
            if (first == null)
                firstContext = this;
            binder = new InjectionBinder(crossContextBinder);
            addCoreComponents();
        }

        public IInjectionBinder injectionBinder
        {
            get { return binder; }
        }

        /// <summary>The first context, or null; one whose view was destroyed is removed first.</summary>
        internal static CrossContext First
        {
            get
            {
                if (firstContext != null && !ReferenceEquals(firstContext.view, null) && !firstContext.view)
                    firstContext.Remove();
                return firstContext;
            }
        }

        internal override void Remove()
        {
            if (firstContext != this)
                return;
            firstContext = null;
            crossContextBinder.bindings.Clear();
        }
    }

    /// <summary>Wires the signal command binder and the mediation binder, and mediates its views.</summary>
    public class MVCSContext : CrossContext
    {
        private readonly List<View> pendingViews = new List<View>();
        private bool mapped;

        /// <summary>Not started here: the view calls Start.</summary>
        public MVCSContext(MonoBehaviour view, bool autoMapping) : base(view)
        {
        }

        public ICommandBinder commandBinder { get; private set; }

        public IMediationBinder mediationBinder { get; private set; }

        public override void Start()
        {
            commandBinder = injectionBinder.GetInstance<ICommandBinder>();
            mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
            base.Start();
        }

        protected override void addCoreComponents()
        {
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
            injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
            // The context's GameObject is bound here without a name, so every injected GameObject
            // gets it; StrangeIoC binds it under its context-view name.
            injectionBinder.Bind<GameObject>().ToValue(view == null ? null : view.gameObject);
        }

        /// <summary>Mediates the views that registered early.</summary>
        protected override void postBindings()
        {
            mapped = true;
            View[] views = pendingViews.ToArray();
            pendingViews.Clear();
            foreach (View pending in views)
                ((MediationBinder)mediationBinder).Mediate(pending);
        }

        internal void AddView(View view)
        {
            if (mapped)
                ((MediationBinder)mediationBinder).Mediate(view);
            else
                pendingViews.Add(view);
        }

        internal void RemoveView(View view)
        {
            pendingViews.RemoveAll(pending => ReferenceEquals(pending, view));
            MediationBinder.Unmediate(view);
        }

        internal override void Remove()
        {
            base.Remove();
            pendingViews.Clear();
            if (commandBinder is SignalCommandBinder)
                ((SignalCommandBinder)commandBinder).Detach();
        }
    }
}
