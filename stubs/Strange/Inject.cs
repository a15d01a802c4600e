// Replacement for StrangeIoC written from the game's calls: the [Inject] attribute.
using System;

/// <summary>Marks a field or property (private setters included) to be filled by the injection binder.</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class Inject : Attribute
{
}
