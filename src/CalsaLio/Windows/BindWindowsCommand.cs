using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Windows
{
    /// <summary>
    /// Binds the window factory for every context; windows open under this context's view,
    /// whichever context asks for one.
    /// </summary>
    public class BindWindowsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<WindowFactory>().ToSingleton().CrossContext();

            mediationBinder.BindView<CloseWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
