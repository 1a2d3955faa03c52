/*
 * Abstract base for map layers whose drawing takes no timeline position. A subclass stores three
 * delegates: one returning the current map info, one publishing its rendered output, and one
 * reporting whether drawing is enabled. It receives players and route points through PrepareData
 * and renders at a given scale and pixel size on Draw.
 */
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using EvmeRa.Data.Model;
using System.Collections.Generic;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers.Routes_Base;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
    abstract class Layer_Base
    {
        protected Helpers.GetObject getMapInfo;
        protected Helpers.SetObject updateContainer;
        protected Helpers.GetObject canDraw;

        public abstract void Draw(float k, int scaledImgWidth, int scaledImgHeight);
        public abstract void PrepareData(List<Player> players, List<PlayerPointView> data);

        protected Layer_Base(Helpers.GetObject getMapInfo, Helpers.SetObject updateContainer, Helpers.GetObject canDraw)
        {
            this.getMapInfo = getMapInfo;
            this.updateContainer = updateContainer;
            this.canDraw = canDraw;
        }
    }
}
