// Replacement for StrangeIoC written from the game's calls: the injection binder interfaces.
using System;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinder
    {
        /// <summary>Binds T, replacing any binding T had in this binder.</summary>
        IInjectionBinding Bind<T>();

        void Unbind<T>();

        T GetInstance<T>();

        object GetInstance(Type type);

        void InjectInto(object target);
    }

    public interface IInjectionBinding
    {
        /// <summary>Adds another key served by this same binding.</summary>
        IInjectionBinding Bind<T>();

        IInjectionBinding To<T>();

        IInjectionBinding ToSingleton();

        IInjectionBinding ToValue(object value);

        IInjectionBinding CrossContext();
    }
}
