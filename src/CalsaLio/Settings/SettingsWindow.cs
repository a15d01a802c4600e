/*
 * Empty Window subclass that gives the settings window its own type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Settings
{
    public class SettingsWindow : Window { }
}
