/*
 * Shows per-player action-count graphs for a replay and redraws them whenever an input changes.
 * Generate builds a GraphicsView_Logic from the replay, and Show wraps its players in check-box
 * items and draws once. Every redraw goes through Proceed. Proceed hands GetGraphics the player
 * list, the logic's graph data for the current check-box state, the window length in milliseconds
 * and the plot size. It then turns the returned shape descriptions into UI elements for the axis
 * and line collections. The width, height, window and scale setters each end in a redraw.
 */
using SyriZa.Model.Helpers;
using SyriZa.Properties;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabAPM
{
    /// <summary>
    /// Класс, описывающий онлайн-графики изменения количества действий
    /// </summary>
    public class GraphicsView : InfoTabContent_File
    {
        #region Линии на графике

        private ObservableCollection<UIElement> _lines;
        /// <summary>
        /// Линии на графике
        /// </summary>
        public ObservableCollection<UIElement> lines
        {
            get { return _lines; }
            set
            {
                _lines = value;
                OnPropertyChanged(nameof(lines));
            }
        }
        #endregion
        
        #region Оси координат
        private ObservableCollection<UIElement> _linesXY;
        /// <summary>
        /// Оси координат
        /// </summary>
        public ObservableCollection<UIElement> linesXY
        {
            get { return _linesXY; }
            set
            {
                _linesXY = value;
                OnPropertyChanged(nameof(linesXY));
            }
        }
        #endregion

        #region Ширина "окна"
        /// <summary>
        /// Plot width without margins. Proceed passes this raw value, while the public getter adds
        /// 100 for the surrounding area.
        /// </summary>
        private double _cWidth = 500;
        /// <summary>
        /// Ширина "окна"
        /// </summary>
        public double cWidth
        {
            get { return _cWidth+100; }
            set
            {
                // The stored width has a floor of 220, so setting 150 stores 220 and the getter
                // then reports 320.
                _cWidth = Math.Max(220,value);
                OnPropertyChanged(nameof(cWidth));
            }
        }
        #endregion

        #region Высота "окна"
        private double _cHeight = 300;
        /// <summary>
        /// Высота "окна"
        /// </summary>
        public double cHeight
        {
            get { return _cHeight+100; }
            set
            {
                // The stored height has a floor of 100, so cHeight never reports less than 200.
                _cHeight = Math.Max(100, value);
                OnPropertyChanged(nameof(cHeight));
            }
        }
        #endregion

        #region Временной лаг подсчёта APM
        /// <summary>
        /// Window length in milliseconds. The slider works in seconds, so the default 60000 shows
        /// as 60.
        /// </summary>
        private int range = 60000;
        /// <summary>
        /// Временной лаг подсчёта APM, сек
        /// </summary>
        public int rangeSlider
        {
            get { return range / 1000; }
            set
            {
                // Redraws directly without raising a change notification for rangeSlider.
                range = value * 1000;
                Proceed();
            }
        }
        #endregion
        #region Список игроков
        private ObservableCollection<CheckBoxData> _playersList;
        /// <summary>
        /// Список игроков
        /// </summary>
        public ObservableCollection<CheckBoxData> playersList
        {
            get
            {
                return _playersList;
            }
            set
            {
                _playersList = value;
                OnPropertyChanged(nameof(playersList));
            }
        }
        #endregion 

        #region Регулировка размера
        /// <summary>
        /// Размер графика
        /// </summary>
        private int _scaleSlider = 25;

        /// <summary>
        /// Размер графика
        /// </summary>
        public int scaleSlider
        {
            get { return _scaleSlider;}
            set
            {
                _scaleSlider = value;
                // Width and height scale as 20 to 12. The default 25 gives 500 by 300, which
                // matches the field defaults.
                UpdateSize(20*_scaleSlider, 12*_scaleSlider);
            }
        }
        #endregion

        protected override void Generate(EvmeRa.Model.Data.Replay replay, Replay replayView)
        {
            // Only builds the logic object; nothing is drawn until Show runs.
            data = new GraphicsView_Logic(replay);
        }

        /// <summary>
        /// Показать
        /// </summary>
        protected override void Show()
        {
            if (data != null)
            {
                // Each player becomes a CheckBoxData with two callbacks. The first only redraws.
                // The second passes the chosen brush to the player's ChangeColor, re-raises
                // playersList so bindings pick up the new colour, and redraws.
                playersList = new ObservableCollection<CheckBoxData>(data.playersList.Select(s => 
                    new CheckBoxData(() => { Proceed(); }, (id,br) => { s.ChangeColor(br); OnPropertyChanged(nameof(playersList)); Proceed(); })
                    { 
                        userId = s.ID, 
                        content = s.Name, 
                        color = s.ColorBrush 
                    }));
                // playersList is filled before this call because Proceed reads it to ask for graph
                // data.
                Proceed();
            }
        }
        private void UpdateSize(double width, double height)
        {
            // Both sizes are stored before a single redraw, so the graph is never drawn with only
            // one of them updated.
            this.cWidth = width;
            this.cHeight = height;
            Proceed();
        }

        private void Proceed()
        {
            // Without generated data there is nothing to draw, and both collections keep their
            // current values.
            if (data != null)
            {
                List<GraphicsView_DrawGraphic.UIElementData> xy, apm;
                // GetGraphics computes the scale that the axis marks depend on, so both lists must
                // come from this one call.
                data.graphics.GetGraphics(out xy
                    , out apm
                    , data.playersList
                    , data.GetGraphData(playersList.ToList())
                    , range, _cHeight, _cWidth);
                // Whole new collections replace the old ones, so the lines and linesXY setters
                // raise their change notifications.
                linesXY = new ObservableCollection<UIElement>(xy.Select(s => s.Transform()));
                lines = new ObservableCollection<UIElement>(apm.Select(s => s.Transform()));
            }
        }

        private GraphicsView_Logic data;

        /// <summary>
        /// Очищает данные перед генерацией новых
        /// </summary>
        protected override void ClearBeforeGenerate()
        {
            // After this, Proceed does nothing until Generate sets data again.
            this.data = null;
        }

        protected override void ClearBeforeShow()
        {
            // Drops the drawn shapes and the player list; Show rebuilds all three.
            lines = null;
            linesXY = null;
            playersList = null;
        }
    }
}
