/*
 * Models a player's profile on one of several online ladder services and whether that profile was
 * found. Each subclass supplies a link shown before checking, a link to open after checking, and a
 * CheckData test. Check() runs the test, sets state to IS or NOT, and then switches url to the
 * open link. The open command is enabled only while state is IS. Three subclasses fetch a page
 * through the shared provider and look for marker text in it; the Netease one asks a remote
 * database for a guid instead.
 */
using System;
using System.Linq;

namespace SyriZa.Model.Profiles {
    public abstract class ProfileSource_Base : OnPropertyChange {
        public enum LinkResult {
            None, IS, NOT
        }
        string _url;
        LinkResult _state;
        protected abstract string default_link {
            get;
        }
        protected abstract string link_open {
            get;
        }
        /// <summary>
        /// Calls the abstract default_link before the subclass constructor body runs, so subclass
        /// fields are still unset here; Blizzard_old therefore gets "classic.battle.net/Northrend"
        /// from the default gateway and sets url again itself.
        /// </summary>
        public ProfileSource_Base() {
            url = default_link;
        }
        /// <summary>
        /// url is replaced with link_open whatever the result, and only after CheckData, because
        /// the Netease link_open reads the guid that CheckData stores.
        /// </summary>
        public void Check() {
            if ( CheckData() )
                state = LinkResult.IS;
            else
                state = LinkResult.NOT;
            url = link_open;
        }
        protected abstract bool CheckData();
        public string url { get { return _url; } set { _url = value; OnPropertyChanged( "url" ); } }
        public LinkResult state { get { return _state; } set { _state = value; OnPropertyChanged( "state" ); } }
        /// <summary>
        /// A new command is built on each read; its can-execute check reads state, so opening is
        /// allowed only after a successful Check().
        /// </summary>
        public WizardCommand IOpen => new WizardCommand( () => System.Diagnostics.Process.Start( url ), () => state == LinkResult.IS );
    }
    class ProfileSource_Blizzard_old : ProfileSource_Base {
        string player_name;
        public enum Gateway {
            Northrend,
            Lordaeron,
            Azeroth,
            Kalimdor
        }
        Gateway gateway;
        protected override string default_link {
            get {
                // Appends the enum member name, e.g. Gateway.Azeroth gives
                // "classic.battle.net/Azeroth".
                return "classic.battle.net/" + gateway.ToString();
            }
        }
        string link_check {
            get {
                // Gateway name and player name are concatenated into the query string as they are,
                // without escaping.
                return "http://classic.battle.net/war3/ladder/w3xp-player-profile.aspx?Gateway=" + gateway.ToString() + "&PlayerName=" + player_name;
            }
        }
        protected override string link_open {
            get {
                return link_check;
            }
        }

        public ProfileSource_Blizzard_old( Gateway gateway, string player_name ) {
            this.player_name = player_name;
            this.gateway = gateway;
            url = default_link;
        }
        protected override bool CheckData() {
            string res = Settings.Global.GlobalSettings.Instance.modules.provider.Get( link_check );
            // The profile counts as found only when the response is non-blank and contains no
            // "Error Encountered" text.
            if ( !string.IsNullOrWhiteSpace( res ) && res?.Contains( "Error Encountered|Player Not Found!" ) == false && res?.Contains( "Error Encountered" ) == false )
                return true;
            return false;
        }
    }
    class ProfileSource_EuroBnet : ProfileSource_Base {
        string player_name;
        protected override string default_link {
            get {
                return "eurobattle.net";
            }
        }
        string link_check {
            get {
                return "https://ladder.eurobattle.net/w3xp-user.php?user=" + player_name;
            }
        }
        protected override string link_open {
            get {
                return link_check;
            }
        }

        /// <summary>
        /// url is not set here; the base constructor already set it to the constant default_link.
        /// </summary>
        public ProfileSource_EuroBnet( string player_name ) {
            this.player_name = player_name;
        }
        protected override bool CheckData() {
            string res = Settings.Global.GlobalSettings.Instance.modules.provider.Get( link_check );


            // Any non-blank page without the "No record found" text counts as an existing profile.
            if ( !string.IsNullOrWhiteSpace( res ) && res?.Contains( "No record found" ) == false )
                return true;
            return false;
        }
    }
    class ProfileSource_Netease : ProfileSource_Base {
        string player_name;
        protected override string default_link {
            get {
                return "neteasegames.com";
            }
        }
        /// <summary>
        /// Empty until CheckData stores the lookup result; link_open builds its URL from it.
        /// </summary>
        string guid;
        protected override string link_open {
            get {
                return "http://service.dz.163.com/platformwar3/person?guid=" + guid;
            }
        }

        public ProfileSource_Netease( string player_name ) {
            this.player_name = player_name;
        }
        protected override bool CheckData() {
            // The assignment inside the test stores the result in guid even when it is blank; if
            // db_Remote_Common is null, guid becomes null, the check fails, and link_open ends
            // with "guid=".
            if ( !string.IsNullOrWhiteSpace( guid = Settings.Global.GlobalSettings.Instance.db_Remote_Common?.CheckProfile( player_name ) ) ) {
                return true;
            }


            return false;
        }
    }
    class ProfileSource_RuBnet : ProfileSource_Base {
        string player_name;
        protected override string default_link {
            get {
                return "rubattle.net";
            }
        }
        string link_check {
            get {
                return "http://www.rubattle.net/warcraft3/ladder/?player=" + player_name;
            }
        }
        protected override string link_open {
            get {
                return link_check;
            }
        }

        public ProfileSource_RuBnet( string player_name ) {
            this.player_name = player_name;
        }
        protected override bool CheckData() {
            string res = Settings.Global.GlobalSettings.Instance.modules.provider.Get( link_check );
            // Unlike the other sources, this one needs a positive marker: the page must contain
            // the "Play History" heading.
            if ( !string.IsNullOrWhiteSpace( res ) ) {
                if ( res?.Contains( @"<h1>Play History</h1>" ) == true )
                    return true;
            }
            return false;
        }
    }
}
