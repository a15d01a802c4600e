/*
 * Serializable config entry pairing an item id with its price.
 */
namespace CalsaLio.Economy.Customization
{
    [System.Serializable]
    public class CustomizationItemData
    {
        public string id;
        public int price;
    }
}
