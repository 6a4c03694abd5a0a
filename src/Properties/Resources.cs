using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Properties
{
    internal static partial class Resources { //@Resources
        public static string LotteryData;
        public static string LotteryList;
        public static System.Resources.ResourceManager ResourceManager_0;
        public static System.Drawing.Image WindowUp;
        public static System.Drawing.Image WindowDown;
        public static System.Drawing.Image CurrentExpectCXG;
        public static System.Drawing.Image Bitmap_12;
        public static System.Drawing.Image UserCXG;
        public static System.Drawing.Image Finger1;
        public static System.Drawing.Image Refresh;
        public static System.Drawing.Image CancelRound;
        public static System.Drawing.Image Setting;
        public static System.Drawing.Image Search;
        public static System.Drawing.Image FavoriteHot;
        public static System.Drawing.Image FavoriteDefult;
        public static System.Drawing.Image MathCount;
        public static System.Drawing.Image PlanEdit;
        public static System.Drawing.Image Add;
        public static System.Drawing.Image EditHot;
        public static System.Drawing.Image Remove;
        public static System.Drawing.Image ClearAll;
        public static System.Drawing.Image Copy;
        public static System.Drawing.Image Filter;
        public static System.Drawing.Image Reset;
        public static System.Drawing.Image OkRound;
    }
}
