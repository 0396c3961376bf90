// Stand-in for Unity's social API (UnityEngine.Social, UnityEngine.SocialPlatforms) and for Google
// Play Games (namespace GooglePlayGames), a sign-in service: the user signs in unless refuseSignIn
// is set; scores and achievement progress are kept per id, and the two screens log what was kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievement, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievement, double progress, Action<bool> callback) { Active.ReportProgress(achievement, progress, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		/// <summary>A host or test setting: sign-in fails while it is set.</summary>
		public static bool refuseSignIn;
		public readonly Dictionary<string, double> scores = new Dictionary<string, double>(), achievements = new Dictionary<string, double>();

		public static void Activate() { Social.Active = Instance; }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		/// <summary>
		/// Unlike Play Games, this stub shows no sign-in screen and calls back at once.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = !refuseSignIn;
			callback(authenticated);
		}

		public void SignOut()
		{
			authenticated = false;
			Debug.Log("Play Games: signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback) { Keep(scores, board, score, callback); }
		public void ReportProgress(string achievement, double progress, Action<bool> callback) { Keep(achievements, achievement, progress, callback); }

		void Keep(Dictionary<string, double> kept, string id, double value, Action<bool> callback)
		{
			if (authenticated) kept[id] = value;
			callback(authenticated);
		}

		/// <summary>
		/// Both screens show nothing in this stub; they only log the kept values.
		/// </summary>
		public void ShowLeaderboardUI() { Debug.Log("Play Games leaderboards: " + string.Join(", ", scores.Select(p => p.Key + "=" + p.Value))); }
		public void ShowAchievementsUI() { Debug.Log("Play Games achievements: " + string.Join(", ", achievements.Select(p => p.Key + "=" + p.Value))); }
	}

	public class PlayGamesScore
	{
		public long value;
	}
}
