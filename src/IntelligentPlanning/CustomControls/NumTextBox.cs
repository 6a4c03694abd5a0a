/*
 * Filters key presses so that only digits, backspace, the characters set through SkipChar and
 * their full-width forms reach the text. Unless IsIntNum is set, the decimal point and its
 * full-width form are also allowed. Each accepted full-width comma, semicolon or full stop is
 * swapped for the ASCII character before it is inserted. A box with no SkipChar characters also
 * refuses a leading point, a second point and a second zero after a lone zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
	public class NumTextBox : TextBox
	{
		private IContainer components;

		/// <summary>
		/// Defaults to false, so the decimal characters are allowed from the first key press
		/// onward.
		/// </summary>
		private bool isIntNum = false;

		private List<char> skipChars = new List<char>();

		private List<char> extraChars = new List<char>();

		public bool IsIntNum
		{
			get
			{
				return this.isIntNum;
			}
			set
			{
				this.isIntNum = value;
			}
		}

		public string SkipChar
		{
			get
			{
				return BetCalculator.ConcatItems<char>(this.skipChars);
			}
			// The setter rebuilds both lists from nothing; for example, ",;" gives skipChars [',',
			// ';'] and extraChars ['，', '；'], and '.' adds no extra because KeyPress supplies the
			// decimal forms.
			set
			{
				this.skipChars.Clear();
				this.extraChars.Clear();
				string text = value;
				for (int i = 0; i < text.Length; i++)
				{
					char item = text[i];
					this.skipChars.Add(item);
					switch (item)
					{
					case '.':
						continue;
					case ',':
					{
						this.extraChars.Add('，');
						continue;
					}
					case ';':
					{
						this.extraChars.Add('；');
						continue;
					}
					}
				}
			}
		}

		public NumTextBox()
		{
			this.InitializeComponent();
			this.KeyPress += new KeyPressEventHandler(this.NumTextBox_KeyPress);
		}

		private void NumTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The decimal characters are added on each key press if they are missing, so they come
			// back after the SkipChar setter clears extraChars.
			if (!this.isIntNum && !this.extraChars.Contains('.'))
			{
				this.extraChars.Add('.');
				this.extraChars.Add('。');
			}
			else if (this.isIntNum)
			{
				this.extraChars.Remove('.');
				this.extraChars.Remove('。');
			}
			char keyChar = e.KeyChar;
			// Backspace and digits always pass, and any other key must be in one of the lists or
			// it is swallowed.
			if (keyChar != '\b' && !char.IsDigit(keyChar))
			{
				if (!this.skipChars.Contains(keyChar) && !this.extraChars.Contains(keyChar))
				{
					e.Handled = true;
					return;
				}
			}
			TextBox textBox = sender as TextBox;
			char c = keyChar;
			switch (c)
			{
			case '，':
				c = ',';
				break;
			case '；':
				c = ';';
				break;
			case '。':
				c = '.';
				break;
			}
			// Setting KeyChar makes the box insert the ASCII form, so typing '。' inserts '.'.
			e.KeyChar = c;
			// These checks look at the whole Text rather than the caret position; for example,
			// "12.5" refuses any further '.', even at the start.
			if (!this.isIntNum && this.skipChars.Count == 0)
			{
				if (textBox.Text == "" && c == '.')
				{
					e.Handled = true;
				}
				if (textBox.Text.Contains(".") && c == '.')
				{
					e.Handled = true;
				}
				if (textBox.Text == "0" && c == '0')
				{
					e.Handled = true;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// This releases the container created by InitializeComponent, and only on an explicit
			// dispose.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
		}
	}
}
