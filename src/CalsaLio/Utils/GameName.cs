using System.Globalization;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// A game's name from its bundle id: the last part, words split at '_' or '-' and capitalised,
    /// e.g. "com.studio.planet_hop" gives "Planet Hop".
    /// </summary>
    public static class GameName
    {
        public static string FromBundleID => BundleIdToGameName(Application.identifier);

        public static string BundleIdToGameName(string bundleId)
        {
            var words = bundleId.Split('.').Last().Split('_', '-').Where(w => w.Length > 0);
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(string.Join(" ", words));
        }
    }
}
