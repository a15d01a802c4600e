/*
 * Base command type; the attribute tells JetBrains tools that subclasses are created implicitly.
 */
using JetBrains.Annotations;
using strange.extensions.command.impl;

namespace CalsaLio.Strange
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class HCommand : Command
    {}
}
