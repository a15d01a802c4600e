/*
 * Empty toggle view type that SfxToggleMediator mediates for the sound effects setting.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class SfxToggle : HToggle { }
}
