/*
 * Empty button view; its mediator opens the terms update window when it is clicked.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class PrivacyPolicyButton : HButton { }
}
