/*
 * Empty Strange view base class shared by settings rows, such as toggle options and separators.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Settings
{
	public class SettingOptionBase : View
    {
    }
}
