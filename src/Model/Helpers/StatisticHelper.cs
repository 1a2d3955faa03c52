/*
 * Scores items by their win and loss shares and turns each score into a percentage of the total.
 * CountEfficiency builds one PI per ItemInfo with five ratios against the overall game and win
 * counts, then Fix multiplies these per item and divides by the sum over all items, so the stat
 * values add up to 100% unless that sum is zero.
 */
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers
{
	class StatisticHelper
	{
		public class ItemInfo
		{
			public int games;
			public int wins;
			public object info;

			public ItemInfo(int games, int wins, object info)
			{
				this.games = games;
				this.wins = wins;
				this.info = info;
			}
		}

		public class PI
		{
			public double k_w_G;
			public double k_l_G;
			public double k_g_G;
			public double k_w_W;
			public double k_w_l;

			public object data { get; set; }
			public object data2 { get; set; }
			public string stat { get; set; }
			public double sort_value { get; set; }

			public string stat_w { get; set; }
			public string stat_l { get; set; }
			public string stat_g { get; set; }
		}

		public static List<PI> CountEfficiency(int games_all, int wins_all, List<ItemInfo> data)
		{
			var temp = new List<PI>();
			foreach (var info in data)
			{
				double g = info.games;
				double w = info.wins;
				double l = g - w;
				var l2 = l;
				// A loss count of zero becomes 0.5 so w / l stays finite; stat_l still shows the
				// real count kept in l2.
				if (l == 0) l = 0.5;

				temp.Add(new PI
				{
					data = info.info
					,
					stat_g = $"{g}/{games_all}",
					stat_l = $"{l2}/{games_all - wins_all}",
					stat_w = $"{w}/{wins_all}"
					,
					k_w_G = w / games_all
					,
					k_l_G = l / games_all
					,
					k_g_G = g / games_all
					,
					k_w_W = w / wins_all
					,
					k_w_l = w / l
				});
			}
			return Fix(temp);
		}

		/// <summary>
		/// Updates the same PI objects in place and returns them in their original order.
		/// </summary>
		private static List<PI> Fix(List<PI> temp)
		{
			// NaN ratios, such as 0/0 when a total is zero, count as a neutral factor of 1; losses
			// enter as 1 minus their share, so fewer losses raise the score.
			var all = temp.Sum(i =>
			{
				var k_w_G = double.IsNaN(i.k_w_G) ? 1 : i.k_w_G;
				var k_l_G = double.IsNaN(i.k_l_G) ? 1 : (1 - i.k_l_G);
				var k_g_G = double.IsNaN(i.k_g_G) ? 1 : i.k_g_G;
				var k_w_W = double.IsNaN(i.k_w_W) ? 1 : i.k_w_W;
				var k_w_l = double.IsNaN(i.k_w_l) ? 1 : i.k_w_l;
				return k_w_G * k_l_G * k_g_G * k_w_W * k_w_l;
			});
			// A zero total becomes 1 to avoid dividing by zero.
			if (all == 0) all = 1;

			var result = new List<PI>();
			foreach (var i in temp)
			{
				var k_w_G = double.IsNaN(i.k_w_G) ? 1 : i.k_w_G;
				var k_l_G = double.IsNaN(i.k_l_G) ? 1 : (1 - i.k_l_G);
				var k_g_G = double.IsNaN(i.k_g_G) ? 1 : i.k_g_G;
				var k_w_W = double.IsNaN(i.k_w_W) ? 1 : i.k_w_W;
				var k_w_l = double.IsNaN(i.k_w_l) ? 1 : i.k_w_l;
				// Example: games_all 10, wins_all 6 and an item with 4 games and 3 wins give 0.3 ×
				// 0.9 × 0.4 × 0.5 × 3 = 0.162, which is then divided by the total and multiplied
				// by 100.
				var stat = (k_w_G * k_l_G * k_g_G * k_w_W * k_w_l) / all * 100;
				i.sort_value = stat;
				i.stat = stat.ToString("N1") + "%";
				result.Add(i);
			}

			return result;
		}
	}
}
