using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// Binds the item buttons of the customization window.
    /// </summary>
    public class BindCustomizationCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CustomizationItemButton>()
                .ToMediator<CustomizationItemMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
