/*
 * Turns a parsed chat entry into display data, mapping its numeric chat mode to a localized
 * recipient label. Private messages are resolved against the player list.
 */
using SyriZa.Properties;

using EvmeRa.Data.Model;
using EvmeRa.Model.Data;

using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views {
	/// <summary>
	/// Chat data item
	/// </summary>
	public class ChatItem {
		public string to { get; private set; }
		public string message { get; private set; }
		public int time { get; private set; }
		public byte PlayerID { get; private set; }
		/// <summary>
		/// ctor
		/// </summary>
		public ChatItem(EvmeRa.Model.Data.ChatItem item, List<Player> players) {
			this.PlayerID = item.PlayerID;
			this.message = item.message;
			this.time = item.time;
			switch (item.chatMode) {
				case 0:
					this.to = Resources.msg_all;
					break;
				case 1:
					this.to = Resources.msg_allies;
					break;
				case 2:
					this.to = Resources.msg_obs;
					break;
				default:
					// Modes 3 and up are private messages: mode minus 3 plus 1 gives the target
					// slot, so mode 5 gives slot 3. If no player has that slot, the label is the
					// localized unknown text.
					if (item.chatMode > 0) {
						uint id = item.chatMode - 3;
						var player = players.Where(w => w.slotNumber == id + 1).FirstOrDefault();
						this.to = player == null ? Resources.Unknown : Resources.msg_to + " " + player.Name;
					}
					break;
			}
		}
	}
}
