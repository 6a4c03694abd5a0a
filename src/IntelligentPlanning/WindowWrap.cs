/*
 * Wraps a raw window handle in IWin32Window so that WinForms calls taking an owner window can use
 * a handle obtained elsewhere; Handle returns the stored value unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class WindowWrap : IWin32Window
    {
        public IntPtr Handle
        {
            get
            {
                return this.windowHandle;
            }
        }

        public WindowWrap(IntPtr handle)
        {
            this.windowHandle = handle;
        }

        private IntPtr windowHandle;
    }
}
