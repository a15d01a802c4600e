/*
 * Empty button view whose mediator dispatches the clear-data signal when it is clicked.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ConfirmClearDataButton : HButton { }
}
