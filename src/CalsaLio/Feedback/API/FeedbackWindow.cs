/*
 * Adds nothing to Window; it gives the feedback window a type of its own.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
    public class FeedbackWindow : Window
    {
    }
}
