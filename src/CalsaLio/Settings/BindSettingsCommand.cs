using CalsaLio.Audio.Commands;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Settings.ClearData;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Binds the settings window's toggles and buttons, the terms window it opens, and what clearing
    /// the data does.
    /// </summary>
    public class BindSettingsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SfxToggle>()
                .ToMediator<SfxToggleMediator>()
                .ToMediator<HToggleSoundMediator>();

            mediationBinder.BindView<MusicToggle>()
                .ToMediator<MusicToggleMediator>()
                .ToMediator<HToggleSoundMediator>();

            mediationBinder.BindView<AdsConsentToggle>()
                .ToMediator<AdsConsentToggleMediator>()
                .ToMediator<HToggleSoundMediator>();

            mediationBinder.BindView<PrivacyPolicyButton>()
                .ToMediator<PrivacyPolicyButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<ContactButton>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<ConfirmClearDataButton>()
                .ToMediator<ConfirmClearDataButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<TermsUpdateWindow>()
                .ToMediator<SettingsTermsUpdateWindowMediator>();

            // The economy and the audio switches are set up again from the cleared prefs, as on a
            // fresh install.
            commandBinder.Bind<ClearDataSignal>()
                .To<ClearPrefsCommand>()
                .To<ClearModelsCommand>()
                .To<InitEconomyCommand>()
                .To<InitAudioCommand>();
        }
    }
}
