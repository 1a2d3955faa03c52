/*
 * Describes a known map by size, checksums, hash, version and file paths, and is serialized with
 * Newtonsoft.Json. Version details are looked up in the global replay version list.
 */
using EvmeRa.Model.Data;
using SyriZa.Settings.Global;

using Newtonsoft.Json;

using System.Collections.Generic;

namespace SyriZa.Model.Views {
	public class MapItem {
		public uint checksum;
		public string checksum2;
		public string checksum3;
		public string hash;
		public string version;

		public int size;
		ReplayVersion _versionData;
		[JsonIgnore]
		public ReplayVersion versionData {
			get {
				if (_versionData == null) {
					// Lazy lookup by display version. Only a found result is cached, so a miss
					// repeats the search on the next read.
					_versionData = GlobalSettings.Instance.replayVersions.Find(f => f.version_display == version);
				}
				return _versionData;
			}
		}

		public List<string> paths;

		[JsonConstructor]
		public MapItem() { }

		/// <summary>
		/// The paths list is copied into a new list so the two items can change independently. The
		/// cached version data is not carried over.
		/// </summary>
		public MapItem Copy() => new MapItem { checksum = checksum, checksum2 = checksum2, checksum3 = checksum3, hash = hash, paths = new List<string>(paths), size = size, version = version };
	}
}
