/*
 * Holds map data for a heatmap view: creep spawn points, minimap icons, player positions and a
 * base64-encoded map image that is decoded into a Bitmap on first access. MapInfo converts world
 * coordinates into pixel positions on a bitmap of any size. PrepareData must run after data is set
 * and before any CountXY call, because CountXY reads the two offsets PrepareData stores. World
 * units are divided by 128 and then scaled by bitmap size over data.w and data.h.
 */
using System;
using System.Collections.Generic;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map
{
    public class CreepData
    {
        public string code { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public int hp { get; set; }
        public int mp { get; set; }
        public int lvl { get; set; }
    }

    public class MinimapObject
    {
        public enum IconType
        {
            GOLDMINE = 0,
            HOUSE = 1, PLAYER = 2
        }

        public float x { get; set; }
        public float y { get; set; }
        private System.Windows.Point _p;
        private bool p_was_set;
        /// <summary>
        /// The point is built from x and y on the first read and cached, so later changes to x or y
        /// are not reflected in p.
        /// </summary>
        public System.Windows.Point p
        {
            get { 
                if (!p_was_set)
                {
                    p_was_set = true;
                    _p = new System.Windows.Point(x, y);
                }
                return _p; 
            }
        }
        public IconType icon { get; set; }
        public string colorCode { get; set; }
    }

    public class MapPlayerData
    {
        public float x { get; set; }
        public float y { get; set; }
        public int num { get; set; }

    }

    public class MapInfo
    {
        private System.Drawing.Bitmap _img;
        public string map { get; set; }
        /// <summary>
        /// Decodes map once and caches the Bitmap; a null map string makes Convert.FromBase64String
        /// throw on first access.
        /// </summary>
        public System.Drawing.Bitmap img
        {
            get
            {
                if (_img == null)
                {
                    System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                    _img = (System.Drawing.Bitmap)converter.ConvertFrom(Convert.FromBase64String(map));
                }
                return _img;
            }

        }
        public MapInfo_Data data { get; set; }

        public class MapInfo_Data
        {
            public string name { get; set; }
            public float w { get; set; }
            public float h { get; set; }
            public float top { get; set; }
            public float bottom { get; set; }
            public float left { get; set; }
            public float right { get; set; }
            public List<CreepData> resp_creeps { get; set; }
            public List<MinimapObject> resp_minimapObjects { get; set; }
            public List<MinimapObject> resp_players_icon { get; set; }
            public List<MapPlayerData> playersData { get; set; }
        }
        private float xy_top;
        private float xy_left;

        /// <summary>
        /// Turns the map's top and left bounds into offsets in 128-unit cells plus a margin of 2;
        /// for example top = -640 gives 640 / 128 + 2 = 7.
        /// </summary>
        public void PrepareData()
        {
            xy_top = Math.Abs(data.top) / 128 + 2;
            xy_left = Math.Abs(data.left) / 128 + 2;
        }

        /// <summary>
        /// Scales cell units by bitmap size over map size and adds the margins. Example: w = 100
        /// and bmp_width = 500 give k = 5; xy_left = 7 gives left_left = 35; px = 1280 is 10 cells,
        /// so x = 35 + 50 = 85. Y is negated, so a larger world Y moves the point up the bitmap.
        /// </summary>
        public System.Windows.Point CountXY(float px, float py, float bmp_width, float bmp_height)
        {

            float k = bmp_width / data.w;
            float k2 = bmp_height / data.h;

            float left_left = xy_left * k;
            float top_top = xy_top * k2;

            float xxx = px / 128;
            xxx *= k;
            xxx = left_left + xxx;


            float yyy = (py / 128 * -1);
            yyy *= k2;
            yyy = top_top + yyy;


            return new System.Windows.Point(xxx, yyy);
        }

    }
}
