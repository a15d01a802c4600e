using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
	/// <summary>
	/// Base of the framework's signals without payload.
	/// </summary>
	public class HSignal : Signal { }

	/// <summary>
	/// Base of the framework's signals with one payload value.
	/// </summary>
	public class HSignal<T> : Signal<T> { }

	/// <summary>
	/// Base of the framework's signals with two payload values.
	/// </summary>
	public class HSignal<T, U> : Signal<T, U> { }
}
