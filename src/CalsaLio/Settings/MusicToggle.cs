/*
 * Empty toggle view type that MusicToggleMediator mediates for the music setting.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class MusicToggle : HToggle { }
}
