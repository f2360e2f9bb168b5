// Stands in for UnityEngine.Social and UnityEngine.SocialPlatforms: no game service here, so the calls are printed.
namespace UnityEngine
{
    public static class Social
    {
        public static void ShowAchievementsUI()
        {
            Debug.Log("Social.ShowAchievementsUI");
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social.ShowLeaderboardUI");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
    }
}
