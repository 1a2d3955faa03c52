/*
 * View model for the replay routes map tab, which loads map data, collects per-player route points
 * and renders them as bound image and element layers. Generate fills mInfo from the local preview
 * database or, failing that, from the map storage provider, caching a provider result back into
 * the database; it then builds actualPoints from the replay timeslots and feeds the static layers.
 * Show sets the slider range and the player checkbox list, then draws everything. There are two
 * layer groups: Routes_Base layers take the slider position and are redrawn through
 * CalculateLayersData or ReDrawLayers, while Layer_Base layers ignore the slider and are redrawn
 * through UpdateLayers. Both lists are built on a thread started in the constructor, so every
 * method that iterates them joins initThread first; layers publish output through setter callbacks
 * that assign the bound properties.
 */
using static SyriZa.Model.DB.DataBase_Local_Maps;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers;
using SyriZa.Settings.Global;
using EvmeRa.Model.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using EvmeRa.Actions;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers.Routes_Base;
using Newtonsoft.Json.Linq;
using SyriZa.Model.Helpers;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers.Routes_PointLayer;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers.Routes_AreaLayer;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers.Routes_Creeping;
using System.Windows;
using System.Windows.Controls;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers.Layer_Base;
using EvmeRa.Data.Model;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap
{
    public class RoutesViewModel : InfoTabContent_File
    {
        #region Parameters
        private string _mapName;
        public string mapName
        {
            get
            {
                return _mapName;
            }
            set
            {
                _mapName = value;
                OnPropertyChanged("mapName");
            }
        }
        private ImageSource _img;
        public ImageSource img
        {
            get
            {
                return _img;
            }
            set
            {
                _img = value;
                OnPropertyChanged("img");
            }
        }
        private float _imgWidth;
        public float imgWidth
        {
            get
            {
                return _imgWidth;
            }
            set
            {
                _imgWidth = value;
                OnPropertyChanged("imgWidth");
            }
        }
        private float _imgHeight;
        public float imgHeight
        {
            get
            {
                return _imgHeight;
            }
            set
            {
                _imgHeight = value;
                OnPropertyChanged("imgHeight");
            }
        }
        private int _slider_Value = 0;
        public int slider_Value
        {
            get
            {
                // The position is kept in the shared GlobalSettings timing. If that value changed
                // since the last read, the cached copy is resynced and the slider-dependent layers
                // are redrawn, so merely reading this property can trigger drawing.
                if (_slider_Value != GlobalSettings.Instance.app.selectedTiming)
                {
                    _slider_Value = GlobalSettings.Instance.app.selectedTiming;
                    ReDrawLayers();
                }
                return GlobalSettings.Instance.app.selectedTiming;
            }
            set
            {
                // The global timing is written and the layers redrawn only when the value actually
                // differs. The text notification is raised on every set.
                if (GlobalSettings.Instance.app.selectedTiming != value)
                {
                    GlobalSettings.Instance.app.selectedTiming = value;

                    _slider_Value = value;
                    OnPropertyChanged("slider_Value");
                    ReDrawLayers();
                }
                OnPropertyChanged("slider_ValueStr");
            }
        }
        public string slider_ValueStr
        {
            get
            {
                // The slider value is in milliseconds of game time, since its maximum is taken
                // from GameLengthMS.
                return Model.Helpers.Converters.TimeSpanToString(TimeSpan.FromMilliseconds(slider_Value));
            }
        }
        private int _slider_MaxValue = 0;
        public int slider_MaxValue
        {
            get
            {
                return _slider_MaxValue;
            }
            set
            {
                _slider_MaxValue = value;
                OnPropertyChanged("slider_MaxValue");
                OnPropertyChanged("slider_MaxValueStr");
            }
        }
        public string slider_MaxValueStr
        {
            get
            {
                return Model.Helpers.Converters.TimeSpanToString(TimeSpan.FromMilliseconds(slider_MaxValue));
            }
        }
        /// <summary>
        /// The default of 20 gives a scale factor k of 1.4 (see k).
        /// </summary>
        private int _scaleSlider = 20;
        public int scaleSlider
        {
            get
            {
                return _scaleSlider;
            }
            set
            {
                _scaleSlider = value;
                OnPropertyChanged("scaleSlider");
                // The size is recomputed before the redraw so the static layers draw at the new
                // pixel size. Only the static layers are redrawn here.
                ChangeSize();
                UpdateLayers();
            }
        }

        private ObservableCollection<CheckBoxData> _playersList;
        public ObservableCollection<CheckBoxData> playersList
        {
            get
            {
                return _playersList;
            }
            set
            {
                _playersList = value;
                OnPropertyChanged("playersList");
            }
        }
        private string _warnText;
        public string warnText
        {
            get
            {
                return _warnText;
            }
            set
            {
                _warnText = value;
                OnPropertyChanged("warnText");
            }
        }

        private ImageSource _imgPoints;
        public ImageSource imgPoints
        {
            get
            {
                return _imgPoints;
            }
            set
            {
                _imgPoints = value;
                OnPropertyChanged("imgPoints");
            }
        }
        private bool _IsPoints = false;
        public bool IsPoints
        {
            get
            {
                return _IsPoints;
            }
            set
            {
                _IsPoints = value;
                OnPropertyChanged("IsPoints");

                // Only switching the layer on triggers a redraw. When it is switched off, the
                // layer's flag getter returns false and the property change is just announced.
                if (_IsPoints)
                {
                    ReDrawLayers();
                }
            }
        }

        private ImageSource _imgArea;
        public ImageSource imgArea
        {
            get
            {
                return _imgArea;
            }
            set
            {
                _imgArea = value;
                OnPropertyChanged("imgArea");
            }
        }
        private bool _IsArea = false;
        public bool IsArea
        {
            get
            {
                return _IsArea;
            }
            set
            {
                _IsArea = value;
                OnPropertyChanged("IsArea");


                if (_IsArea)
                {
                    ReDrawLayers();
                }
            }
        }

        private ObservableCollection<UIElement> _creeps;
        public ObservableCollection<UIElement> creeps
        {
            get
            {
                return _creeps;
            }
            set
            {
                _creeps = value;
                OnPropertyChanged("creeps");
            }
        }
        private bool _IsCreepsLayer = true;
        public bool IsCreepsLayer
        {
            get
            {
                return _IsCreepsLayer;
            }
            set
            {
                _IsCreepsLayer = value;
                OnPropertyChanged("IsCreepsLayer");

                // This toggle and the other static-layer toggles (minimap, players) call
                // UpdateLayers. The route toggles (points, area, creeps route) call ReDrawLayers
                // instead.
                if (_IsCreepsLayer)
                {
                    UpdateLayers();
                }
            }
        }

        private ObservableCollection<UIElement> _mmpObj;
        public ObservableCollection<UIElement> mmpObj
        {
            get
            {
                return _mmpObj;
            }
            set
            {
                _mmpObj = value;
                OnPropertyChanged("mmpObj");
            }
        }
        private bool _IsMenuMinimapLayer = true;
        public bool IsMenuMinimapLayer
        {
            get
            {
                return _IsMenuMinimapLayer;
            }
            set
            {
                _IsMenuMinimapLayer = value;
                OnPropertyChanged("IsMenuMinimapLayer");

                if (_IsMenuMinimapLayer)
                {
                    UpdateLayers();
                }
            }
        }

        private ImageSource _imgPlayers;
        public ImageSource imgPlayers
        {
            get
            {
                return _imgPlayers;
            }
            set
            {
                _imgPlayers = value;
                OnPropertyChanged("imgPlayers");
            }
        }
        private bool _IsPlayersLayer = true;
        public bool IsPlayersLayer
        {
            get
            {
                return _IsPlayersLayer;
            }
            set
            {
                _IsPlayersLayer = value;
                OnPropertyChanged("IsPlayersLayer");

                if (_IsPlayersLayer)
                {
                    UpdateLayers();
                }
            }
        }

        private ImageSource _imgCreepsRoute;
        public ImageSource imgCreepsRoute
        {
            get
            {
                return _imgCreepsRoute;
            }
            set
            {
                _imgCreepsRoute = value;
                OnPropertyChanged("imgCreepsRoute");
            }
        }
        private bool _IsCreepsRoute = true;
        public bool IsCreepsRoute
        {
            get
            {
                return _IsCreepsRoute;
            }
            set
            {
                _IsCreepsRoute = value;
                OnPropertyChanged("IsCreepsRoute");


                if (_IsCreepsRoute)
                {
                    ReDrawLayers();
                }
            }
        }
        #endregion

        #region Main

        /// <summary>
        /// Layers that draw against the slider position, built on initThread.
        /// </summary>
        private List<Routes_Base> layers;
        /// <summary>
        /// Layers drawn independently of the slider, also built on initThread.
        /// </summary>
        private List<Layer_Base> staticLayers;
        private Thread initThread;

        /// <summary>
        /// Upper bound of the image zoom, reached when scaleSlider is 100.
        /// </summary>
        private int maxImgScale { get { return 3; } }

        private float k
        {
            get
            {
                // k grows linearly from 1 to maxImgScale as scaleSlider goes from 0 to 100. With
                // the default of 20, k = 1 + 20 * (2 / 100) = 1.4; with 100, k = 3.
                return 1f + ((float)this.scaleSlider * ((float)(this.maxImgScale - 1) / 100f));
            }
        }

        /// <summary>
        /// Unscaled width and height of the map image, multiplied by k in ChangeSize.
        /// </summary>
        private Point mapSize_base;
        /// <summary>
        /// Game length captured in Generate and applied to slider_MaxValue only in Show.
        /// </summary>
        private int temp_slider = 0;

        MapInfo mInfo;
        /// <summary>
        /// Route points of every player across the whole replay. Layers filter them by selected
        /// user id and timeline.
        /// </summary>
        List<Routes_Base.PlayerPointView> actualPoints;
        List<Player> players;

        #region Init
        public RoutesViewModel()
        {
            // Each layer gets lambdas rather than values. The mInfo getter reads the field at call
            // time, so layers see the map assigned later in Generate, and the flag getters reflect
            // the current checkbox state.
            initThread = new Thread(() =>
            {
                layers = new List<Routes_Base>()
                {
                    new Routes_PointLayer(()=>
                    {
                        return mInfo;
                    },
                    img=>
                    {
                        imgPoints = (ImageSource)img;
                    },()=>
                    {
                        return IsPoints;
                    }),
                    new Routes_AreaLayer(()=>
                    {
                        return mInfo;
                    },
                    img=>
                    {
                        imgArea = (ImageSource)img;
                    },()=>
                    {
                        // The area layer additionally receives the maximum zoom factor.
                        return IsArea;
                    },this.maxImgScale),
                    new Routes_Creeping(()=>
                    {
                        return mInfo;
                    },
                    img=>
                    {
                        imgCreepsRoute = (ImageSource)img;
                    },()=>
                    {
                        return IsCreepsRoute;
                    })
                };

                staticLayers = new List<Layer_Base>()
                {
                    new Layer_Map(()=>
                    {
                        return mInfo;
                    },
                    img=>
                    {
                        // BeginInvoke queues the property assignment on the dispatcher
                        // asynchronously, so the bound image changes after the layer's Draw call
                        // has returned.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.img = (ImageSource)img;
                        }));
                    }),
                    new Layer_Players(()=>
                    {
                        return mInfo;
                    },
                    img=>
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            imgPlayers = (ImageSource)img;
                        }));
                    },()=>
                    {
                        return IsPlayersLayer;
                    }),
                    new Layer_MinimapData(()=>
                    {
                        return mInfo;
                    },
                    data =>
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // The returned elements are copied into a new collection that replaces
                            // the bound one, rather than modifying the existing collection.
                            mmpObj = new ObservableCollection<UIElement>((IEnumerable<UIElement>)data);
                        }));
                    },()=>
                    {
                        return IsMenuMinimapLayer;
                    }),
                    new Layer_Creeps(()=>
                    {
                        return mInfo;
                    },
                    data =>
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            creeps = new ObservableCollection<UIElement>((IEnumerable<UIElement>)data);
                        }));
                    },()=>
                    {
                        return IsCreepsLayer;
                    })
                };
            });
            initThread.Start();
        }
        #endregion

        /// <summary>
        /// Подготовка перед очисткой
        /// </summary>
        protected override void ClearBeforeGenerate()
        {
            // Resets the state produced by Generate. The layer lists and their thread are left
            // untouched.
            temp_slider = 0;
            mapName = string.Empty;
            mapSize_base = new Point(0, 0);
            actualPoints = null;

            mInfo = null;
            players = null;

            imgWidth = 0f;
            imgHeight = 0f;
        }

        /// <summary>
        /// Обработка данных реплея
        /// </summary>
        protected override void Generate(EvmeRa.Model.Data.Replay replay, Replay replayView)
        {
            // Kept until Show so the slider range is applied together with the other bound values.
            temp_slider = replayView.GameLengthMS;
            mapName = replay.generalInfo.Map;
            // Cached previews are keyed by both the map hash and the map checksum from the replay
            // settings.
            var previewData = GlobalSettings.Instance.db_local_maps.GetPreview(replay.generalInfo.mapSHA, replay.generalInfo.gameSettings.mapChecksum);
            //try load from BD by hash
            if (previewData == null || string.IsNullOrWhiteSpace(previewData.data))
            {
                //или wc3mapdata
                mInfo = GlobalSettings.Instance.modules.provider.map_storage.GetMapData(replay.generalInfo.mapSHA,replay.generalInfo.gameSettings.mapChecksum);
                // Only a map actually obtained from the provider is cached. Its base64 image is
                // stored as raw bytes and its data as JSON, which the database branch below
                // converts back.
                if (mInfo != null)
                {
                    //send to DB
                    GlobalSettings.Instance.db_local_maps.SetPreview(new DBImagePreview()
                    {
                        crc = replay.generalInfo.gameSettings.mapChecksum,
                        hash = replay.generalInfo.mapSHA,
                        data = JsonConvert.SerializeObject(mInfo.data),
                        map = Convert.FromBase64String(mInfo.map)
                    });
                }
            }
            else //из БД
            {
                // Rebuilds the same shape as a provider result: the JSON is deserialized into
                // MapInfo_Data and the stored bytes are re-encoded as base64.
                mInfo = new MapInfo()
                {
                    data = JsonConvert.DeserializeObject<MapInfo.MapInfo_Data>(previewData.data),
                    map = Convert.ToBase64String(previewData.map)
                };
            }
            // Without map data, players and actualPoints stay null. Show then builds no player
            // list and displays the missing-map warning.
            if(mInfo==null)
                return;
            //параметры карты
            var bmp = mInfo.img;
            // The image size is taken before PrepareData and becomes the base for the scaled size.
            mapSize_base = new Point(bmp.Width, bmp.Height);

            mInfo.PrepareData();

            //игроки
            players = replay.GetPlayers(false);

            // Each action of a timeslot may yield route data; actions that yield null are dropped,
            // and the rest become points tagged with the slot's player, timeline and colour.
            actualPoints = new List<PlayerPointView>();
            foreach (var i in replay.timeslots)
            {
                actualPoints.AddRange((from s in i.actions.Select(s => s.GenerateRouteData())
                                       where s != null
                                       select s).Select(s =>
                                       {
                                           // The colour comes from the player whose ID matches the
                                           // slot's playerId and is null when no player matches.
                                           // Freezing makes the brush immutable, which lets WPF
                                           // use it from threads other than the one that created
                                           // it.
                                           var color = (from w in players where w.ID == i.playerId select w).Select(ss => Converters.GetColorBrush(ss.ColorCode, ss.IsObs)).FirstOrDefault();
                                           color?.Freeze();
                                           return new PlayerPointView()
                                           {
                                               center = new Point(s.x, s.y),
                                               color = color,
                                               timeline = i.timeline,
                                               playerId = i.playerId
                                           };
                                       }));
            }

            // The size must be known before layers are prepared. The join guarantees staticLayers
            // exists; once the init thread has finished, later joins return at once.
            ChangeSize();
            initThread.Join();
            foreach (var i in staticLayers)
            {
                i.PrepareData(players, actualPoints);
            }

        }

        /// <summary>
        /// Подготовка перед вертстой
        /// </summary>
        protected override void ClearBeforeShow()
        {
            // Clears every bound output so nothing from the previous replay stays visible while
            // the new results are applied.
            slider_MaxValue = 0;
            playersList = null;

            warnText = null;

            img = null;
            imgPoints = null;
            imgArea = null;
            imgPlayers = null;
            imgCreepsRoute = null;
            creeps = null;
            mmpObj = null;

        }

        /// <summary>
        /// Отображение результатов 
        /// </summary>
        protected override void Show()
        {
            // The slider is placed at the end of the game. playersList is still null here, so the
            // redraw triggered by the setter returns early, and the full draw happens in
            // CalculateLayersData below.
            slider_MaxValue = temp_slider;
            slider_Value = slider_MaxValue;

            if (players != null)
            {
                // Each checkbox gets two callbacks. The first simply recomputes all route layers.
                // The second first recolours this player's points with the given brush, then
                // recomputes. actualPoints is set whenever players is, because both are assigned
                // only after the map-data check in Generate.
                playersList = new ObservableCollection<CheckBoxData>(from s in players
                                                                     select new CheckBoxData(() =>
                                                                     {
                                                                         CalculateLayersData();
                                                                     }, (id, br) =>
                                                                     {
                                                                         foreach (var i in from w in actualPoints where w.playerId == id select w)
                                                                         {
                                                                             i.ChangeColor(br);
                                                                         }
                                                                         CalculateLayersData();
                                                                     })
                                                                     {
                                                                         userId = s.ID,
                                                                         content = s.Name,
                                                                         color = Converters.GetColorBrush(s.ColorCode, s.IsObs)
                                                                     });
            }



            // The player list is still shown without map data, but no layer is drawn.
            if (mInfo == null)
            {
                warnText = Properties.Resources.Warn_NoMapData;
                return;
            }

            

            // Route layers are computed first, then the static layers are drawn at the current
            // size.
            CalculateLayersData();
            UpdateLayers();
        }

        /// <summary>
        /// Итдет ресайз
        /// </summary>
        private void ChangeSize()
        {
            // For example, a 256 x 256 map at k = 1.4 gives 358.4 x 358.4. Layers then receive the
            // truncated integer size 358.
            imgWidth = (float)mapSize_base.X * k;
            imgHeight = (float)mapSize_base.Y * k;
        }

        /// <summary>
        /// Расчитать все слои
        /// </summary>
        private void CalculateLayersData()
        {
            // Full recompute: each route layer prepares its data for the current scale and
            // selected players, then draws at the slider position.
            if (mInfo == null || playersList == null)
                return;

            // The ids of the checked players are passed to the layers, which restrict their
            // drawing to those players.
            var selectedUsers = playersList?.Where((ff) => ff?.isCheck == true)?.Select(s => s.userId)?.ToList();
            initThread.Join();

            foreach (var i in layers)
            {
                // A failure in one layer is reported and the loop continues, so the remaining
                // layers still draw.
                try
                {
                    i.PrepareData(k, (int)imgWidth, (int)imgHeight, actualPoints, selectedUsers);
                    i.DrawLayer(k, slider_Value, (int)imgWidth, (int)imgHeight, actualPoints, selectedUsers);
                }
                catch(Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "CalculateLayersData");
                }
            }
        }

        /// <summary>
        /// Считает только слои, которым необходим ползунок
        /// </summary>
        private void ReDrawLayers()
        {
            // Lighter redraw used on slider and toggle changes. It calls only DrawLayer and reuses
            // whatever PrepareData last produced. It has no catch, so exceptions reach the caller,
            // such as the slider setter.
            if (mInfo == null || playersList == null)
                return;

            var selectedUsers = (from ff in playersList where ff.isCheck select ff.userId).ToList();
            initThread.Join();

            foreach (var i in layers)
            {
                i.DrawLayer(k, slider_Value, (int)imgWidth, (int)imgHeight, actualPoints, selectedUsers);
            }
        }

        /// <summary>
        /// Обновить все статические слои
        /// </summary>
        private void UpdateLayers()
        {
            // Static layers depend only on the map, not on the player selection, so only mInfo is
            // checked.
            if (mInfo == null)
                return;

            initThread.Join();
            foreach (var i in staticLayers)
            {
                i.Draw(k, (int)imgWidth, (int)imgHeight);
            }
        }
        #endregion
    }
}
