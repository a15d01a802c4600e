using System;

namespace CalsaLio.API
{
    /// <summary>
    /// Names a customization item by its category and item ids; two ids with the same values are equal.
    /// </summary>
    [Serializable]
    public class CustomizationID
    {
        public string categoryID;
        public string itemID;

        public CustomizationID() { }

        public CustomizationID(string categoryID, string itemID)
        {
            this.categoryID = categoryID;
            this.itemID = itemID;
        }

        public override bool Equals(object obj) => obj is CustomizationID other && other.categoryID == categoryID && other.itemID == itemID;

        public override int GetHashCode() => (categoryID + "/" + itemID).GetHashCode();

        public override string ToString() => categoryID + "/" + itemID;
    }
}
