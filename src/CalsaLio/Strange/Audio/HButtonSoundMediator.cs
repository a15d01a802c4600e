/*
 * Plays the tap sound effect each time the mediated HButton is clicked.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
	public class HButtonSoundMediator : HButtonMediator<HButton>
	{
		[Inject] private IAudioPlayerModel audioPlayer;

		protected override void OnClick() => audioPlayer.PlaySfx(SfxType.Tap);
	}
}
