/*
 * Empty subclass of UrlButton that gives the contact button its own type.
 */
using CalsaLio.Utils.UI;

namespace CalsaLio.Settings
{
	public class ContactButton : UrlButton { }
}
