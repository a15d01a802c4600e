using CalsaLio.Strange;

namespace CalsaLio.Root
{
	/// <summary>
	/// Scene entry that creates the root context; it is kept when a scene loads, and the root that
	/// the loaded scene brings again removes itself.
	/// </summary>
	public class RootContextView : HContextView<RootContext>
	{
		protected override void Awake()
		{
			if (FindObjectsOfType<RootContextView>().Length > 1)
			{
				DestroyImmediate(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
			base.Awake();
		}
	}
}
