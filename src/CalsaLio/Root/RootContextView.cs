using CalsaLio.Strange;

namespace CalsaLio.Root
{
	/// <summary>
	/// Scene entry that creates the root context; it is kept when a scene loads.
	/// </summary>
	public class RootContextView : HContextView<RootContext>
	{
		protected override void Awake()
		{
			DontDestroyOnLoad(gameObject);
			base.Awake();
		}
	}
}
