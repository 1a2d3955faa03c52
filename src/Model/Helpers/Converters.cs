/*
 * Turns model values into display text and WPF brushes: nullable dates and time spans into
 * fixed-format strings, race values into short codes, computer-player strength into resource
 * strings, and hex color codes into frozen brushes. The helpers are independent; their only shared
 * state is one BrushConverter used by the color method.
 */
using System;
using System.Windows.Media;

namespace SyriZa.Model.Helpers
{
    public static class Converters
    {
        static System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();

        public static string DateTimeToString(DateTime? value, bool DateOnly = false)
        {
            if (value == null)
                return string.Empty;

            if(DateOnly)
                return value.Value.ToString("yyyy-MM-dd");

            return value.Value.ToString("yyyy-MM-dd HH:mm:ss.ffff");
        }

        public static string TimeSpanToString(this TimeSpan value)
        {
            // Escaped colons are literal separators; hh is the hours component, so whole days are
            // dropped, and ff gives hundredths, e.g. 1h 2m 3.45s becomes 01:02:03:45.
            return value.ToString("hh\\:mm\\:ss\\:ff");
        }

        public static string GetRaceShortName(this EvmeRa.Model.Data.Race? race)
        {
            if (race != null)
            {
                switch (race)
                {
                    case EvmeRa.Model.Data.Race.Human:
                        return "HU"; 
                    case EvmeRa.Model.Data.Race.Nightelf:
                        return "NE";
                    case EvmeRa.Model.Data.Race.Orc:
                        return "ORC";
                    case EvmeRa.Model.Data.Race.Undead:
                        return "UD";
                    case EvmeRa.Model.Data.Race.Random:
                        return "RND";

                }
                // Reached for race values not listed above.
                return string.Empty;
            }

            return string.Empty;

        }

        public static SolidColorBrush GetColorBrush(this string ColorCode, bool isObs)
        {
            // Observers get dark gray and ColorCode is ignored; otherwise ColorCode is hex without
            // the leading #, e.g. "FF0000".
            var r= ((SolidColorBrush)(isObs ?new SolidColorBrush(Colors.DarkGray):bc.ConvertFromString("#" + ColorCode)));
            // A frozen brush is immutable and can be used from other threads.
            r.Freeze();
           return r;
        }

        public static string PC_strength(EvmeRa.Data.Model.Player.PCStrengthType PC_strength)
        {
            switch (PC_strength)
            {
                case EvmeRa.Data.Model.Player.PCStrengthType.Easy:
                    return SyriZa.Properties.Resources.d_Easy;
                case EvmeRa.Data.Model.Player.PCStrengthType.Normal:
                    return SyriZa.Properties.Resources.d_Normal;
                case EvmeRa.Data.Model.Player.PCStrengthType.Hard:
                    return SyriZa.Properties.Resources.d_Hard;
            }
            // Any other strength value yields an empty string.
            return string.Empty;
        }
    }
}
