// Stand-in for the GameUp client SDK's data types (Gamer, Rank, Leaderboard, Achievement, Match, ...): what the service answers, with the members the game reads.
using System.Collections;
using System.Collections.Generic;

namespace GameUp
{
	public class Gamer
	{
		public readonly string Nickname;

		internal Gamer(string nickname)
		{
			Nickname = nickname;
		}
	}

	public class Rank
	{
		public readonly string Name;
		public readonly long Score;
		public readonly int Ranking;

		internal Rank(string name, long score, int ranking)
		{
			Name = name;
			Score = score;
			Ranking = ranking;
		}
	}

	public class Leaderboard : IEnumerable<Leaderboard.Entry>
	{
		public class Entry
		{
			public readonly string Name;
			public readonly long Score;

			internal Entry(string name, long score)
			{
				Name = name;
				Score = score;
			}
		}

		public readonly string Id;
		public readonly Entry[] Entries;

		internal Leaderboard(string id, Entry[] entries)
		{
			Id = id;
			Entries = entries;
		}

		public IEnumerator<Entry> GetEnumerator()
		{
			return ((IEnumerable<Entry>)Entries).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class LeaderboardAndRank
	{
		public readonly Leaderboard Leaderboard;
		public readonly Rank Rank;

		internal LeaderboardAndRank(Leaderboard leaderboard, Rank rank)
		{
			Leaderboard = leaderboard;
			Rank = rank;
		}
	}

	public class Achievement
	{
		public readonly string Id;
		public readonly string Name;
		public readonly string Description;
		public readonly int Count;
		public readonly int RequiredCount;

		internal Achievement(string id, string name, string description, int count, int requiredCount)
		{
			Id = id;
			Name = name;
			Description = description;
			Count = count;
			RequiredCount = requiredCount;
		}

		public bool IsCompleted()
		{
			return Count >= RequiredCount;
		}
	}

	public class AchievementList : IEnumerable<Achievement>
	{
		public readonly Achievement[] Achievements;

		internal AchievementList(Achievement[] achievements)
		{
			Achievements = achievements;
		}

		public IEnumerator<Achievement> GetEnumerator()
		{
			return ((IEnumerable<Achievement>)Achievements).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class Match
	{
		public readonly string MatchId;
		public readonly int TurnCount;
		// Nicknames of the gamers registered against the match.
		public readonly string[] Gamers;

		internal Match(string matchId, int turnCount, string[] gamers)
		{
			MatchId = matchId;
			TurnCount = turnCount;
			Gamers = gamers;
		}
	}

	public class MatchList : IEnumerable<Match>
	{
		readonly Match[] matches;

		internal MatchList(Match[] matches)
		{
			this.matches = matches;
		}

		public IEnumerator<Match> GetEnumerator()
		{
			return ((IEnumerable<Match>)matches).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class MatchTurn
	{
		public readonly string Gamer;
		public readonly int TurnNumber;
		public readonly string Data;

		internal MatchTurn(string gamer, int turnNumber, string data)
		{
			Gamer = gamer;
			TurnNumber = turnNumber;
			Data = data;
		}
	}

	public class MatchTurnList : IEnumerable<MatchTurn>
	{
		readonly MatchTurn[] turns;

		internal MatchTurnList(MatchTurn[] turns)
		{
			this.turns = turns;
		}

		public IEnumerator<MatchTurn> GetEnumerator()
		{
			return ((IEnumerable<MatchTurn>)turns).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
