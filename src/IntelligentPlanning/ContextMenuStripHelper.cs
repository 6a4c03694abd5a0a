/*
 * Builds the right-click menu of a code box: cut, copy, paste, select all and clear, each acting on
 * the given RichTextBox.
 */
using System;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public static class ContextMenuStripHelper
    {
        public static ContextMenuStrip GetContextMenuStrip(RichTextBox textBox)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("剪切", null, delegate { textBox.Cut(); });
            menu.Items.Add("复制", null, delegate { textBox.Copy(); });
            menu.Items.Add("粘贴", null, delegate { textBox.Paste(); });
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("全选", null, delegate { textBox.SelectAll(); });
            menu.Items.Add("清空", null, delegate { textBox.Clear(); });
            return menu;
        }
    }
}
