/*
 * Profile source for w3booster.com: CheckData posts the player name as JSON to the stats endpoint
 * and treats a response with non-null data as an existing profile. link_open puts the name in the
 * URL fragment.
 */
using SyriZa.Settings.Global;

namespace SyriZa.Model.Profiles
{
	class ProfileSource_W3Booster : ProfileSource_Base
	{
		private string player_name;

		protected override string default_link { get { return "w3booster.com"; } }
		private string link_check { get { return "https://profile-be.w3booster.com/userstats"; } }
		protected override string link_open { get { return $"https://profile.w3booster.com/#{player_name}"; } }

		public ProfileSource_W3Booster(string player_name) { this.player_name = player_name; }

		protected override bool CheckData() { return GlobalSettings.Instance.modules.provider.Send_Json<ProfileSource_W3Booster_Player>(link_check, new { player_name })?.data != null; }

		private class ProfileSource_W3Booster_Player
		{
			public object data { get; set; }
		}
	}
}
