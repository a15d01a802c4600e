using CalsaLio.Strange;

namespace CalsaLio.Windows
{
    /// <summary>
    /// Button that closes the window it sits in.
    /// </summary>
    public class CloseWindowButton : HButton { }
}
