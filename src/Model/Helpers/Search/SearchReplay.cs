/*
 * Decides whether a stored replay summary matches a user's search filters, and builds the
 * per-player hero and unit summaries that those filters check. Search applies the simple filters
 * in turn and stops at the first one that fails. Only then does it hand the player filters to
 * ByPlayersData. CreateSPlayerData builds the player data from parsed timeslots using GetHeroes
 * and GetUnits. SearchStat uses the same hero extraction to build a two-team statistics record
 * from a full replay.
 */
using SyriZa.Settings.Global;
using EvmeRa.Actions;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace SyriZa.Model.Helpers.Search
{
	public static class SearchReplay
	{
		/// <summary>
		/// Records, for each team, the guids of the player filters that one of its players
		/// satisfies. A filter counts only when its pattern matches the player's template and its
		/// hero and unit minimums are met. It then checks that the filters are covered either as
		/// one pool or team by team.
		/// </summary>
		public static bool ByPlayersData(List<SPlayerData> players, List<searchParameters.player> searchParams, string mode)
		{
			Dictionary<int, List<Guid>> tmember = new Dictionary<int, List<Guid>>();
			Regex regex = null;
			players.ForEach(f =>
			{
				searchParams.ForEach(e =>
				{
					regex = new Regex(e.pattern);
					if (regex.IsMatch(f.template))
					{
						// A positive-level hero filter is satisfied by any of the player's heroes
						// whose name contains the filter name, ignoring case, and whose level is
						// at least the required level. When none is, the lambda returns, so this
						// filter is skipped for this player.
						if ((e.heroes?.Where(w => w.lvl_int > 0)?.ToList())?.Count > 0 && f.heroes?.Count((p) => (e.heroes?.Where(w => w.lvl_int > 0)?.ToList())?.Count((c) => p.name.ToLower().Contains(c.name.ToLower()) && !(p.lvl < c.lvl_int)) > 0) == 0)
						{ return; }
						if ((e.units?.Where(w => w.count > 0)?.ToList())?.Count > 0 && f.units?.Count((p) => (e.units?.Where(w => w.count > 0)?.ToList())?.Count(c => p.name.ToLower().Contains(c.name.ToLower()) && p.count >= c.count) > 0) == 0)
						{ return; }
						if (!tmember.ContainsKey(f.team))
						{
							tmember.Add(f.team, new List<Guid>());
						}
						// A guid may be added more than once for the same team when several
						// players match the same filter.
						tmember[f.team].Add(e.guid);
					}
				});
			});
			// Null team labels group together with the empty label. gcount is the number of
			// distinct team labels among the filters, and empcount is how many of them are
			// non-blank.
			int gcount = searchParams.GroupBy(g => g.team ?? "")?.Count() ?? 0;

			int empcount = searchParams.GroupBy(g => g.team ?? "")?.Where(w => !string.IsNullOrWhiteSpace(w.Key))?.Count() ?? 0;
			// Each team label yields one alternation of its guids, each guid followed by a
			// semicolon. The alternation is preceded by gcount copies of the word-boundary
			// lookahead prefix.
			List<string> ssStrs = searchParams.GroupBy(g => g.team ?? "")?.Select(s => string.Join(string.Empty, Enumerable.Range(1, gcount).Select(sr => string.Format(@".*\b(?!\{0})", sr))) + "(" + string.Join("|", s.Select(ss => string.Format("{0};", ss.guid)).OrderBy(o => o)) + ").*").ToList();
			string teamsPattern = "^" + string.Join((gcount > 1) ? " VS " : string.Empty, ssStrs.OrderBy(o => o)) + "$";
			// All filter guids sorted and concatenated. For filters A and B this gives "A;B;",
			// which occurs in tryStr2 only when both matched some player.
			string vsPattern = string.Join(string.Empty, searchParams.Select(s => string.Format("{0};", s.guid)).OrderBy(o => o).ToList());
			string tryStr = string.Join(" VS ", tmember.Select(s => string.Join(string.Empty, s.Value.Select(ss => string.Format("{0};", ss)).OrderBy(o => o))).OrderBy(o => o));
			string tryStr2 = string.Join(string.Empty, tmember.Values.SelectMany(s => s).Distinct().Select(ss => string.Format("{0};", ss)).OrderBy(o => o));
			regex = new Regex(vsPattern);
			// With a single label, teams are ignored. The exception is Solo mode with all labels
			// blank, where the pooled check is skipped.
			if (gcount == 1)
			{
				if (mode != "Solo" || empcount == 0)
				{
					if (regex.IsMatch(tryStr2))
					{ return true; }
				}
			}
			// With several labels, the anchored pattern is matched against tryStr, which lists the
			// observed teams' guid sets in the same sorted " VS " form.
			regex = new Regex(teamsPattern);
			if ((gcount > 1 && regex.IsMatch(tryStr)))
			{ return true; }

			return false;
		}

		/// <summary>
		/// Returns false at the first filter the replay fails and true if it passes them all. Null
		/// or blank parameters disable their filter.
		/// </summary>
		public static bool Search(Search_Data search_data, searchParameters param)
		{
			if ((param.w3g == true) || param.nwg == true)
			{
				// If both formats are requested, either one passes. If only one is requested, only
				// that format passes.
				bool w3gs = search_data.format.ToLower() == ".w3g";
				bool nwgx = search_data.format.ToLower() == ".nwg";
				if ((param.w3g == true && param.nwg == true) && !w3gs && !nwgx) { return false; }
				if (param.w3g == true && param.nwg != true && !w3gs) { return false; }
				if (param.nwg == true && param.w3g != true && !nwgx) { return false; }
			}
			if (param.date_from != null || param.date_to != null)
			{
				// dt_create is read as ticks. Only the date parts are compared, and
				// DateTime.MinValue or MaxValue bounds are ignored.
				DateTime dt = new DateTime(search_data.dt_create);
				if (param.date_from != null && param.date_from != DateTime.MaxValue && param.date_from != DateTime.MinValue)
				{ if (dt.Date < param.date_from.Value.Date) { return false; } }
				if (param.date_to != null && param.date_to != DateTime.MaxValue && param.date_to != DateTime.MinValue)
				{ if (dt.Date > param.date_to.Value.Date) { return false; } }
			}
			// Durations are given in seconds and compared with the replay duration multiplied by
			// 1000. The upper bound applies only below 6000 seconds.
			if (param.duration_from > 0 && (search_data.duration < (long?)param.duration_from * 1000)) { return false; }
			if (param.duration_to > 0 && param.duration_to < 6000 && (search_data.duration > (long?)param.duration_to * 1000)) { return false; }
			if (param.obs == true && !search_data.isObs) { return false; }
			if (!string.IsNullOrWhiteSpace(param.map) && !search_data.map.ToLower().Contains(param.map.ToLower()))
			{ return false; }
			if (!string.IsNullOrWhiteSpace(param.creator) && !search_data.creator.ToLower().Contains(param.creator.ToLower()))
			{ return false; }
			if (!string.IsNullOrWhiteSpace(param.version))
			{
				// When known versions are loaded, the patch names are matched: "1.32" matches
				// exactly, and "1.32.*" matches any patch starting with "1.32". The replay's own
				// patch is looked up by version and build number, and the replay fails if that
				// lookup finds nothing.
				if ((GlobalSettings.Instance.replayVersions?.Count ?? 0) > 0)
				{
					var mtbs = GlobalSettings.Instance.replayVersions.Where(w => w.patch == param.version).ToList();
					if (param.version.EndsWith(".*"))
					{
						mtbs = GlobalSettings.Instance.replayVersions.Where(w => w.patch.StartsWith(param.version.Substring(0, param.version.Length - 2))).ToList();
					}
					var ck = GlobalSettings.Instance.replayVersions.Where(w => w.verNumber == search_data.verNum && w.replayBuildNum == search_data.buildNum).FirstOrDefault();
					if (ck == null || (mtbs.Where(w => w.patch == ck?.patch).Count()) == 0)
					{ return false; }
				}
				else
				{
					// Without the version table, the two version strings pass if either one is a
					// prefix of the other.
					if (!param.version.StartsWith(search_data.version) && !search_data.version.StartsWith(param.version))
					{ return false; }
				}
			}
			if (param.game_type != "Unknown")
			{
				switch (param?.game_type)
				{
					case "Solo":
						if (search_data.game_mode != ReplayGameType.Solo) { return false; }
						break;

					case "FFA":
						if (search_data.game_mode != ReplayGameType.FFA) { return false; }
						break;

					// "Other" accepts any game mode except Solo, 2v2, 3v3, 4v4 and FFA.
					case "Other":
						if (search_data.game_mode == ReplayGameType.Solo ||
							search_data.game_mode == ReplayGameType.v2 ||
							search_data.game_mode == ReplayGameType.v3 ||
							search_data.game_mode == ReplayGameType.v4 ||
							search_data.game_mode == ReplayGameType.FFA) { return false; }
						break;

					case "2v2":
						if (search_data.game_mode != ReplayGameType.v2) { return false; }
						break;

					case "3v3":
						if (search_data.game_mode != ReplayGameType.v3) { return false; }
						break;

					case "4v4":
						if (search_data.game_mode != ReplayGameType.v4) { return false; }
						break;

					default:
						break;
				}
			}

			if (!string.IsNullOrWhiteSpace(param.chat_message) && !search_data.chat.ToLower().Contains(param.chat_message.ToLower()))
			{ return false; }

			if (param.red == true && !search_data.red_circle) { return false; }

			if ((param.players?.Count ?? 0) > 0 && !ByPlayersData(search_data.players, param.players, param.game_type)) { return false; }

			return true;
		}

		/// <summary>
		/// Per-player work runs on GlobalSettings.Instance.ProcessCount threads. The results are
		/// gathered in a ConcurrentBag, so the returned order need not follow the player order.
		/// </summary>
		public static List<SPlayerData> CreateSPlayerData(Replay replay)
		{
			var players = replay.GetPlayers(true);
			ConcurrentBag<SPlayerData> concurrentBag = new ConcurrentBag<SPlayerData>();
			ThreadFactory.Start<Player>(GlobalSettings.Instance.ProcessCount, players, CancellationToken.None, s =>
			{
				var heroes = GetHeroes(s.timeslots);
				var units = GetUnits(s.timeslots);
				// Random-race players are recorded with the race they were given.
				concurrentBag.Add(new SPlayerData(s.team, s.Name, s.IsObs, ((s.race == Race.Random) ? s.randomrace : s.race).GetValueOrDefault(), heroes, units));
			});
			return concurrentBag.ToList();
		}

		/// <summary>
		/// Returns null when the game is shorter than param.gameLength seconds, when its type
		/// differs from a non-Unknown filter, or when it does not have exactly two non-empty teams.
		/// </summary>
		public static StatReturnData SearchStat(Replay replay, SearchParams_Stat param)
		{
			try
			{
				// gameLength is in milliseconds, so it is divided by 1000 before comparing.
				if ((float)replay.header.gameLength / 1000f < param.gameLength || (param.game_type != ReplayGameType.Unknown && param.game_type != replay.gameType))
					return null;

				// Левая команда - команда аккаунта профиля
				var teams = replay.teams?.Where(w => !w.IsObs).Select(t => t.players.Where(w => !w.IsObs && !w.IsPC).Select(p => new StatReturnData.PlayerData(p.race.GetValueOrDefault(), p.randomrace.GetValueOrDefault(), p.Name,
					GetHeroes(p.timeslots)?.Select(h => new StatReturnData.HeroData { code = h.code, name = h.name }).ToList() ?? new List<StatReturnData.HeroData>())
				{
					// owner compares the lower-cased player name, so names in playerNames match
					// only if stored lower-case.
					win = t.gameResult == GameResult.Win,
					team = t.team,
					id = p.ID,
					APM = p.APM,
					owner = param.playerNames.Contains(p.Name?.ToLower()),
					color = p.ColorCode.GetColorBrush(false),
				}).ToList()).Where(w => w.Count > 0).ToList();
				// Teams left empty after removing observers and computer players have already been
				// dropped.
				if (teams == null || teams.Count != 2)
					return null;

				// The team containing an owner goes on the left. The personal view is added only
				// when such a team exists.
				var left = teams.FirstOrDefault(t => t.Any(p => p.owner)) ?? teams[0];
				var types = new List<StatReturnData.StatType> { StatReturnData.StatType.Summary };
				if (left.Any(p => p.owner))
					types.Add(StatReturnData.StatType.Personal);

				var item = new StatReturnData(replay.filePath, replay.generalInfo.Map, teams.SelectMany(s => s).ToList());
				item.UpdateForView(types, left, teams.First(t => t != left));
				return item;
			}
			catch (Exception ex)
			{
				// The exception is logged and then rethrown to the caller.
				ExceptionFunctions.Catch(ex, nameof(SearchStat));
				throw;
			}
		}

		public static List<SHeroData> GetHeroes(List<TimeSlot> timeslots)
		{
			// Heroes are numbered from 1 in the order of the first order-hero action for each hero
			// code.
			int ord = 1;
			var heroListStat = timeslots?.SelectMany(s => s.actions)?.Where(w => w.data != null && w.data.itemType == ActionData.ItemType.Hero && w.data.actType == ActionData.ActionType.OrderHero)?.GroupBy(g => g.data.code)?.ToDictionary(d => d.Key, d => d.Select(o => o).OrderBy(o => o.timeline).FirstOrDefault()).OrderBy(o => o.Value.timeline).Select(s => new SHeroData(s.Value.data.code, s.Value.data.itemName, ord++))?.ToList();

			var skills = timeslots?.SelectMany(s => s.actions)?.Where(w => w.id == 16 && w.data != null && w.data.actType == ActionData.ActionType.ChooseHeroSkill)?.Select(s => new { code = s.data.code, name = s.data.itemName, timeline = s.timeline, hero = s.data.hero })?.ToList();

			heroListStat?.ForEach(f =>
			{
				// Level counts each distinct skill code at most three times. For example, skill X
				// chosen four times plus skill Y once gives 3 + 1 = 4. Skills are linked to a hero
				// by the hero's item name.
				f.lvl = skills.Where(w => w.hero == f.name).GroupBy(g => g.code)?.Select(s => Math.Min(3, s.Count()))?.Sum() ?? 0;
				// skill is the first matching skill in action order, whether or not the actions
				// are in time order.
				f.skill = skills.FirstOrDefault(w => w.hero == f.name)?.name;
			});

			return heroListStat;
		}

		public static List<SUnitData> GetUnits(List<TimeSlot> timeslots)
		{
			if (timeslots == null)
			{
				return null;
			}

			// Counts start-train actions for each unit code and takes the name from the first
			// action in each group.
			return timeslots.SelectMany(s => s.actions).Where(w => w.data != null && w.data.itemType == ActionData.ItemType.Unit && w.data.actType == ActionData.ActionType.StartTrainUnit)?.GroupBy(g => g.data.code)?.Select(s => new SUnitData(s.FirstOrDefault()?.data?.itemName, s.Count()))?.ToList();
		}
	}
}
