/*
 * Profile source for warcraft3.info: CheckData resolves the name's alias through
 * GlobalSettings.GetAka, queries the elo graph API and keeps the first entry's model_id as
 * player_id.
 */
using SyriZa.Settings.Global;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Profiles
{
	class ProfileSource_W3Info : ProfileSource_Base
	{
		private string player_name_aka;
		private int player_id;
		private string player_name;

		protected override string default_link { get { return "warcraft3.info"; } }
		private string link_check { get { return $"https://warcraft3.info/api/v1/stats/elo/graph?players={player_name_aka}"; } }
		/// <summary>
		/// Uses player_id and player_name_aka set by CheckData; before it runs they hold 0 and
		/// null.
		/// </summary>
		protected override string link_open { get { return $"https://warcraft3.info/stats/player/{player_id}/{player_name_aka}"; } }

		public ProfileSource_W3Info(string player_name) { this.player_name = player_name; }

		protected override bool CheckData()
		{
			player_name_aka = GlobalSettings.Instance.GetAka(player_name);
			var info = GlobalSettings.Instance.modules.provider.Get<List<ProfileSource_W3Info_Player>>(link_check)?.FirstOrDefault();
			// With no result player_id keeps its earlier value, initially 0, so the check passes
			// only for an id above zero.
			if (info != null) player_id = info?.model_id ?? -1;
			return player_id > 0;
		}

		private class ProfileSource_W3Info_Player
		{
			public int model_id { get; set; }
		}
	}
}
