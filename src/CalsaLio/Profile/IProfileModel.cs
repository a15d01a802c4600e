/*
 * Read-only access to the player's avatar number and nickname.
 */
namespace CalsaLio.Profile
{
    public interface IProfileModel
    {
        int Avatar { get; }
        string Nickname { get; }
    }
}
