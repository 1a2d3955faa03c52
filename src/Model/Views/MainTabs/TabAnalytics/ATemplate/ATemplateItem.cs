/*
 * Builds the preview of one analytics template: a one-row DataTable whose columns are the chosen
 * data items and whose cells show each item's example, plus a "left VS right" header image.
 * ATemplateItem's constructor picks one of two layouts depending on whether a Comparation
 * parameter is present. It fills columnHeaders and the grid's columns under the same keys, so a
 * view can look up each column's header by column name. ATemplateItemContent wraps either a text
 * or a frozen bitmap, together with the ImageHelper.DrawObject that lets it be composed into
 * larger images.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate
{
    public class ATemplateItem : OnPropertyChange
    {
        #region VM_Vars

        private ATemplateItemContent _tab_Header;
        /// <summary>
        /// Header image for the template's tab; it stays null unless both VS sides are given.
        /// </summary>
        public ATemplateItemContent tab_Header
        {
            get
            {
                return _tab_Header;
            }
            set
            {
                _tab_Header = value;
                OnPropertyChanged("tab_Header");
            }
        }

        private System.Data.DataView _example_datagrid;
        /// <summary>
        /// One-row view over the preview table; only the constructor assigns it.
        /// </summary>
        public System.Data.DataView example_datagrid
        {
            get
            {
                return _example_datagrid;
            }
            private set
            {
                _example_datagrid = value;
                OnPropertyChanged("example_datagrid");
            }
        }

        private Boolean _isTab;
        /// <summary>
        /// True only for a non-comparison template with both VS sides set; in that case tab_Header
        /// is built after the grid.
        /// </summary>
        public Boolean isTab
        {
            get
            {
                return _isTab;
            }
            set
            {
                _isTab = value;
                OnPropertyChanged("isTab");
            }
        }

        /// <summary>
        /// Maps each grid column name to its header content; the keys match the DataTable column
        /// names one for one.
        /// </summary>
        public Dictionary<string, ATemplateItemContent> columnHeaders;
        #endregion VM_Vars

        #region Constructor
        internal ATemplateItem(IEnumerable<Params.Base> paramItems, VSType.Base vs_left_Items, VSType.Base vs_right_Items, IEnumerable<SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data.Base> dataItems)
        {
            // Any Comparation among the parameters switches to the comparison layout.
            Boolean comparison_table = paramItems.FirstOrDefault(f => f is SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params.Comparation) != null;
            isTab = !comparison_table && vs_left_Items != null && vs_right_Items != null;

            this.columnHeaders = new Dictionary<string, ATemplateItemContent>();

            List<ATemplateItemContent> exampletable = new List<ATemplateItemContent>();
            System.Data.DataTable column_header = new System.Data.DataTable();

            if (comparison_table)
            {
                if (vs_left_Items != null && vs_right_Items != null)
                {
                    // Built before the columns because the three repeated columns below use
                    // tab_Header as their header; if either VS side is null, it is still null
                    // there.
                    tab_Header = new ATemplateItemContent(ImageHelper.DrawHorizontalImage(new ImageHelper.DrawObject[] { new ImageHelper.DrawObject(vs_left_Items.icon), new ImageHelper.DrawObject(" VS "), new ImageHelper.DrawObject(vs_right_Items.icon) }));
                }

                // A single cell that stacks the examples of every non-fixable item vertically; the
                // three repeated columns share it.
                ATemplateItemContent first = new ATemplateItemContent(ImageHelper.DrawVerticalImage(10, dataItems.Where(w => !w.fixable).Select(s => s.example.drawObject).ToArray()));
                // Fixable items keep their own column; Dictionary.Add and Columns.Add throw if two
                // items share an id.
                foreach (var item in dataItems.Where(w => w.fixable))
                {
                    this.columnHeaders.Add(item.id, new ATemplateItemContent(item.display_text));
                    column_header.Columns.Add(item.id, typeof(ATemplateItemContent));
                    exampletable.Add(item.example);
                }

                // Example: Map (fixable) with MapWinrate and HeroCombWinrate gives a Map column,
                // then three GUID-named columns that each show the stacked winrate examples, four
                // columns in all.
                for (Int32 s = 0; s < 3; s++)
                {
                    String nameproperty = FileDirectoryFunctions.GetGuid();
                    this.columnHeaders.Add(nameproperty, tab_Header);
                    column_header.Columns.Add(nameproperty, typeof(ATemplateItemContent));
                    exampletable.Add(first);
                }
            }
            else
            {
                // Without comparison, every data item, fixable or not, gets its own column in the
                // order given.
                foreach (var item in dataItems)
                {
                    this.columnHeaders.Add(item.id, new ATemplateItemContent(item.display_text));
                    column_header.Columns.Add(item.id, typeof(ATemplateItemContent));
                    exampletable.Add(item.example);
                }
            }
            // The example list is built in column order, so the single row lines up with the
            // columns cell by cell.
            column_header.Rows.Add(exampletable.ToArray());
            example_datagrid = column_header.DefaultView;

            if (isTab && vs_left_Items != null && vs_right_Items != null)
            {
                tab_Header = new ATemplateItemContent(ImageHelper.DrawHorizontalImage(new ImageHelper.DrawObject[] { new ImageHelper.DrawObject(vs_left_Items.icon), new ImageHelper.DrawObject(" VS "), new ImageHelper.DrawObject(vs_right_Items.icon) }));                    
            }
        }
        #endregion Constructor   
    }

    public class ATemplateItemContent
    {
        #region VM_Vars
        /// <summary>
        /// Передает текст объекта для таблицы
        /// </summary>
        public String text { get; set; }        
        /// <summary>
        /// Передает объект изображения
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource img { get; set; }
        /// <summary>
        /// Передает описание объекта
        /// </summary>
        public String tooltip { get; set; }        
        /// <summary>
        /// Отдает объект класса модуля по отрисовку
        /// </summary>
        internal ImageHelper.DrawObject drawObject;
        #endregion VM_Vars

        #region Constructor
        /// <summary>
        /// Text-only content; img and tooltip stay null.
        /// </summary>
        internal ATemplateItemContent(String text)
        {
            this.text = text;
            this.drawObject = new ImageHelper.DrawObject(text);
        }

        /// <summary>
        /// Freeze makes the WPF bitmap read-only so it can be used from threads other than the one
        /// that created it; a null image skips the freeze.
        /// </summary>
        internal ATemplateItemContent(System.Windows.Media.Imaging.BitmapSource img, String tooltip = "")
        {
            this.tooltip = tooltip;
            this.img = img;
            this.img?.Freeze();
            this.drawObject = new ImageHelper.DrawObject(img);
        }
        #endregion Constructor   
    }
}
