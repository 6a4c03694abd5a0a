/*
 * The program's resources. The lottery list and the lottery data (the groups and their plays) are
 * XML files embedded in the assembly (LotteryList.xml, LotteryData.xml beside this file). The images
 * are blank placeholders, one per name, made once and kept; ResourceManager_0 hands out a new
 * blank placeholder on each call, as a resource manager does, for the image strips
 * ControlImageStyler loads and disposes. Err_Hint, the error icon the FN editors hand to their
 * ErrorProvider, is a blank 16x16 icon made once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace IntelligentPlanning.Properties
{
    internal static partial class Resources
    {
        private static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();
        private static string lotteryData, lotteryList;
        private static Icon errHint;

        public static string LotteryData => lotteryData ?? (lotteryData = ReadText("LotteryData.xml"));
        public static string LotteryList => lotteryList ?? (lotteryList = ReadText("LotteryList.xml"));
        public static ResourceManager ResourceManager_0 { get; } = new PlaceholderResourceManager();
        internal static Icon Err_Hint => errHint ?? (errHint = Icon.FromHandle(new Bitmap(16, 16).GetHicon()));

        public static Image WindowUp => GetImage(nameof(WindowUp));
        public static Image WindowDown => GetImage(nameof(WindowDown));
        public static Image CurrentExpectCXG => GetImage(nameof(CurrentExpectCXG));
        public static Image Bitmap_12 => GetImage(nameof(Bitmap_12));
        public static Image UserCXG => GetImage(nameof(UserCXG));
        public static Image Finger1 => GetImage(nameof(Finger1));
        public static Image Refresh => GetImage(nameof(Refresh));
        public static Image CancelRound => GetImage(nameof(CancelRound));
        public static Image Setting => GetImage(nameof(Setting));
        public static Image Search => GetImage(nameof(Search));
        public static Image FavoriteHot => GetImage(nameof(FavoriteHot));
        public static Image FavoriteDefult => GetImage(nameof(FavoriteDefult));
        public static Image MathCount => GetImage(nameof(MathCount));
        public static Image PlanEdit => GetImage(nameof(PlanEdit));
        public static Image Add => GetImage(nameof(Add));
        public static Image EditHot => GetImage(nameof(EditHot));
        public static Image Remove => GetImage(nameof(Remove));
        public static Image ClearAll => GetImage(nameof(ClearAll));
        public static Image Copy => GetImage(nameof(Copy));
        public static Image Filter => GetImage(nameof(Filter));
        public static Image Reset => GetImage(nameof(Reset));
        public static Image OkRound => GetImage(nameof(OkRound));

        private static string ReadText(string fileName)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("IntelligentPlanning.Properties." + fileName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A transparent 64×16 placeholder for the named image, wide enough to hold the four
        /// state frames of an image strip.
        /// </summary>
        private static Bitmap GetImage(string name)
        {
            lock (images)
            {
                if (!images.ContainsKey(name))
                {
                    images[name] = new Bitmap(64, 16);
                }
                return images[name];
            }
        }

        private sealed class PlaceholderResourceManager : ResourceManager
        {
            public override object GetObject(string name) => GetObject(name, null);

            public override object GetObject(string name, CultureInfo culture) => new Bitmap(64, 16);
        }
    }
}
