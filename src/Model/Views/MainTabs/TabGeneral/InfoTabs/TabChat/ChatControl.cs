/*
 * Turns a replay's chat log into lines of coloured text runs that the view can bind to through
 * chatText. Generate reads the players and the chat entries from the replay and stores them. Show
 * later turns each chat entry into an RTB_line made of RTB_part runs: time, sender name, recipient
 * and message. The clear methods reset each stage. Show builds nothing unless Generate has filled
 * both lists, but it still raises the change notification.
 */
using SyriZa.Model.Helpers;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabChat
{
    public class ChatControl : InfoTabContent_File
    {
        public class RTB_line
        {
            public List<RTB_part> parts;
            public RTB_line(List<RTB_part> parts)
            {
                this.parts = parts;
            }
        }
        public class RTB_part
        {
            public string text;
            public Brush brush;
            public FontWeight fontWeight;
            public RTB_part(string text, Brush brush)
            {
                this.text = text;
                this.brush = brush;
                this.fontWeight = FontWeights.Normal;
            }
            public RTB_part(string text, Brush brush, FontWeight fontWeight)
            {
                this.text = text;
                this.brush = brush;
                this.fontWeight = fontWeight;
            }
        }

        private ObservableCollection<RTB_line> _chatText;
        public ObservableCollection<RTB_line> chatText
        {
            get { return _chatText; }
            set
            {
                _chatText = value;
                OnPropertyChanged("chatText");
            }
        }


        private List<Player> players;
        private List<ChatItem> chat;
        protected override void ClearBeforeGenerate()
        {
            players = null;
            chat = null;
        }

        protected override void Generate(EvmeRa.Model.Data.Replay replay, Replay replayView)
        {
            players = replay.GetPlayers(true);
            // players is assigned first because the lambda reads this.players when it wraps each
            // chat entry in a ChatItem.
            chat = replay.GetChatData().Select(s => { return new ChatItem(s, this.players);}).ToList();
        }


        protected override void ClearBeforeShow()
        {
            chatText = null;
        }
        protected override void Show()
        {
            if(players!=null && chat!=null)
            {
                // Filling the backing field directly means the view gets a single notification at
                // the end, not one for each new collection.
                _chatText = new ObservableCollection<RTB_line>();
                foreach (ChatItem i in chat)
                {
                    List<RTB_part> parts = new List<RTB_part>();
                    Player p = players.Where(w => w.ID == i.PlayerID).FirstOrDefault();
                    // If no player matches PlayerID, parts stays empty and an empty line is still
                    // added, so there is one line for every chat item.
                    if(p!=null)
                    {
                        parts.Add(new RTB_part((TimeSpan.FromMilliseconds(i.time)).TimeSpanToString() + ":", Brushes.Black));
                        parts.Add(new RTB_part(" ", Brushes.Black));
                        // Observers are shown in normal weight and everyone else in bold, each in
                        // the brush derived from their colour code.
                        parts.Add(new RTB_part(p.Name, p.ColorCode.GetColorBrush(p.IsObs), (p.IsObs) ? FontWeights.Normal : FontWeights.Bold));
                        parts.Add(new RTB_part(" ", Brushes.Black));
                        parts.Add(new RTB_part(i.to, Brushes.DarkGray));
                        parts.Add(new RTB_part(" ", Brushes.Black));
                        parts.Add(new RTB_part(i.message, Brushes.Black));
                    }
                    this._chatText.Add(new RTB_line(parts));
                }
            }
            // This fires even when nothing was built, so after ClearBeforeShow the bound view sees
            // null.
            OnPropertyChanged("chatText");
        }
    }
}
