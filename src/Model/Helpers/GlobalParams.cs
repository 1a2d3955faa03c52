using SyriZa.Model.FileOrFolder;
using System.Collections.Generic;
using System.Windows.Media;

namespace SyriZa.Model.Helpers
{
	/// <summary>Values the whole program shares: the item icons, the extensions of the program's own files, the page shown while a site replay loads.</summary>
	public class GlobalParams
	{
		/// <summary>
		/// One shared instance, so each resource bitmap is converted only once, when it is first
		/// used.
		/// </summary>
		public static GlobalParams Instance { get; } = new GlobalParams();

		public ImageSource icon_folder { get; } = Properties.Resources.folder1.ConvertBitmapToBitmapSource();
		public ImageSource icon_w3g { get; } = Properties.Resources.assoc_w3g.ConvertBitmapToBitmapSource();
		public ImageSource icon_nwg { get; } = Properties.Resources.assoc_nwg.ConvertBitmapToBitmapSource();
		public ImageSource icon_w3x { get; } = Properties.Resources.mapstorage.ConvertBitmapToBitmapSource();
		/// <summary>
		/// Both map extensions share the same icon.
		/// </summary>
		public ImageSource icon_w3m { get; } = Properties.Resources.mapstorage.ConvertBitmapToBitmapSource();

		public List<string> app_extentions { get; } = new List<string> { ".exe", ".dll", ".config" };

		/// <summary>
		/// Built once and reused for every site replay that is still loading.
		/// </summary>
		public Item_File_Remote_Replay.ReplayDataFromSite loadingPage { get; } = new Item_File_Remote_Replay.ReplayDataFromSite(Properties.Resources.downloadProgress, null);
	}
}
