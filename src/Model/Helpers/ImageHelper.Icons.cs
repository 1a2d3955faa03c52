/*
 * Builds WPF BitmapSource images from System.Drawing bitmaps: item icons looked up by name in a
 * resource manager, race icons picked by enum, and map previews read first from a local database
 * cache and otherwise from map storage, which then fills the cache. Every path ends in
 * ConvertBitmapToBitmapSource, which copies the pixels through a GDI bitmap handle. Missing images
 * fall back to fixed resources: selectheroon, unlnownmap or UNK_30.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;
using System.IO;
using static SyriZa.Model.DB.DataBase_Local_Maps;
using SyriZa.Settings.Global;
using EvmeRa.Model.Data;

namespace SyriZa.Model.Helpers
{
    public static partial class ImageHelper
    {
        /// <summary>
        /// Releases the GDI handle that GetHbitmap creates; the managed Bitmap does not free it.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// The as cast yields null both when the name is not found and when the object is not a
        /// Bitmap.
        /// </summary>
        public static Bitmap GetIcon(string itemCode) => data0.Properties.Resources.ResourceManager.GetObject(itemCode) as Bitmap;

        /// <summary>
        /// A missing icon is logged; with returnNull false the selectheroon resource is used
        /// instead, so the caller still gets an image.
        /// </summary>
        public static BitmapSource GetIconImg(string itemCode, bool returnNull = false)
        {
            Bitmap bmpItem = ImageHelper.GetIcon(itemCode);
            if (bmpItem == null)
            {
                EvmeRa.Logging.Write(EvmeRa.Logging.LogType.Debug, "NO Image " + itemCode);
                if (returnNull)
                    return null;
                else
                    bmpItem = data0.Properties.Resources.selectheroon;
            }

            return ConvertBitmapToBitmapSource(bmpItem);
        }

        /// <summary>
        /// An empty byte array counts as missing in both checks, just like null.
        /// </summary>
        public static BitmapSource GetMapImg(string hash, uint crc)
        {
            var map = GlobalSettings.Instance.db_local_maps.GetPreview(hash, crc);

            byte[] bytes = null;
            if (map != null)
                bytes = map.map;
            
            if(bytes == null || bytes.Length == 0)
            {
                bytes = GlobalSettings.Instance.modules.provider.map_storage.GetMapPreview(hash, crc);
                // Only non-empty bytes are written back, so a failed fetch stores no empty
                // preview.
                if (bytes != null && bytes.Length > 0)
                    GlobalSettings.Instance.db_local_maps.SetPreview(new DBImagePreview() { hash = hash, crc = crc, map = bytes });
            }

            // Reached when neither the cache nor storage gave bytes.
            if(bytes == null || bytes.Length == 0)
            {
                return ConvertBitmapToBitmapSource(SyriZa.Properties.Resources.unlnownmap);
            }

            using (var ms = new MemoryStream(bytes))
            {
                // The decoded image is copied into a new Bitmap while the stream is still open,
                // since an image from FromStream needs its stream kept alive.
                return ImageHelper.ConvertBitmapToBitmapSource(new Bitmap(System.Drawing.Image.FromStream(ms)));
            }
        }

        /// <summary>
        /// Returns null for a null bitmap or when conversion throws, after passing the exception to
        /// ExceptionFunctions.Catch.
        /// </summary>
        public static BitmapSource ConvertBitmapToBitmapSource(this Bitmap bmp)
        {
            if (bmp == null)
                return null;
            BitmapSource bitmapSource = null;
            try
            {
                IntPtr ip = bmp.GetHbitmap();
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, new System.Windows.Int32Rect(0, 0, bmp.Width, bmp.Height), System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                // Freezing makes the image read-only, so it can be used from threads other than
                // the one that created it.
                bitmapSource.Freeze();
                // The BitmapSource holds its own copy of the pixels, so the handle can be freed
                // here.
                DeleteObject(ip);
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "ConvertBitmapToBitmapSource");
            }
            return bitmapSource;
        }

        public static BitmapSource GetRaceImg(Race race)
        {
            return ConvertBitmapToBitmapSource(GetRaceIcon(race));
        }

        /// <summary>
        /// Races not listed, including any added later to the enum, get UNK_30.
        /// </summary>
        private static Bitmap GetRaceIcon(Race race)
        {
            switch (race)
            {
                case Race.Human:
                    return SyriZa.Properties.Resources.HU_30;

                case Race.Nightelf:
                    return SyriZa.Properties.Resources.ELF_30;

                case Race.Orc:
                    return SyriZa.Properties.Resources.ORC_30;

                case Race.Undead:
                    return SyriZa.Properties.Resources.UD_30;

            }
            return SyriZa.Properties.Resources.UNK_30;
        }
    }
}
