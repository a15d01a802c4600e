/*
 * On click, opens a mailto link to the feedback address. The subject is built from the game name
 * and the body is a fixed prompt, and both are escaped so the mail app shows them as plain text.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Feedback.Implementation
{
    public class SendFeedbackButtonMediator : HButtonMediator<SendFeedbackButton>
    {
        private const string EMAIL_ADDRESS = "feedback@studio.example";
        private const string SUBJECT = "Feedback to ";

        private const string BODY =
            "We always strive to make perfect games, so if there’s anything that bothers you, or any bugs that have impacted your experience, be sure to describe it in as much detail as possible here: \n\n";

        protected override void OnClick()
        {
            SendEmail(EMAIL_ADDRESS, SUBJECT + GameName.FromBundleID, BODY);
        }

        private static void SendEmail(string emailAddress = "", string subject = "", string body = "")
        {
            subject = EscapeURL(subject);
            body = EscapeURL(body);
            var url = $"mailto:{emailAddress}?subject={subject}&body={body}";
            Application.OpenURL(url);
        }

        private static string EscapeURL(string url)
        {
            return WWW.EscapeURL(url).Replace("+", "%20");
        }
    }
}
