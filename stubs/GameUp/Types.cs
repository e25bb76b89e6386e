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

	public class Leaderboard : ItemList<Leaderboard.Entry>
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

		internal Leaderboard(string id, Entry[] entries) : base(entries)
		{
			Id = id;
			Entries = entries;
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

	// A list answered by the service, enumerable like the SDK's.
	public class ItemList<T> : IEnumerable<T>
	{
		readonly T[] items;

		internal ItemList(T[] items)
		{
			this.items = items;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return ((IEnumerable<T>)items).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class AchievementList : ItemList<Achievement>
	{
		public readonly Achievement[] Achievements;

		internal AchievementList(Achievement[] achievements) : base(achievements)
		{
			Achievements = achievements;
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

	public class MatchList : ItemList<Match>
	{
		internal MatchList(Match[] matches) : base(matches)
		{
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

	public class MatchTurnList : ItemList<MatchTurn>
	{
		internal MatchTurnList(MatchTurn[] turns) : base(turns)
		{
		}
	}
}
