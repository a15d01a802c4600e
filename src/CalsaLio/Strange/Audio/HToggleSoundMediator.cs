/*
 * Plays the toggle sound when the toggle turns on and the untoggle sound when it turns off.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
	public class HToggleSoundMediator : HToggleMediator<HToggle>
	{
		[Inject] private IAudioPlayerModel audioPlayer;

		protected override void OnClick(bool value) => audioPlayer.PlaySfx(value ? SfxType.Toggle : SfxType.Untoggle);
	}
}
