/*
 * Base for replay data blocks: it keeps a block's type byte and game time in ms, serializes only
 * the type byte, and renders a fallback action view that shows that byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace EvmeRa.ReplayDatas
{
	/// <summary>データブロックタイプ</summary>
	public class ReplayData
	{
		/// <summary>種類ID</summary>
		protected byte id { get; private set; }

		/// <summary>ゲーム内での時間(ms)</summary>
		public int global_time { get; private set; }


		internal ReplayData(byte id, int global_time)
		{
			this.id = id;
			this.global_time = global_time;
		}


		/// <summary>
		/// global_time is not written; the output is the single id byte.
		/// </summary>
		internal virtual byte[] Serialize()
		{
			using (var ms = new MemoryStream())
			{
				using (var bw = new BinaryWriter(ms))
				{
					bw.Write(this.id);
				}
				// ToArray runs after the writer is disposed, so buffered bytes are flushed;
				// MemoryStream still allows ToArray once closed.
				return ms.ToArray();
			}
		}

		/// <summary>リプレイブロックデータを表すアクション</summary>
		public virtual Actions.ActionText GenerateActionView(Actions.ActionBlockParams param)
		{
			// For id 5 the text is "(5)", and the second part is "05-00" on little-endian
			// machines, because id is widened to a two-byte short.
			return new Actions.ActionText(Actions.ActionText.ActionKind.None)
				{
					parts = new List<Actions.ActionTextPart> 
					{ 
						new Actions.ActionTextPart(
							"(" + this.id.ToString() + ")",
							BitConverter.ToString(BitConverter.GetBytes((short)this.id)),
							false)
					}
				};
		}
	}
}
