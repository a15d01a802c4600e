/*
 * Adds nothing to HButton; its own type lets BindFeedbackWindowCommand bind the send-feedback
 * mediators to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Feedback.API
{
    public class SendFeedbackButton : HButton
    {
    }
}
