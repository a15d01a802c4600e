using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Profile
{
    /// <summary>
    /// The player's avatar and nickname, kept in saved prefs.
    /// </summary>
    public class ProfileModel : IProfileModel
    {
        private const string KEY_BASE = "CalsaLio.Profile.";
        private const string DEFAULT_NICKNAME = "Player";

        private readonly IntPP avatar = new IntPP(KEY_BASE + "avatar", 0);

        public int Avatar => avatar;
        public string Nickname => HPlayerPrefs.GetString(KEY_BASE + "nickname", DEFAULT_NICKNAME);
    }
}
