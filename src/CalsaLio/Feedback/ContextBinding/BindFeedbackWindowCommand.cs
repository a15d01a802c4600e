/*
 * Binds the feedback window's two buttons to their mediators. Both buttons get
 * CloseWindowButtonMediator, HButtonSoundMediator and an analytics mediator, and only the send
 * button also gets SendFeedbackButtonMediator, which opens the feedback mail.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Feedback.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.Feedback.ContextBinding
{
    public class BindFeedbackWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SendFeedbackButton>()
                .ToMediator<SendFeedbackButtonMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<SendFeedbackButtonAnalyticsMediator>();

            mediationBinder.BindView<CloseFeedbackWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseFeedbackWindowAnalyticsMediator>();
        }
    }
}
