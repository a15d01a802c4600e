// Replacement for StrangeIoC written from the game's calls: what the command binder needs of a signal.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.api
{
    public interface ISignal
    {
        List<Type> GetTypes();

        /// <summary>Called with the payload values after the typed listeners on every dispatch.</summary>
        void AddPayloadListener(Action<object[]> listener);

        void RemovePayloadListener(Action<object[]> listener);
    }
}
