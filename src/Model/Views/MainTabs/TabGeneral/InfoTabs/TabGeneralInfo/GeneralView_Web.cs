/*
 * Fills the general-info tab for a replay hosted on a website. Generate only stores the remote
 * item and its site data. Show then builds the links model and puts the site text into either url
 * or html. ClearBeforeGenerate nulls the stored inputs and ClearBeforeShow nulls the shown values,
 * so Show depends on Generate having stored data first.
 */
using EvmeRa.Actions;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using System.Windows.Controls;
using SyriZa.Properties;
using static SyriZa.Model.FileOrFolder.Item_File_Remote_Replay;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabGeneralInfo {
    public class General_Web : InfoTabContent_Web {
        #region DataReplay_Web

        #region props
        GeneralSiteModelView _content;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public GeneralSiteModelView content {
            get {
                return _content;
            }
            set {
                _content = value;
                OnPropertyChanged("content");
            }
        }

        /// <summary>
        /// Show sets only one of html and url; the other stays null after ClearBeforeShow.
        /// </summary>
        string _html;
        public string html {
            get {
                return _html;
            }
            set {
                _html = value;
                OnPropertyChanged("html");
            }
        }

        string _url;
        public string url {
            get {
                return _url;
            }
            set {
                _url = value;
                OnPropertyChanged("url");
            }
        }

        #endregion
        #endregion

        #region Manage

        protected override void ClearBeforeGenerate()
        {
            item = null;
            data = null;
        }

        FileOrFolder.Item_File_Remote item;
        ReplayDataFromSite data;
        /// <summary>
        /// No work is done here; the inputs are only kept for Show.
        /// </summary>
        protected override void Generate(FileOrFolder.Item_File_Remote item, ReplayDataFromSite data)
        {
            this.item = item;
            this.data = data;
        }

        protected override void ClearBeforeShow()
        {
            content = null;
            html = null; 
            url = null;
        }

        protected override void Show()
        {
            // data.downloadLink is read without a null check, so Generate must have stored data
            // before Show runs.
            content = new GeneralSiteModelView(item, data.downloadLink);

            // When isUrl is set, data.html holds an address and goes to url; otherwise its text
            // goes to html.
            if (data.isUrl)
            {
                url = data.html;
                return;
            }
            html = data.html;
        }
        #endregion
    }
}
