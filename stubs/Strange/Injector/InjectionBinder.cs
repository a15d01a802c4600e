// Replacement for StrangeIoC written from the game's calls: the injection binder and its bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    /// <summary>Looks in its own bindings first, then in the cross-context binder all contexts share.</summary>
    internal sealed class InjectionBinder : IInjectionBinder
    {
        /// <summary>
        /// Objects are built by reflection, constructor first and [Inject] members after, each
        /// needed type taken from the payload, else from a binding; singletons are kept on their
        /// binding, and one shared depth count stops endless nesting.
        /// </summary>
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, List<MemberInfo>> injectedMembers = new Dictionary<Type, List<MemberInfo>>();
        private static int depth;

        internal readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();
        private readonly InjectionBinder crossContextBinder;

        internal InjectionBinder(InjectionBinder crossContextBinder)
        {
            this.crossContextBinder = crossContextBinder;
        }

        public IInjectionBinding Bind<T>()
        {
            return bindings[typeof(T)] = new InjectionBinding(this, typeof(T));
        }

        public void Unbind<T>()
        {
            if (!bindings.Remove(typeof(T)) && crossContextBinder != null)
                crossContextBinder.bindings.Remove(typeof(T));
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        public object GetInstance(Type type)
        {
            InjectionBinding binding = Find(type);
            if (binding == null)
                throw new InvalidOperationException("Injection: no binding for type " + type.FullName);
            // A bound value is returned without injecting into it; StrangeIoC injects into such a
            // value once, on first use, unless told not to.
            if (binding.hasValue)
                return binding.value;
            // Made by the binder that bound it, so a cross-context binding sees the bindings of the
            // context that made it, whichever context asks.
            InjectionBinder owner = binding.owner;
            if (!binding.singleton)
                return owner.Create(binding.concrete, null);
            // Kept before its members are injected, so they may point back at it.
            binding.value = owner.Construct(binding.concrete, null);
            binding.hasValue = true;
            owner.Inject(binding.value, null);
            return binding.value;
        }

        public void InjectInto(object target)
        {
            if (target != null)
                Inject(target, null);
        }

        internal InjectionBinding Find(Type type)
        {
            InjectionBinding binding;
            if (!bindings.TryGetValue(type, out binding) && crossContextBinder != null)
                crossContextBinder.bindings.TryGetValue(type, out binding);
            return binding;
        }

        /// <summary>Moves all keys to the cross-context binder; returns the binder now holding the binding.</summary>
        internal InjectionBinder MoveToCrossContext(InjectionBinding binding)
        {
            if (crossContextBinder == null)
                return this;
            foreach (Type key in binding.keys)
            {
                InjectionBinding current;
                if (bindings.TryGetValue(key, out current) && current == binding)
                    bindings.Remove(key);
                crossContextBinder.bindings[key] = binding;
            }
            return crossContextBinder;
        }

        /// <summary>Payload values, matched by exact type, come before bindings.</summary>
        internal object Create(Type type, Dictionary<Type, object> payload)
        {
            object instance = Construct(type, payload);
            Inject(instance, payload);
            return instance;
        }

        /// <summary>Uses the public constructor with the most parameters.</summary>
        private object Construct(Type type, Dictionary<Type, object> payload)
        {
            if (type.IsAbstract || type.IsInterface)
                throw new InvalidOperationException("Injection: cannot construct abstract type " + type.FullName);
            // StrangeIoC instead picks a constructor tagged [Construct], else the one with the
            // fewest parameters.
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null && type.IsValueType)
                return Activator.CreateInstance(type);
            if (constructor == null)
                throw new InvalidOperationException("Injection: no public constructor on type " + type.FullName);
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType, payload)).ToArray());
        }

        /// <summary>
        /// Members are filled but no [PostConstruct] method is called, as StrangeIoC does after
        /// injection.
        /// </summary>
        private void Inject(object target, Dictionary<Type, object> payload)
        {
            foreach (MemberInfo member in InjectedMembers(target.GetType()))
            {
                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                if (field != null)
                    field.SetValue(target, Resolve(field.FieldType, payload));
                else
                    property.GetSetMethod(true).Invoke(target, new[] { Resolve(property.PropertyType, payload) });
            }
        }

        private object Resolve(Type type, Dictionary<Type, object> payload)
        {
            object value;
            if (payload != null && payload.TryGetValue(type, out value))
                return value;
            try
            {
                if (++depth > 64)
                    throw new InvalidOperationException("Injection: circular dependency while resolving " + type.FullName);
                return GetInstance(type);
            }
            finally
            {
                depth--;
            }
        }

        /// <summary>Includes the private ones of base classes.</summary>
        private static List<MemberInfo> InjectedMembers(Type type)
        {
            List<MemberInfo> members;
            if (injectedMembers.TryGetValue(type, out members))
                return members;
            members = new List<MemberInfo>();
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                // Non-public members get injected here as well; StrangeIoC injects only public
                // ones.
                members.AddRange(current.GetMembers(Declared).Where(m => m.IsDefined(typeof(Inject), false)
                    && (m is FieldInfo || m is PropertyInfo && ((PropertyInfo)m).GetSetMethod(true) != null)));
            }
            return injectedMembers[type] = members;
        }
    }

    internal sealed class InjectionBinding : IInjectionBinding
    {
        internal readonly List<Type> keys = new List<Type>();
        internal Type concrete;
        internal bool singleton;
        /// <summary>Set by ToValue, and once a singleton is made.</summary>
        internal bool hasValue;
        internal object value;
        internal readonly InjectionBinder owner;
        private InjectionBinder binder;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            owner = binder;
            this.binder = binder;
            keys.Add(key);
            concrete = key;
        }

        public IInjectionBinding Bind<T>()
        {
            keys.Add(typeof(T));
            binder.bindings[typeof(T)] = this;
            return this;
        }

        public IInjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            this.value = value;
            hasValue = true;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            binder = binder.MoveToCrossContext(this);
            return this;
        }
    }
}
