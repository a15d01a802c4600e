using CalsaLio.Utils.UI;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    /// <summary>
    /// Button that takes the player to a page of the studio.
    /// </summary>
    public class RedirectLinkButton : UrlButton { }
}
