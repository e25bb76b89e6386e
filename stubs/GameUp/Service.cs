// Stand-in for the GameUp online game service (not rebuilt): an in-process store that does the service's work
// (anonymous login, gamers, leaderboards, achievements of GameUp/achievements.json, match queue), answering next frame
// through UnityEngine.Engine.Post. Host API: Reset(file, offline); with a file the store is read before and written after
// each request, so host runs with their own prefs (device ids) are gamers of one service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace GameUp
{
	public static class Service
	{
		class AchievementDef
		{
			public string id;
			public string name;
			public string description;
			public int goal;
		}

		class GamerRecord
		{
			public string Device;
			public string Nickname;
			public Dictionary<string, int> Progress = new Dictionary<string, int>();
		}

		class ScoreRecord
		{
			public string Gamer;
			public long Score;
		}

		class MatchRecord
		{
			public string Id;
			public List<string> Gamers = new List<string>();
		}

		class Store
		{
			public Dictionary<string, GamerRecord> Gamers = new Dictionary<string, GamerRecord>();
			public Dictionary<string, string> Sessions = new Dictionary<string, string>();
			public Dictionary<string, List<ScoreRecord>> Boards = new Dictionary<string, List<ScoreRecord>>();
			public Dictionary<int, List<string>> Queue = new Dictionary<int, List<string>>();
			public List<MatchRecord> Matches = new List<MatchRecord>();
		}

		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true, ReadCommentHandling = JsonCommentHandling.Skip };
		static List<AchievementDef> defs;
		static Store store = new Store();
		static string file;

		// While true every request answers through its error callback, as an unreachable service.
		public static bool Offline;
		// Every request received, e.g. "Achievement ach3 1", for hosts and tests.
		public static readonly List<string> Requests = new List<string>();

		public static void Reset(string file = null, bool offline = false)
		{
			Service.file = file;
			Offline = offline;
			store = new Store();
			Requests.Clear();
			Load();
		}

		// Progress of a gamer (by device id) on an achievement, 0 when none.
		public static int Progress(string device, string achievement)
		{
			Load();
			GamerRecord g;
			int count;
			if (store.Gamers.TryGetValue(GamerId(device), out g) && g.Progress.TryGetValue(achievement, out count))
				return count;
			return 0;
		}

		// Best score of a gamer (by device id) on a leaderboard, null when none.
		public static long? Score(string board, string device)
		{
			Load();
			ScoreRecord r = Board(board).Find(x => x.Gamer == GamerId(device));
			return r == null ? (long?)null : r.Score;
		}

		internal static void LoginAnonymous(string device, Action<SessionClient> success, Client.ErrorCallback error)
		{
			if (!Begin("LoginAnonymous " + device, error))
				return;
			if (string.IsNullOrEmpty(device))
			{
				Fail(error, 400, "a device id is required");
				return;
			}
			string id = GamerId(device);
			if (!store.Gamers.ContainsKey(id))
				store.Gamers[id] = new GamerRecord { Device = device, Nickname = NewNickname(id) };
			// Each login makes a fresh token and keeps the older ones, so every session a device
			// was given stays valid until Reset.
			string token = Guid.NewGuid().ToString("N");
			store.Sessions[token] = id;
			Save();
			Answer(() => { if (success != null) success(new SessionClient(token)); });
		}

		internal static void GetGamer(string token, Action<Gamer> success, Client.ErrorCallback error)
		{
			string me = SignedIn("Gamer", token, error);
			if (me == null)
				return;
			Gamer gamer = new Gamer(store.Gamers[me].Nickname);
			Answer(() => { if (success != null) success(gamer); });
		}

		internal static void UpdateLeaderboard(string token, string board, long score, Action<Rank> success, Client.ErrorCallback error)
		{
			string me = SignedIn("UpdateLeaderboard " + board + " " + score, token, error);
			if (me == null)
				return;
			if (string.IsNullOrEmpty(board))
			{
				Fail(error, 404, "leaderboard not found");
				return;
			}
			List<ScoreRecord> records = Board(board);
			ScoreRecord r = records.Find(x => x.Gamer == me);
			// Only the best score per gamer is kept: a lower or equal post leaves the record as it
			// is and still answers with the rank.
			if (r == null)
			{
				records.Add(new ScoreRecord { Gamer = me, Score = score });
				store.Boards[board] = records;
			}
			else if (score > r.Score)
				r.Score = score;
			Save();
			Rank rank = RankOf(board, me);
			Answer(() => { if (success != null) success(rank); });
		}

		internal static void LeaderboardAndRank(string token, string board, Action<LeaderboardAndRank> success, Client.ErrorCallback error)
		{
			string me = SignedIn("LeaderboardAndRank " + board, token, error);
			if (me == null)
				return;
			LeaderboardAndRank answer = new LeaderboardAndRank(Page(board, 50, 0), RankOf(board, me));
			Answer(() => { if (success != null) success(answer); });
		}

		internal static void Leaderboard(string board, int limit, int offset, Action<Leaderboard> success, Client.ErrorCallback error)
		{
			if (!Begin("Leaderboard " + board + " " + limit + " " + offset, error))
				return;
			if (limit < 0 || offset < 0)
			{
				Fail(error, 400, "limit and offset must not be negative");
				return;
			}
			Leaderboard page = Page(board, limit, offset);
			Answer(() => { if (success != null) success(page); });
		}

		internal static void Achievement(string token, string id, int count, Action onProgress, Action<Achievement> onCompleted, Client.ErrorCallback error)
		{
			string me = SignedIn("Achievement " + id + " " + count, token, error);
			if (me == null)
				return;
			AchievementDef def = Defs().Find(d => d.id == id);
			if (def == null)
			{
				Fail(error, 404, "achievement not found");
				return;
			}
			GamerRecord g = store.Gamers[me];
			int had;
			g.Progress.TryGetValue(id, out had);
			if (had >= def.goal)
			{
				// Already completed: nothing changes.
				Answer(() => { if (onProgress != null) onProgress(); });
				return;
			}
			g.Progress[id] = had + count;
			Save();
			Achievement a = ToAchievement(def, had + count);
			if (a.IsCompleted())
				Answer(() => { if (onCompleted != null) onCompleted(a); });
			else
				Answer(() => { if (onProgress != null) onProgress(); });
		}

		internal static void Achievements(string token, Action<AchievementList> success, Client.ErrorCallback error)
		{
			string me = SignedIn("Achievements", token, error);
			if (me == null)
				return;
			GamerRecord g = store.Gamers[me];
			AchievementList list = new AchievementList(Defs().Select(d => {
				int count;
				g.Progress.TryGetValue(d.id, out count);
				return ToAchievement(d, count);
			}).ToArray());
			Answer(() => { if (success != null) success(list); });
		}

		// Queues the gamer until requiredGamers gamers (this one included) have asked, then makes the match.
		internal static void CreateMatch(string token, int requiredGamers, Action<Match> onMatch, Action onQueued, Client.ErrorCallback error)
		{
			string me = SignedIn("CreateMatch " + requiredGamers, token, error);
			if (me == null)
				return;
			if (requiredGamers < 2)
			{
				Fail(error, 400, "a match needs at least two gamers");
				return;
			}
			List<string> queue;
			if (!store.Queue.TryGetValue(requiredGamers, out queue))
			{
				queue = new List<string>();
				store.Queue[requiredGamers] = queue;
			}
			// Each match size has its own queue, and partners are the first requiredGamers - 1
			// others in queue order: with 2 and queue [A], B's request makes a match of A then B
			// and empties the queue.
			List<string> others = queue.Where(x => x != me).Take(requiredGamers - 1).ToList();
			if (others.Count < requiredGamers - 1)
			{
				if (!queue.Contains(me))
					queue.Add(me);
				Save();
				Answer(() => { if (onQueued != null) onQueued(); });
				return;
			}
			queue.RemoveAll(x => x == me || others.Contains(x));
			MatchRecord m = new MatchRecord { Id = "match" + (store.Matches.Count + 1) };
			m.Gamers.AddRange(others);
			m.Gamers.Add(me);
			store.Matches.Add(m);
			Save();
			Match match = ToMatch(m);
			Answer(() => { if (onMatch != null) onMatch(match); });
		}

		internal static void GetAllMatches(string token, Action<MatchList> success, Client.ErrorCallback error)
		{
			string me = SignedIn("GetAllMatches", token, error);
			if (me == null)
				return;
			MatchList list = new MatchList(store.Matches.Where(m => m.Gamers.Contains(me)).Select(ToMatch).ToArray());
			Answer(() => { if (success != null) success(list); });
		}

		// No caller submits turns, so a match has none to give.
		internal static void GetTurnData(string token, string matchId, int fromTurn, Action<MatchTurnList> success, Client.ErrorCallback error)
		{
			string me = SignedIn("GetTurnData " + matchId + " " + fromTurn, token, error);
			if (me == null)
				return;
			MatchRecord m = store.Matches.Find(x => x.Id == matchId);
			if (m == null || !m.Gamers.Contains(me))
			{
				Fail(error, 404, "match not found");
				return;
			}
			MatchTurnList turns = new MatchTurnList(new MatchTurn[0]);
			Answer(() => { if (success != null) success(turns); });
		}

		static bool Begin(string request, Client.ErrorCallback error)
		{
			Requests.Add(request);
			if (Offline)
			{
				// HeroicLabs.Start reads status 0 as an unreachable service and keeps its stored
				// session rather than logging in again.
				Fail(error, 0, "service unreachable");
				return false;
			}
			Load();
			return true;
		}

		// The signed-in gamer's id, or null after answering the error.
		static string SignedIn(string request, string token, Client.ErrorCallback error)
		{
			if (!Begin(request, error))
				return null;
			string me;
			if (token == null || !store.Sessions.TryGetValue(token, out me))
			{
				Fail(error, 401, "unknown session");
				return null;
			}
			return me;
		}

		static void Answer(Action answer)
		{
			UnityEngine.Engine.Post(answer);
		}

		static void Fail(Client.ErrorCallback error, int status, string reason)
		{
			Answer(() => { if (error != null) error(status, reason); });
		}

		static string GamerId(string device)
		{
			// A gamer's id is the first 8 bytes of the SHA-256 of the device id, as 16 lowercase
			// hex digits, so one device is one gamer in every store.
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(device ?? ""));
			return Convert.ToHexString(hash, 0, 8).ToLowerInvariant();
		}

		static string NewNickname(string id)
		{
			// The first four hex digits give 0 to 65535, cut to 0 to 9999: 1f4a gives 8010, so
			// Gamer8010; on a clash the next number is tried, wrapping 9999 to 0.
			int n = Convert.ToInt32(id.Substring(0, 4), 16) % 10000;
			while (store.Gamers.Values.Any(g => g.Nickname == "Gamer" + n))
				n = (n + 1) % 10000;
			return "Gamer" + n;
		}

		static List<ScoreRecord> Board(string board)
		{
			List<ScoreRecord> records;
			if (board == null || !store.Boards.TryGetValue(board, out records))
				records = new List<ScoreRecord>();
			return records;
		}

		// Best first; equal scores keep the order they were first posted in.
		static List<ScoreRecord> Sorted(string board)
		{
			return Board(board).OrderByDescending(r => r.Score).ToList();
		}

		static Leaderboard Page(string board, int limit, int offset)
		{
			return new Leaderboard(board, Sorted(board).Skip(offset).Take(limit)
				.Select(r => new Leaderboard.Entry(store.Gamers[r.Gamer].Nickname, r.Score)).ToArray());
		}

		// A gamer without a score on the board has score 0 and ranking 0.
		static Rank RankOf(string board, string me)
		{
			List<ScoreRecord> sorted = Sorted(board);
			int i = sorted.FindIndex(r => r.Gamer == me);
			return new Rank(store.Gamers[me].Nickname, i < 0 ? 0 : sorted[i].Score, i + 1);
		}

		static Achievement ToAchievement(AchievementDef d, int count)
		{
			return new Achievement(d.id, d.name, d.description, count, d.goal);
		}

		static Match ToMatch(MatchRecord m)
		{
			return new Match(m.Id, 0, m.Gamers.Select(g => store.Gamers[g].Nickname).ToArray());
		}

		static List<AchievementDef> Defs()
		{
			if (defs == null)
			{
				// The definitions are read once per process from the GameUp folder beside the
				// binary; Reset does not reread them.
				string path = Path.Combine(AppContext.BaseDirectory, "GameUp", "achievements.json");
				defs = JsonSerializer.Deserialize<List<AchievementDef>>(File.ReadAllText(path), json);
			}
			return defs;
		}

		static void Load()
		{
			if (file != null && File.Exists(file))
				store = JsonSerializer.Deserialize<Store>(File.ReadAllText(file), json);
		}

		static void Save()
		{
			if (file == null)
				return;
			// The store is written to a temp file named for this process and then moved over the
			// store file, rather than written in place.
			string tmp = file + "." + Environment.ProcessId + ".tmp";
			File.WriteAllText(tmp, JsonSerializer.Serialize(store, json));
			File.Move(tmp, file, true);
		}
	}
}
