using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    /// <summary>
    /// Button of the letter collection.
    /// </summary>
    public class LettersButton : HButton { }
}
