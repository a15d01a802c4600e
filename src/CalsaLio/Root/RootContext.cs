/*
 * Maps two command chains on the context's own signals: thirteen bind commands on the map-bindings
 * signal, then six start-up commands on the post-bindings signal.
 */
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Analytics;
using CalsaLio.Audio.Commands;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Customization;
using CalsaLio.Feedback.ContextBinding;
using CalsaLio.Firebase;
using CalsaLio.GameplayUI.Rater.ContextBinding;
using CalsaLio.Settings;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Root
{
	/// <summary>
	/// The first context: binds what every context shares, then runs the start-up commands.
	/// </summary>
	public class RootContext : HContext
	{
		public RootContext(MonoBehaviour view) : base(view) { }

		protected override void mapBindings()
		{
			Debug.Log(@"[RootContext] mapBindings()");

			// InSequence runs the commands one after another in the listed order, so
			// BindCoreCommand's shared signals and services are bound first.
			commandBinder.Bind<HMapContextBindingsSignal>()
					.To<BindCoreCommand>()
					.To<BindStatisticsCommand>()
					.To<BindEconomyCommand>()
					.To<BindWindowsCommand>()
					.To<BindAdsCommand>()
					.To<BindAdsProvidersCommand>()
					.To<BindGameFlowCommand>()
					.To<BindAnalyticsCommand>()
					.To<BindFeedbackWindowCommand>()
					.To<BindRaterCommand>()
					.To<BindSettingsCommand>()
					.To<BindCurrencyViewsCommand>()
					.To<BindCustomizationCommand>()
					.InSequence();

			// Runs only after the bindings chain, because HPostContextBindingsSignal fires once
			// every binding exists; InitGameplayCommand here injects into HApi.Gameplay, so the
			// core signals and statistics must already be bound.
			commandBinder.Bind<HPostContextBindingsSignal>()
					.To<CreateFirebaseAppCommand>()
					.To<InitAudioCommand>()
					.To<InitGameplayCommand>()
					.To<UpdateSessionsCountCommand>()
					.To<InitEconomyCommand>()
					.To<InitRetentionBonusCommand>()
					.InSequence();
		}
	}
}
