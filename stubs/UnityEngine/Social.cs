// Stand-in for the platform's game service behind UnityEngine.Social: sign-in succeeds, reported
// scores and achievements are kept in memory and printed, and the leaderboard and achievement
// screens print what was reported.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		public string userName { get { return authenticated ? "Player" : ""; } }
		public string id { get { return authenticated ? "1" : "0"; } }
		public void Authenticate(Action<bool> callback)
		{
			// Sign-in always succeeds at once and calls back before returning, where Unity's
			// Authenticate goes to the platform service and can report false later.
			authenticated = true;
			Debug.Log("Social: signed in");
			if (callback != null) callback(true);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ILocalUser user = new LocalUser();
		/// <summary>Best score reported per leaderboard id.</summary>
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		/// <summary>Progress reported per achievement id.</summary>
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

		public static ILocalUser localUser { get { return user; } }
		public static void Reset() { user = new LocalUser(); Scores.Clear(); Achievements.Clear(); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!Scores.TryGetValue(board, out best) || score > best) Scores[board] = score;
			Debug.Log("Social: score " + score + " reported to " + board);
			if (callback != null) callback(true);
		}
		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			Achievements[achievement] = progress;
			Debug.Log("Social: achievement " + achievement + " at " + progress + "%");
			if (callback != null) callback(true);
		}
		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social: leaderboards");
			foreach (KeyValuePair<string, long> s in Scores) Debug.Log("  " + s.Key + ": " + s.Value);
		}
		public static void ShowAchievementsUI()
		{
			Debug.Log("Social: achievements");
			foreach (KeyValuePair<string, double> a in Achievements) Debug.Log("  " + a.Key + ": " + a.Value + "%");
		}
	}
}
