/*
 * Holds one game release's metadata and joins the version text with the game build number for
 * display and for a System.Version.
 */
using System;

namespace EvmeRa.Model.Data
{
    public class ReplayVersion
    {
        public DateTime released { get; set; }
        public string version { get; set; }
        public uint verNumber { get; set; }
        public int gameBuildNum { get; set; }
        public int replayBuildNum { get; set; }
        public string patch { get; set; }
        public bool test { get; set; }
        public bool beta { get; set; }

        /// <summary>
        /// The Version constructor throws when version_display is not a valid version string, for
        /// example when version is null and the text starts with a dot.
        /// </summary>
        public Version versionData => new Version(version_display);

        /// <summary>
        /// For example, version "1.26" with gameBuildNum 6059 gives "1.26.6059".
        /// </summary>
        public string version_display => $"{version}.{gameBuildNum}";

        public override string ToString()
        {
            return version_display;
        }
    }
}
