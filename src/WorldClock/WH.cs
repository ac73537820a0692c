using System;
using System.Drawing;

namespace WorldClock
{
    /// <summary>
    /// Screen helpers that a program sets up once at start, before any window is made.
    /// </summary>
    public static class WH
    {
        #region Declarations ..................................................................................

        /// <summary>The primary screen's DPI; 96 until Initialize has read it.</summary>
        private static float dpi = 96F;
        #endregion

        /// <summary>Reads the primary screen's DPI once.</summary>
        public static void Initialize()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpi = g.DpiX;
            }
        }

        /// <summary>Scales a value designed at 96 DPI to the screen's DPI.</summary>
        public static int DPI(int value)
        {
            return (int)Math.Round(value * dpi / 96F);
        }
    }
}
