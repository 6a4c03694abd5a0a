/*
 * The error icon that the FN editors hand to their ErrorProvider. The original art is missing,
 * so a blank 16x16 icon stands in for it, made once and shared.
 */
using System.Drawing;

namespace IntelligentPlanning.Properties
{
    internal static partial class Resources
    {
        private static Icon errHint;

        internal static Icon Err_Hint
        {
            get
            {
                if (errHint == null) errHint = Icon.FromHandle(new Bitmap(16, 16).GetHicon());
                return errHint;
            }
        }
    }
}
