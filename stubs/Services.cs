// Stand-ins for the sign-in, leaderboard and store services, which are not rebuilt here:
// GPGSIds.cs only names their namespaces, so each holds no more than a marker.
namespace GooglePlayGames { class Marker {} }
namespace UnityEngine.SocialPlatforms { class Marker {} }
namespace UnityEngine.Purchasing { class Marker {} }
