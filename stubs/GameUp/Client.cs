// Stand-in for the GameUp client SDK's calls (Client, SessionClient): each request goes to the in-process service of Service.cs and is answered next frame.
using System;

namespace GameUp
{
	public class Client
	{
		public delegate void ErrorCallback(int status, string reason);

		public static void LoginAnonymous(string id, Action<SessionClient> success, ErrorCallback error)
		{
			Service.LoginAnonymous(id, success, error);
		}

		public static void Leaderboard(string id, int limit, int offset, bool withScoretags, Action<Leaderboard> success, ErrorCallback error)
		{
			// The withScoretags flag goes no further than this call, so asking for score tags
			// changes nothing in this stub's page.
			Service.Leaderboard(id, limit, offset, success, error);
		}
	}

	public class SessionClient
	{
		readonly string token;

		internal SessionClient(string token)
		{
			this.token = token;
		}

		public string Serialize()
		{
			return token;
		}

		public static SessionClient Deserialize(string serialized)
		{
			return new SessionClient(serialized);
		}

		public void Gamer(Action<Gamer> success, Client.ErrorCallback error)
		{
			Service.GetGamer(token, success, error);
		}

		public void UpdateLeaderboard(string id, long score, Action<Rank> success, Client.ErrorCallback error)
		{
			Service.UpdateLeaderboard(token, id, score, success, error);
		}

		public void LeaderboardAndRank(string id, Action<LeaderboardAndRank> success, Client.ErrorCallback error)
		{
			Service.LeaderboardAndRank(token, id, success, error);
		}

		public void Achievement(string id, int count, Action onProgress, Action<Achievement> onCompleted, Client.ErrorCallback error)
		{
			Service.Achievement(token, id, count, onProgress, onCompleted, error);
		}

		public void Achievements(Action<AchievementList> success, Client.ErrorCallback error)
		{
			Service.Achievements(token, success, error);
		}

		public void CreateMatch(int requiredGamers, Action<Match> onMatch, Action onQueued, Client.ErrorCallback error)
		{
			Service.CreateMatch(token, requiredGamers, onMatch, onQueued, error);
		}

		public void GetAllMatches(Action<MatchList> success, Client.ErrorCallback error)
		{
			Service.GetAllMatches(token, success, error);
		}

		public void GetTurnData(string matchId, int fromTurn, Action<MatchTurnList> success, Client.ErrorCallback error)
		{
			Service.GetTurnData(token, matchId, fromTurn, success, error);
		}
	}
}
