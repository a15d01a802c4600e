/*
 * Adds nothing to CloseWindowButton; its own type lets BindFeedbackWindowCommand attach
 * feedback-specific mediators.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
    public class CloseFeedbackWindowButton : CloseWindowButton
    {
    }
}
