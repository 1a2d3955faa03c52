/*
 * Profile source for w3champions.com that counts a player as found when the backend player record
 * returns a non-blank battleTag.
 */
using SyriZa.Settings.Global;

namespace SyriZa.Model.Profiles
{
	class ProfileSource_W3C : ProfileSource_Base
	{
		private string player_name;

		protected override string default_link { get { return "w3champions.com"; } }
		/// <summary>
		/// The '#' in a battle tag is encoded as %23, since a raw '#' would start the URL fragment.
		/// </summary>
		private string link_check { get { return $"https://website-backend.w3champions.com/api/players/{player_name.Replace("#", "%23")}"; } }
		protected override string link_open { get { return $"https://www.w3champions.com/player/{player_name.Replace("#", "%23")}"; } }

		public ProfileSource_W3C(string player_name) { this.player_name = player_name; }

		protected override bool CheckData() { return !string.IsNullOrWhiteSpace(GlobalSettings.Instance.modules.provider.Get<ProfileSource_W3C_Player>(link_check)?.battleTag); }

		private class ProfileSource_W3C_Player
		{
			public string battleTag { get; set; }
		}
	}
}
