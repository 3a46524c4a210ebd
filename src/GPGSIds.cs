/*
 * Exposes the best-score leaderboard's identifier as a compile-time string constant.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.Purchasing;

public static class GPGSIds
{
    public const string leaderboard_best_score = "YOUR_LEADERBOARD_ID";
}
