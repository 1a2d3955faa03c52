/*
 * Defines the kinds that can stand on either side of a template's "VS" comparison, each carrying a
 * type, a caption and an icon. ATemplateItem draws the left and right icons into the tab header.
 */
using SyriZa.Model.Helpers;
using System;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType
{
    internal abstract class Base : ICheckBoxTemplate
    {
        public String display_text { get; }
        public System.Windows.Media.Imaging.BitmapSource icon { get; }
        public EVSType type { get; }
        /// <summary>
        /// The icon is stored as given; the subclasses convert a resource bitmap to a BitmapSource
        /// for it.
        /// </summary>
        protected Base(EVSType type, String display_text, System.Windows.Media.Imaging.BitmapSource icon)
        {
            this.type = type;
            this.display_text = display_text;
            this.icon = icon;
        }
    }

    /// <summary>
    /// Класс, описывающий тип "Героя"
    /// </summary>
    internal class Hero : Base
    {
        public Hero() : base(
            EVSType.Hero,
            Properties.Resources.Hero,
            ImageHelper.ConvertBitmapToBitmapSource(Properties.Resources.at_vs_hero)
        )
        { }
    }

    /// <summary>
    /// Класс, описывающий тип "Расы"
    /// </summary>
    internal class Race : Base
    {
        public Race() : base(
            EVSType.Race,
            Properties.Resources.Race,
            ImageHelper.ConvertBitmapToBitmapSource(Properties.Resources.at_vs_race)
        )
        { }
    }
}
