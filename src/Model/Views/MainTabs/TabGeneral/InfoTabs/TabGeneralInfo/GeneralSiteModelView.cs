/*
 * Backs two commands for a remote replay item: one opens the item's page and the other opens the
 * download link passed to the constructor. A command can run only when item is present and its
 * link is not blank. Both commands open their link through one helper, which hands only absolute
 * http or https addresses to the system and ignores anything else.
 */
using SyriZa.Modules.Module_Notification;
using SyriZa.Settings.Global;
using System;
using System.Diagnostics;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabGeneralInfo {
    public class GeneralSiteModelView {
        private FileOrFolder.Item_File_Remote item;
        private string downloadLink;

        public GeneralSiteModelView(FileOrFolder.Item_File_Remote item, string downloadLink)
        {
            this.item = item;
            this.downloadLink = downloadLink;
        }

        /// <summary>
        /// A new command is built on each read, so its can-run test sees item and pagePath as they
        /// are at that moment.
        /// </summary>
        public WizardCommand IVisitSite
        {
            get
            {
                return new WizardCommand(() =>
                {
                    OpenWebLink(item.pagePath);
                },
                () =>
                {
                    return item!= null && !string.IsNullOrWhiteSpace(item.pagePath);
                });
            }
        }
        public WizardCommand IDownload
        {
            get
            {
                return new WizardCommand(() =>
                {
                    OpenWebLink(downloadLink);
                },
                () =>
                {
                    // The download command also requires item to be present, even though it opens
                    // only downloadLink.
                    return item != null && !string.IsNullOrWhiteSpace(downloadLink);
                });
            }
        }

        /// <summary>
        /// Relative paths, other schemes and strings that don't parse are dropped silently, with no
        /// error raised.
        /// </summary>
        private static void OpenWebLink(string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }
    }
}
