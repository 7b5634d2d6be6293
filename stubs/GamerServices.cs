// Stand-in for Xbox LIVE (Microsoft.Xna.Framework.GamerServices), which MonoGame lacks.
// Only the members the game calls. There is no Guide overlay, nobody is signed in,
// and this copy is unpaid: IsTrialMode is true, and only code among the tests sets it false.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode { get; set; } = true;

        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamerCollection
    {
        // Nobody signs in here: every pad reads null.
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public class SignedInGamer
    {
        public bool IsSignedInToLive { get; }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; }
    }
}
