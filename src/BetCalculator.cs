/*
 * Saves Windows Forms control state as string values under a key in HKEY_CURRENT_USER, restores it
 * later, and adds GB2312 file input and output, dialog wrappers, list and number helpers, and
 * Win32 imports. SaveControlStates and RestoreControlStates check each control's type and hand it
 * to a matching per-type pair of methods. These methods build value names from the control's Name
 * and go through WriteRegistryValue or the ReadRegistry converters. Combo box items and grid rows
 * go in a subkey named after the control; selections are handled separately by SaveSelectionState
 * and RestoreSelectionState, which should run after the items are restored. The progress dialog
 * lives in the shared AppState.ProgressForm and is driven by ShowProgress, then UpdateProgress,
 * then CloseProgress.
 */
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using IntelligentPlanning.ExDataGridView;
using Microsoft.Win32;
using SevenZip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal partial class BetCalculator
{
	[DllImport("user32.dll")]
	public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref int processId);

	[DllImport("user32.dll", CharSet = CharSet.Unicode)]
	public static extern int SetForegroundWindow(IntPtr hWnd);

	[DllImport("user32.dll", SetLastError = true)]
	public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

	[DllImport("user32.dll ")]
	public static extern int SendMessageA(IntPtr hWnd, uint msg, int wParam, StringBuilder lParam);

	[DllImport("user32.dll ")]
	public static extern int SendMessageA(IntPtr hWnd, uint msg, int wParam, string lParam);

	[DllImport("user32.dll ")]
	public static extern int SendMessageA(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	[DllImport("user32")]
	public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref int lParam);

	[DllImport("user32")]
	public static extern int RegisterWindowMessage(string message);

	/// <summary>
	/// Converts an LRESULT, obtained by sending a message registered with RegisterWindowMessage,
	/// into a COM object of the interface riid.
	/// </summary>
	[DllImport("OLEACC.dll")]
	public static extern int ObjectFromLresult(int lResult, ref Guid riid, int wParam, [In][Out][MarshalAs(UnmanagedType.Interface)] ref object result);

	[DllImport("user32.dll")]
	public static extern IntPtr WindowFromPoint(Point point);

	[DllImport("user32.dll")]
	public static extern bool GetCursorPos(ref Point point);

	[DllImport("user32.dll")]
	public static extern IntPtr GetWindowDC(IntPtr hWnd);

	/// <summary>
	/// A Win32 RECT is left, top, right, bottom, so after this call the Rectangle's Width and
	/// Height fields hold the right and bottom coordinates rather than sizes.
	/// </summary>
	[DllImport("user32.dll")]
	public static extern bool GetWindowRect(IntPtr hWnd, ref Rectangle rect);

	[DllImport("user32.dll")]
	public static extern bool OffsetRect(ref Rectangle rect, int dx, int dy);

	[DllImport("gdi32.dll")]
	public static extern bool PatBlt(IntPtr hdc, int x, int y, int width, int height, int rop);

	[DllImport("user32.dll")]
	private static extern IntPtr FindWindow(string className, string windowName);

	/// <summary>
	/// The delegate passed as callback must stay referenced until the call returns, or the garbage
	/// collector may collect it while native code still calls it.
	/// </summary>
	[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
	private static extern bool EnumChildWindows(IntPtr hWndParent, BetCalculator.ChildWindowCallback callback, int lParam);

	[DllImport("user32.dll")]
	public static extern IntPtr GetParent(IntPtr hWnd);

	public static void SaveControlStates(List<Control> pControlList, string keyPath)
	{
		// A single try wraps the whole loop, so one control that throws stops the saving of every
		// control after it, and the error is swallowed.
		try
		{
			bool isNull = pControlList == null;
			if (!isNull)
			{
				// An empty list writes nothing; a null list is filtered just above.
				bool isEmpty = pControlList != null && pControlList.Count == 0;
				if (!isEmpty)
				{
					foreach (Control control in pControlList)
					{
						// Exactly one saver runs for each control: the first matching type wins,
						// and controls of any other type are ignored.
						bool isForm = control is Form;
						if (isForm)
						{
							BetCalculator.SaveFormBounds((Form)control, keyPath);
						}
						else
						{
							bool isNumericUpDown = control is NumericUpDown;
							if (isNumericUpDown)
							{
								BetCalculator.SaveNumericUpDown((NumericUpDown)control, keyPath);
							}
							else
							{
								bool isComboBox = control is ComboBox;
								if (isComboBox)
								{
									BetCalculator.SaveComboBoxItems((ComboBox)control, keyPath);
								}
								else
								{
									bool isCheckBox = control is CheckBox;
									if (isCheckBox)
									{
										BetCalculator.SaveCheckBox((CheckBox)control, keyPath);
									}
									else
									{
										bool isTabControl = control is TabControl;
										if (isTabControl)
										{
											BetCalculator.SaveTabIndex((TabControl)control, keyPath);
										}
										else
										{
											bool isRadioButton = control is RadioButton;
											if (isRadioButton)
											{
												BetCalculator.SaveRadioButton((RadioButton)control, keyPath);
											}
											else
											{
												bool isDateTimePicker = control is DateTimePicker;
												if (isDateTimePicker)
												{
													BetCalculator.SaveDateTimePicker((DateTimePicker)control, keyPath);
												}
												else
												{
													bool isTextBox = control is TextBox;
													if (isTextBox)
													{
														BetCalculator.SaveTextBox((TextBox)control, keyPath);
													}
													else
													{
														bool isBetCodeLine = control is BetCodeLine;
														if (isBetCodeLine)
														{
															BetCalculator.SaveBetCodeLine((BetCodeLine)control, keyPath);
														}
														else
														{
															bool isRichTextBox = control is RichTextBox;
															if (isRichTextBox)
															{
																BetCalculator.SaveRichTextBox((RichTextBox)control, keyPath);
															}
															else
															{
																// The derived grid types are cast to DataGridView,
																// so they must inherit from it for the cast to
																// succeed.
																bool isGrid = control is DataGridView || control is DragRowGrid || control is TreeGridView;
																if (isGrid)
																{
																	BetCalculator.SaveGridRows((DataGridView)control, keyPath);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		catch
		{
		}
	}


	public static void RestoreControlStates(List<Control> pControlList, string keyPath)
	{
		// Nothing is restored when the key has never been written, so controls keep their designer
		// values on first run. pControlList must not be null here, unlike in SaveControlStates.
		bool skip = !BetCalculator.RegistryKeyExists(keyPath) || pControlList.Count == 0;
		if (!skip)
		{
			foreach (Control control in pControlList)
			{
				// Each control has its own try, so a bad stored value, such as a number outside a
				// NumericUpDown's range, skips only that control.
				try
				{
					bool isForm = control is Form;
					if (isForm)
					{
						BetCalculator.RestoreFormBounds((Form)control, keyPath);
					}
					else
					{
						bool isNumericUpDown = control is NumericUpDown;
						if (isNumericUpDown)
						{
							BetCalculator.RestoreNumericUpDown((NumericUpDown)control, keyPath);
						}
						else
						{
							bool isComboBox = control is ComboBox;
							if (isComboBox)
							{
								BetCalculator.RestoreComboBoxItems((ComboBox)control, keyPath);
							}
							else
							{
								bool isCheckBox = control is CheckBox;
								if (isCheckBox)
								{
									BetCalculator.RestoreCheckBox((CheckBox)control, keyPath);
								}
								else
								{
									bool isTabControl = control is TabControl;
									if (isTabControl)
									{
										BetCalculator.RestoreTabIndex((TabControl)control, keyPath);
									}
									else
									{
										bool isRadioButton = control is RadioButton;
										if (isRadioButton)
										{
											BetCalculator.RestoreRadioButton((RadioButton)control, keyPath);
										}
										else
										{
											bool isDateTimePicker = control is DateTimePicker;
											if (isDateTimePicker)
											{
												BetCalculator.RestoreDateTimePicker((DateTimePicker)control, keyPath);
											}
											else
											{
												bool isTextBox = control is TextBox;
												if (isTextBox)
												{
													BetCalculator.RestoreTextBox((TextBox)control, keyPath);
												}
												else
												{
													bool isBetCodeLine = control is BetCodeLine;
													if (isBetCodeLine)
													{
														BetCalculator.RestoreBetCodeLine((BetCodeLine)control, keyPath);
													}
													else
													{
														bool isRichTextBox = control is RichTextBox;
														if (isRichTextBox)
														{
															BetCalculator.RestoreRichTextBox((RichTextBox)control, keyPath);
														}
														else
														{
															bool isGrid = control is DataGridView || control is DragRowGrid || control is TreeGridView;
															if (isGrid)
															{
																BetCalculator.RestoreGridRows((DataGridView)control, keyPath);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
		}
	}

	/// <summary>
	/// Stores only selections: the chosen combo box entry and the selected grid row with its scroll
	/// position. Item lists and row contents are stored by SaveControlStates.
	/// </summary>
	public static void SaveSelectionState(List<Control> pControlList, string keyPath)
	{
		bool isNull = pControlList == null;
		if (!isNull)
		{
			foreach (Control control in pControlList)
			{
				bool isComboBox = control is ComboBox;
				if (isComboBox)
				{
					BetCalculator.SaveComboBoxSelection((ComboBox)control, keyPath);
				}
				else
				{
					bool isGrid = control is DataGridView || control is DragRowGrid || control is TreeGridView;
					if (isGrid)
					{
						BetCalculator.SaveGridSelection((DataGridView)control, keyPath);
					}
				}
			}
		}
	}

	/// <summary>
	/// Has no try, so a failing combo box restore throws to the caller. Run it after
	/// RestoreControlStates, because setting SelectedIndex needs the items to exist already.
	/// </summary>
	public static void RestoreSelectionState(List<Control> pControlList, string keyPath)
	{
		foreach (Control control in pControlList)
		{
			bool isComboBox = control is ComboBox;
			if (isComboBox)
			{
				BetCalculator.RestoreComboBoxSelection((ComboBox)control, keyPath);
			}
			else
			{
				bool isGrid = control is DataGridView || control is DragRowGrid || control is TreeGridView;
				if (isGrid)
				{
					BetCalculator.RestoreGridSelection((DataGridView)control, keyPath);
				}
			}
		}
	}

	public static bool RegistryKeyExists(string keyPath)
	{
		RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
		bool result = registryKey != null;
		return result;
	}

	/// <summary>
	/// Throws FormatException when the stored text is not an integer; callers in this class rely on
	/// the try blocks of RestoreControlStates.
	/// </summary>
	public static int ReadRegistryInt(string keyPath, string valueName, string defaultValue)
	{
		string text = BetCalculator.ReadRegistryString(keyPath, valueName, defaultValue);
		return Convert.ToInt32(text);
	}

	public static decimal ReadRegistryDecimal(string keyPath, string valueName, string defaultValue)
	{
		string text = BetCalculator.ReadRegistryString(keyPath, valueName, defaultValue);
		return Convert.ToDecimal(text);
	}

	public static bool ReadRegistryBool(string keyPath, string valueName, string defaultValue)
	{
		bool result = false;
		string text = BetCalculator.ReadRegistryString(keyPath, valueName, defaultValue);
		// Matches "true" in any letter case; every other text, including a missing value, gives
		// false.
		bool isTrue = text?.ToLower() == "true";
		if (isTrue)
		{
			result = true;
		}
		return result;
	}

	public static DateTime ReadRegistryDateTime(string keyPath, string valueName, string defaultValue)
	{
		string text = BetCalculator.ReadRegistryString(keyPath, valueName, defaultValue);
		return Convert.ToDateTime(text);
	}

	/// <summary>
	/// Returns defaultValue when the key or the value is missing, or when opening or reading fails.
	/// A stored value is returned through its ToString form.
	/// </summary>
	public static string ReadRegistryString(string keyPath, string valueName, string defaultValue)
	{
		string result = defaultValue;
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath, true);
			bool exists = registryKey != null;
			if (exists)
			{
				// GetValue returns null for a missing value name, and the ?? falls back to
				// defaultValue.
				result = registryKey?.GetValue(valueName)?.ToString() ?? defaultValue;
			}
			registryKey.Close();
		}
		catch
		{
		}
		return result;
	}

	public static void ClearRegistryKey(string keyPath)
	{
		RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(keyPath);
		try
		{
			foreach (string name in registryKey.GetValueNames()) registryKey.DeleteValue(name);
			registryKey.Close();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Appends to the caller's list rather than replacing it, in the numeric order of the value
	/// names (0, 1, …, 10), which is the order the items were saved in; GetValueNames keeps no
	/// order under Mono. CreateSubKey makes the key if it is absent, which gives an empty result.
	/// If a value fails, the values read before it stay in the list.
	/// </summary>
	public static void ReadRegistryValues(string keyPath, ref List<string> values)
	{
		RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(keyPath);
		try
		{
			string[] valueNames = registryKey.GetValueNames();
			Array.Sort(valueNames, (x, y) => x.Length != y.Length ? x.Length - y.Length : string.CompareOrdinal(x, y));
			foreach (string text in valueNames)
			{
				values.Add(registryKey.GetValue(text).ToString());
			}
			registryKey.Close();
		}
		catch
		{
		}
	}

	/// <summary>
	/// CreateSubKey opens the key or creates it with any missing parents, so callers need not
	/// create keys first; all failures are swallowed.
	/// </summary>
	public static void WriteRegistryValue(string keyPath, string valueName, string value)
	{
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(keyPath);
			registryKey.SetValue(valueName, value);
			registryKey.Close();
		}
		catch
		{
		}
	}

	public static void WriteRegistryValueKind(string keyPath, string valueName, string value, RegistryValueKind valueKind)
	{
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(keyPath);
			registryKey.SetValue(valueName, value, valueKind);
			registryKey.Close();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Saves size and window state as well as position, but RestoreFormBounds reads back only Top
	/// and Left.
	/// </summary>
	private static void SaveFormBounds(Form form, string keyPath)
	{
		BetCalculator.WriteRegistryValue(keyPath, "FormTop", Convert.ToString(form.Top));
		BetCalculator.WriteRegistryValue(keyPath, "FormLeft", Convert.ToString(form.Left));
		BetCalculator.WriteRegistryValue(keyPath, "FormWidth", Convert.ToString(form.Width));
		BetCalculator.WriteRegistryValue(keyPath, "FormHeight", Convert.ToString(form.Height));
		BetCalculator.WriteRegistryValue(keyPath, "FormWindowState", Convert.ToString(form.WindowState));
	}

	private static void RestoreFormBounds(Form form, string keyPath)
	{
		// -1024 marks a coordinate that was never saved.
		int top = BetCalculator.ReadRegistryInt(keyPath, "FormTop", Convert.ToString(-1024));
		int left = BetCalculator.ReadRegistryInt(keyPath, "FormLeft", Convert.ToString(-1024));
		// Position is applied only when both coordinates are positive and the form's horizontal
		// middle falls left of the primary screen's right edge. With a 1920-wide screen and an
		// 800-wide form, left 1500 gives 1500 + 400 = 1900 < 1920 and is restored; left 1600 gives
		// 2000 and is skipped.
		bool isPositive = top > 0 && left > 0;
		if (isPositive)
		{
			bool isOnScreen = left + form.Width / 2 < Screen.PrimaryScreen.Bounds.Width;
			if (isOnScreen)
			{
				bool hasTop = top != -1024;
				if (hasTop)
				{
					form.Top = top;
				}
				bool hasLeft = left != -1024;
				if (hasLeft)
				{
					form.Left = left;
				}
			}
		}
	}

	private static void SaveNumericUpDown(NumericUpDown numericUpDown, string keyPath)
	{
		BetCalculator.WriteRegistryValue(keyPath, numericUpDown.Name + "Value", Convert.ToString(numericUpDown.Value));
	}

	private static void RestoreNumericUpDown(NumericUpDown numericUpDown, string keyPath)
	{
		// Picks the integer or the decimal parser from DecimalPlaces, so a value saved as "5" or
		// "5.25" is parsed to match the control.
		bool isInteger = numericUpDown.DecimalPlaces == 0;
		if (isInteger)
		{
			numericUpDown.Value = (decimal)BetCalculator.ReadRegistryInt(keyPath, numericUpDown.Name + "Value", "0");
		}
		else
		{
			numericUpDown.Value = BetCalculator.ReadRegistryDecimal(keyPath, numericUpDown.Name + "Value", "0.0");
		}
	}

	private static void SaveCheckBox(CheckBox checkBox, string keyPath)
	{
		BetCalculator.WriteRegistryValue(keyPath, checkBox.Name + "Checked", checkBox.Checked.ToString());
	}

	private static void SaveTabIndex(TabControl tabControl, string keyPath)
	{
		BetCalculator.WriteRegistryValue(keyPath, tabControl.Name + "Index", Convert.ToString(tabControl.SelectedIndex));
	}

	private static void RestoreCheckBox(CheckBox checkBox, string keyPath)
	{
		// A missing value leaves the box unchecked.
		checkBox.Checked = BetCalculator.ReadRegistryBool(keyPath, checkBox.Name + "Checked", "False");
	}

	private static void RestoreTabIndex(TabControl tabControl, string keyPath)
	{
		// A stored index outside the tab count throws, and RestoreControlStates catches it.
		tabControl.SelectedIndex = BetCalculator.ReadRegistryInt(keyPath, tabControl.Name + "Index", "0");
	}

	/// <summary>
	/// Writes each item as a value named by its position ("0", "1", ...) in the subkey
	/// keyPath\Name. The cast requires every item to be a string, or saving stops.
	/// </summary>
	private static void SaveComboBoxItems(ComboBox comboBox, string keyPath)
	{
		string itemsKeyPath = keyPath + "\\" + comboBox.Name;
		BetCalculator.ClearRegistryKey(itemsKeyPath);
		int index = 0;
		foreach (object obj in comboBox.Items)
		{
			string item = (string)obj;
			string itemKeyPath = itemsKeyPath;
			int current = index;
			index = current + 1;
			BetCalculator.WriteRegistryValue(itemKeyPath, current.ToString(), item);
		}
	}

	private static void RestoreComboBoxItems(ComboBox comboBox, string keyPath)
	{
		List<string> list = new List<string>();
		string itemsKeyPath = keyPath + "\\" + comboBox.Name;
		BetCalculator.ReadRegistryValues(itemsKeyPath, ref list);
		// Replaces the items completely and selects the first restored item, if any.
		// RestoreComboBoxSelection may change this selection later.
		comboBox.Items.Clear();
		foreach (string value in list)
		{
			comboBox.Items.Add(value);
		}
		bool hasItems = list.Count > 0;
		if (hasItems)
		{
			comboBox.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// An editable (DropDown) combo keeps its free text under Name+"Value"; other styles keep
	/// SelectedIndex under Name+"Index".
	/// </summary>
	private static void SaveComboBoxSelection(ComboBox comboBox, string keyPath)
	{
		bool isDropDown = comboBox.DropDownStyle == ComboBoxStyle.DropDown;
		if (isDropDown)
		{
			BetCalculator.WriteRegistryValue(keyPath, comboBox.Name + "Value", comboBox.Text);
		}
		else
		{
			BetCalculator.WriteRegistryValue(keyPath, comboBox.Name + "Index", Convert.ToString(comboBox.SelectedIndex));
		}
	}

	private static void RestoreComboBoxSelection(ComboBox comboBox, string keyPath)
	{
		bool isDropDown = comboBox.DropDownStyle == ComboBoxStyle.DropDown;
		if (isDropDown)
		{
			comboBox.Text = BetCalculator.ReadRegistryString(keyPath, comboBox.Name + "Value", "");
			// An editable combo with no saved text falls back to the text of its first item.
			bool useFirstItem = comboBox.Text == "" && comboBox.Items.Count > 0;
			if (useFirstItem)
			{
				comboBox.Text = comboBox.Items[0].ToString();
			}
		}
		else
		{
			// When nothing was saved, the default index is taken from the combo's Tag, which must
			// then hold an integer string; without a Tag it is 0.
			string defaultIndex = (comboBox.Tag == null) ? "0" : comboBox.Tag.ToString();
			comboBox.SelectedIndex = BetCalculator.ReadRegistryInt(keyPath, comboBox.Name + "Index", defaultIndex);
		}
	}

	/// <summary>
	/// Both reads default to 0. An empty grid or an index past the last row throws, and the empty
	/// catch skips the rest.
	/// </summary>
	private static void RestoreGridSelection(DataGridView dataGridView, string keyPath)
	{
		try
		{
			dataGridView.Rows[BetCalculator.ReadRegistryInt(keyPath, dataGridView.Name + "Value", "0")].Selected = true;
			dataGridView.FirstDisplayedScrollingRowIndex = BetCalculator.ReadRegistryInt(keyPath, dataGridView.Name + "FirstDisplayedScrollingRowIndex", "0");
		}
		catch
		{
		}
	}

	private static void SaveGridSelection(DataGridView dataGridView, string keyPath)
	{
		// Nothing is written when no row is selected, so the previously stored selection remains.
		bool isEmpty = dataGridView.Rows.Count == 0 || dataGridView.SelectedRows.Count == 0;
		if (!isEmpty)
		{
			BetCalculator.WriteRegistryValue(keyPath, dataGridView.Name + "Value", dataGridView.SelectedRows[0].Index.ToString());
			BetCalculator.WriteRegistryValue(keyPath, dataGridView.Name + "FirstDisplayedScrollingRowIndex", dataGridView.FirstDisplayedScrollingRowIndex.ToString());
		}
	}

	private static void SaveRadioButton(RadioButton radioButton, string keyPath)
	{
		BetCalculator.WriteRegistryValue(keyPath, radioButton.Name + "Checked", radioButton.Checked.ToString());
	}

	private static void RestoreRadioButton(RadioButton radioButton, string keyPath)
	{
		// The default is "True", so a radio button with no saved value becomes checked. Among
		// several in one group, the last one restored decides which stays checked.
		radioButton.Checked = BetCalculator.ReadRegistryBool(keyPath, radioButton.Name + "Checked", "True");
	}

	private static void SaveDateTimePicker(DateTimePicker dateTimePicker, string keyPath)
	{
		// Stored in the current culture's format and parsed back with Convert.ToDateTime, so the
		// same culture is needed to read it back.
		BetCalculator.WriteRegistryValue(keyPath, dateTimePicker.Name + "Value", dateTimePicker.Value.ToString());
	}

	private static void RestoreDateTimePicker(DateTimePicker dateTimePicker, string keyPath)
	{
		dateTimePicker.Value = BetCalculator.ReadRegistryDateTime(keyPath, dateTimePicker.Name + "Value", "1900-1-1 00:00:00");
	}

	/// <summary>
	/// Stores every cell as text in the subkey keyPath\GridName, replacing earlier rows. A value
	/// name joins grid name, row and column: grid "dgv", row 2, column 1 gives "dgvRows2Cols1". A
	/// null cell is stored as "", and the value "Rows" holds the row count.
	/// </summary>
	public static void SaveGridRows(DataGridView dataGridView, string keyPath)
	{
		try
		{
			keyPath = keyPath + "\\" + dataGridView.Name;
			try
			{
				// Removes old cells first, so rows left over from a longer earlier save do not
				// come back; DeleteSubKey throws when the key is missing, and that is ignored.
				Registry.CurrentUser.DeleteSubKey(keyPath);
			}
			catch
			{
			}
			int count = dataGridView.Columns.Count;
			string text = dataGridView.Name;
			int rowIndex = 0;
			// Rows includes the blank new-row line when AllowUserToAddRows is on, so that row is
			// saved too, with empty cells.
			foreach (object obj in dataGridView.Rows)
			{
				DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
				for (int i = 0; i < count; i++)
				{
					bool hasValue = dataGridViewRow.Cells[i].Value != null;
					if (hasValue)
					{
						BetCalculator.WriteRegistryValue(keyPath, text + "Rows" + rowIndex.ToString() + "Cols" + i.ToString(), dataGridViewRow.Cells[i].Value.ToString());
					}
					else
					{
						BetCalculator.WriteRegistryValue(keyPath, text + "Rows" + rowIndex.ToString() + "Cols" + i.ToString(), "");
					}
				}
				rowIndex++;
			}
			BetCalculator.WriteRegistryValue(keyPath, "Rows", rowIndex.ToString());
		}
		catch
		{
		}
	}

	/// <summary>
	/// Clears the grid before anything else, so a missing subkey leaves the grid empty. Every cell
	/// comes back as a string, with the column count taken from the grid as it is now.
	/// </summary>
	public static void RestoreGridRows(DataGridView dataGridView, string keyPath)
	{
		try
		{
			dataGridView.Rows.Clear();
			keyPath = keyPath + "\\" + dataGridView.Name;
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
			bool isMissing = registryKey == null;
			if (!isMissing)
			{
				string name = dataGridView.Name;
				int count = dataGridView.Columns.Count;
				int rowCount = BetCalculator.ReadRegistryInt(keyPath, "Rows", "0");
				for (int i = 0; i < rowCount; i++)
				{
					object[] array = new object[count];
					for (int j = 0; j < count; j++)
					{
						string valueName = string.Concat(new string[]
						{
							name,
							"Rows",
							i.ToString(),
							"Cols",
							j.ToString()
						});
						// A missing value throws here; rows added before that point stay in the
						// grid.
						array[j] = registryKey.GetValue(valueName).ToString();
					}
					dataGridView.Rows.Add(array);
				}
			}
		}
		catch
		{
		}
	}

	private static void SaveTextBox(TextBox textBox, string keyPath)
	{
		try
		{
			BetCalculator.WriteRegistryValue(keyPath, textBox.Name + "Value", textBox.Text);
		}
		catch
		{
		}
	}

	private static void RestoreTextBox(TextBox textBox, string keyPath)
	{
		try
		{
			textBox.Text = BetCalculator.ReadRegistryString(keyPath, textBox.Name + "Value", "");
		}
		catch
		{
		}
	}

	private static void SaveBetCodeLine(BetCodeLine betCodeLine, string keyPath)
	{
		try
		{
			BetCalculator.WriteRegistryValue(keyPath, betCodeLine.Name + "Value", betCodeLine.CodeString);
		}
		catch
		{
		}
	}

	private static void RestoreBetCodeLine(BetCodeLine betCodeLine, string keyPath)
	{
		try
		{
			betCodeLine.CodeString = BetCalculator.ReadRegistryString(keyPath, betCodeLine.Name + "Value", "");
		}
		catch
		{
		}
	}

	private static void SaveRichTextBox(RichTextBox richTextBox, string keyPath)
	{
		try
		{
			BetCalculator.WriteRegistryValue(keyPath, richTextBox.Name + "Value", richTextBox.Text);
		}
		catch
		{
		}
	}

	private static void RestoreRichTextBox(RichTextBox richTextBox, string keyPath)
	{
		try
		{
			richTextBox.Text = BetCalculator.ReadRegistryString(keyPath, richTextBox.Name + "Value", "");
		}
		catch
		{
		}
	}

	/// <summary>
	/// Reads the whole file as GB2312 text. Without such a file, the FileStream constructor throws
	/// to the caller.
	/// </summary>
	public static string ReadFileText(string path)
	{
		string result = "";
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		StreamReader streamReader = new StreamReader(fileStream, Encoding.GetEncoding("GB2312"));
		streamReader.BaseStream.Seek(0L, SeekOrigin.Begin);
		result = streamReader.ReadToEnd();
		streamReader.Close();
		fileStream.Close();
		streamReader.Dispose();
		fileStream.Close();
		return result;
	}

	public static List<string> ReadFileLines(string path)
	{
		List<string> list = new List<string>();
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		StreamReader streamReader = new StreamReader(fileStream, Encoding.GetEncoding("GB2312"));
		streamReader.BaseStream.Seek(0L, SeekOrigin.Begin);
		string text;
		for (;;)
		{
			text = streamReader.ReadLine();
			if (text == null)
			{
				break;
			}
			list.Add(text);
		}
		streamReader.Close();
		fileStream.Close();
		streamReader.Dispose();
		fileStream.Close();
		return list;
	}

	/// <summary>
	/// Reads the file as GB2312, passes the text to LzmaAlone.Decoder, and splits the result on
	/// CRLF. If decoding fails, it returns an empty list and still closes the streams.
	/// </summary>
	public static List<string> ReadFileAndUnZip(string path)
	{
		List<string> list = new List<string>();
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		StreamReader streamReader = new StreamReader(fileStream, Encoding.GetEncoding("GB2312"));
		streamReader.BaseStream.Seek(0L, SeekOrigin.Begin);
		string text = streamReader.ReadToEnd();
		try
		{
			string decoded = LzmaAlone.Decoder(text);
			string[] array = decoded.Split(new string[]
			{
				"\r\n"
			}, StringSplitOptions.None);
			list = array.ToList<string>();
		}
		catch
		{
		}
		streamReader.Close();
		fileStream.Close();
		streamReader.Dispose();
		fileStream.Close();
		return list;
	}

	public static Dictionary<string, string> ReadLocalConfig(string path)
	{
		List<string> pList = BetCalculator.ReadFileAndUnZip(path);
		return BetCalculator.ParseConfigLines(pList, '=');
	}

	/// <summary>
	/// Splits only at the first separator, so "a=b=c" gives key "a" and value "b=c". Lines without
	/// a separator are skipped, and a repeated key keeps the value of its last line.
	/// </summary>
	public static Dictionary<string, string> ParseConfigLines(List<string> pList, char separator = '=')
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		foreach (string text in pList)
		{
			string[] array = text.Split(new char[]
			{
				separator
			});
			bool hasValue = array.Length >= 2;
			if (hasValue)
			{
				string key = array[0];
				string value = dictionary[key] = text.Substring(text.IndexOf(separator) + 1);
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Same rule as ParseConfigLines for one line: the dictionary has one entry, or none when the
	/// separator is absent.
	/// </summary>
	public static Dictionary<string, string> ParseConfigLine(string line, char separator = '=')
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		string[] array = line.Split(new char[]
		{
			separator
		});
		bool hasValue = array.Length >= 2;
		if (hasValue)
		{
			string key = array[0];
			string value = dictionary[key] = line.Substring(line.IndexOf(separator) + 1);
		}
		return dictionary;
	}

	/// <summary>
	/// FileMode.Create truncates an existing file, and each entry ends with the platform newline.
	/// </summary>
	public static void WriteFileLines(string path, List<string> pList)
	{
		// Shared, as the reader is: a draw runner's thread aborted by Stop while it writes keeps its
		// handle until collected, and would lock the next runner out of the file.
		FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
		StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("GB2312"));
		streamWriter.Flush();
		streamWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
		foreach (string value in pList)
		{
			streamWriter.WriteLine(value);
		}
		streamWriter.Close();
		fileStream.Close();
		streamWriter.Dispose();
		fileStream.Dispose();
	}

	/// <summary>
	/// Writes one key=value line per entry in dictionary order; always uses "=", which matches
	/// ParseConfigLines' default separator.
	/// </summary>
	public static void WriteConfigFile(string path, Dictionary<string, string> pDic)
	{
		FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
		StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("GB2312"));
		streamWriter.Flush();
		streamWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
		foreach (string text in pDic.Keys)
		{
			streamWriter.WriteLine(text + "=" + pDic[text]);
		}
		streamWriter.Close();
		fileStream.Close();
		streamWriter.Dispose();
		fileStream.Dispose();
	}

	public static void WriteFileText(string path, string content)
	{
		FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
		StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("GB2312"));
		streamWriter.Flush();
		streamWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
		streamWriter.Write(content);
		streamWriter.Close();
		fileStream.Close();
		streamWriter.Dispose();
		fileStream.Dispose();
	}

	/// <summary>
	/// Opens the progress window only when count reaches threshold; for example, count 50 with
	/// threshold 100 shows nothing. While the window is open, the owner is disabled, and it stays
	/// disabled until CloseProgress re-enables it.
	/// </summary>
	public static void ShowProgress(Form owner, string hint, float count, int threshold)
	{
		try
		{
			bool needProgress = count >= (float)threshold;
			if (needProgress)
			{
				AppState.ProgressForm = new FrmProgress();
				AppState.ProgressForm.Show(new WindowWrap(owner.Handle));
				AppState.ProgressForm.HandCount = count;
				AppState.ProgressForm.ParentWindow = owner;
				AppState.ProgressForm.ParentWindow.Enabled = false;
				AppState.ProgressForm.NeedShowBar = true;
				AppState.ProgressForm.SetHint(hint);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Returns the same value it puts in result. It is false when no progress window is showing or
	/// when SetValue throws, and otherwise whatever SetValue reports.
	/// </summary>
	public static bool UpdateProgress(ref bool result)
	{
		bool value = false;
		try
		{
			bool isShowing = AppState.ProgressForm != null && AppState.ProgressForm.NeedShowBar;
			if (isShowing)
			{
				value = AppState.ProgressForm.SetValue();
			}
		}
		catch
		{
		}
		result = value;
		return value;
	}

	public static void CloseProgress()
	{
		try
		{
			bool isOpen = AppState.ProgressForm != null;
			if (isOpen)
			{
				try
				{
					// The owner is re-enabled before the progress window closes; failures here
					// still let the close run.
					AppState.ProgressForm.ParentWindow.Enabled = true;
				}
				catch
				{
				}
				AppState.ProgressForm.Close();
				AppState.ProgressForm = null;
			}
		}
		catch
		{
		}
	}

	public static void ShowMessage(string message, MessageBoxIcon icon = MessageBoxIcon.Asterisk, string caption = "")
	{
		bool noCaption = caption == "";
		if (noCaption)
		{
			caption = AppState.AppCnName;
		}
		MessageBox.Show(message, caption, MessageBoxButtons.OK, icon);
	}

	/// <summary>
	/// The icon argument is not passed to the dialog; an empty caption is replaced by the
	/// application name.
	/// </summary>
	public static void ShowMessageBox(string message, bool option = true, MessageBoxIcon icon = MessageBoxIcon.Asterisk, string caption = "")
	{
		bool noCaption = caption == "";
		if (noCaption)
		{
			caption = AppState.AppCnName;
		}
		FrmMessageBox frmMessageBox = new FrmMessageBox(message, caption, false, option);
		frmMessageBox.ShowDialog();
	}

	public static bool ShowConfirm(string message, bool option = true, MessageBoxIcon icon = MessageBoxIcon.Asterisk, string caption = "")
	{
		bool noCaption = caption == "";
		if (noCaption)
		{
			caption = AppState.AppCnName;
		}
		FrmMessageBox frmMessageBox = new FrmMessageBox(message, caption, true, option);
		// Only a Yes result counts as confirmation; closing the dialog any other way returns
		// false.
		return frmMessageBox.ShowDialog() == DialogResult.Yes;
	}

	/// <summary>
	/// Returns "" when the dialog is not confirmed. The answer is read from static fields of
	/// FrmInputBox, so it reflects the dialog last shown.
	/// </summary>
	public static string ShowInputBox(string text, string value = "", string title = "", bool plsPW = false, string img = "")
	{
		string result = "";
		bool noTitle = title == "";
		if (noTitle)
		{
			title = AppState.AppCnName;
		}
		FrmInputBox frmInputBox = new FrmInputBox(text, value, title, plsPW, img, false);
		// For this one AppInfo.Biaoshi identifier, the dialog is rebuilt with its last constructor
		// flag set to true.
		bool isSpecialPlatform = AppInfo.Biaoshi.Equals("JALDALIX");
		if (isSpecialPlatform)
		{
			frmInputBox = new FrmInputBox(text, value, title, plsPW, img, true);
		}
		bool confirmed = frmInputBox.ShowDialog() == DialogResult.Yes;
		if (confirmed)
		{
			result = FrmInputBox.OutValue;
			// When the prompt contains this marker and the identifier matches, the combo index is
			// prefixed: index 2 and answer "abc" give "2##abc".
			bool withIndex = text.Contains("异地") && AppInfo.Biaoshi.Equals("JALDALIX");
			if (withIndex)
			{
				result = string.Format("{0}##{1}", FrmInputBox.ComboIndex, result);
			}
		}
		return result;
	}

	public static string GetAppDirectory()
	{
		return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString());
	}

	public static string GetOpenCodeDirectory()
	{
		return BetCalculator.GetAppDirectory() + "\\OpenCode\\";
	}

	public static string GetExecutablePath()
	{
		string fileName = Process.GetCurrentProcess().MainModule.FileName;
		// Removes the Visual Studio hosting suffix, so "App.vshost.exe" becomes "App.exe".
		return fileName.Replace(".vshost", "");
	}

	public static bool IsNumericText(string text)
	{
		// Allows an optional sign, digits, at most one dot, then digits. "-.5" and "12." pass,
		// "1.2.3" fails, and "", "+" and "." also pass because every part is optional.
		return Regex.IsMatch(text, "^[+-]?\\d*[.]?\\d*$");
	}

	public static bool IsInteger(string text)
	{
		int value;
		// Uses int.TryParse, so values outside the int range such as "2147483648" give false.
		return int.TryParse(text, out value);
	}

	public static bool TryParseInt(string text, out int value)
	{
		return int.TryParse(text, out value);
	}

	/// <summary>
	/// Returns a new list with pList1's items followed by pList2's; neither input changes, and a
	/// null input throws.
	/// </summary>
	public static List<T> MergeLists<T>(List<T> pList1, List<T> pList2)
	{
		List<T> list = new List<T>();
		foreach (T item in pList1)
		{
			list.Add(item);
		}
		foreach (T item2 in pList2)
		{
			list.Add(item2);
		}
		return list;
	}

	/// <summary>
	/// Makes a new list with the same elements; a null input gives null instead of an empty list.
	/// </summary>
	public static List<string> CopyStringList(List<string> pList)
	{
		bool isNull = pList == null;
		List<string> result;
		if (isNull)
		{
			result = null;
		}
		else
		{
			List<string> list = new List<string>();
			foreach (string item in pList)
			{
				list.Add(item);
			}
			result = list;
		}
		return result;
	}

	/// <summary>
	/// Shallow copy: reference-type elements are shared with the source, and a null input gives
	/// null.
	/// </summary>
	public static List<T> CopyList<T>(List<T> pList)
	{
		bool isNull = pList == null;
		List<T> result;
		if (isNull)
		{
			result = null;
		}
		else
		{
			List<T> list = new List<T>();
			foreach (T item in pList)
			{
				list.Add(item);
			}
			result = list;
		}
		return result;
	}

	/// <summary>
	/// First expands the text with ExpandNumberRanges using ',', then splits the result on ","
	/// through SplitWithPadding.
	/// </summary>
	public static List<string> SplitToStringList(string text)
	{
		return BetCalculator.SplitWithPadding(BetCalculator.ExpandNumberRanges(text, ','), ",", -1);
	}

	public static List<int> SplitToIntList(string text)
	{
		// Same expansion as SplitToStringList, then the two-argument SplitToIntList overload
		// splits the result on ",".
		return BetCalculator.SplitToIntList(BetCalculator.ExpandNumberRanges(text, ','), ",");
	}
}
