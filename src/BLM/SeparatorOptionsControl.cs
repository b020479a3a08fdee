/*
 * A WinForms control that collects the options for parsing delimited text: field separators,
 * whitespace trimming, fixed width, decimal and thousands separators, date pattern and text
 * delimiter. The constructor fills the four drop-downs through BindFormatComboBoxes, which other
 * forms can also call. Each edit to a check box, the other-separator text, the fixed-width button
 * or a drop-down raises SeparatorOptionsChanged with a new snapshot from GetOptions. SetOptions
 * loads a stored SeparatorOptions into the controls, and SaveOptions writes the controls back into
 * one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLM;

namespace DataImportExport
{
	public partial class SeparatorOptionsControl : UserControl
	{
		public SeparatorOptionsControl()
		{
			InitializeComponent();
			// Binding must follow InitializeComponent because the combo boxes must exist first.
			// Setting DataSource can raise SelectedValueChanged, but nothing has subscribed yet,
			// so the null-conditional invoke runs nothing.
			BindFormatComboBoxes(textDelimiterComboBox, decimalSeparatorComboBox, thousandsSeparatorComboBox, dateFormatComboBox);
		}

		/// <summary>
		/// Fills the text delimiter, decimal, thousands and date format choices; FormImport uses the same
		/// </summary>
		public static void BindFormatComboBoxes(ComboBox textDelimiterComboBox, ComboBox decimalSeparatorComboBox, ComboBox thousandsSeparatorComboBox, ComboBox dateFormatComboBox)
		{
			// In each dictionary the Key is the text shown and the Value is what SelectedValue
			// returns; for example, choosing "DMY" yields "dd/MM/yyyy".
			var datePattern = new Dictionary<string, string>();
			var decimalSeparators = new Dictionary<string, string>();
			var thousandsSeparators = new Dictionary<string, string>();

			decimalSeparators.Add(", (Comma)", ",");
			decimalSeparators.Add(". (Dot)", ".");

			thousandsSeparators.Add(", (Comma)", ",");
            thousandsSeparators.Add(". (Dot)", ".");

			datePattern.Add("MDY", "MM/dd/yyyy");
			datePattern.Add("DMY", "dd/MM/yyyy");
			datePattern.Add("YMD", "yyyy/MM/dd");
			datePattern.Add("MYD", "MM/yyyy/dd");
			datePattern.Add("DYM", "dd/yyyy/MM");
			datePattern.Add("YDM", "yyyy/dd/MM");
			
			// A BindingSource over a Dictionary exposes KeyValuePair items, which is why "Key" and
			// "Value" work as member names.
			decimalSeparatorComboBox.DisplayMember = "Key";
			decimalSeparatorComboBox.ValueMember = "Value";
			var decimalSeparatorsBindingSource = new BindingSource();
			decimalSeparatorsBindingSource.DataSource = decimalSeparators;
			decimalSeparatorComboBox.DataSource = decimalSeparatorsBindingSource;

			thousandsSeparatorComboBox.DisplayMember = "Key";
			thousandsSeparatorComboBox.ValueMember = "Value";
			var thousandsSeparatorsBindingSource = new BindingSource();
			thousandsSeparatorsBindingSource.DataSource = thousandsSeparators;
			thousandsSeparatorComboBox.DataSource = thousandsSeparatorsBindingSource;

			var datePatternBindingSource = new BindingSource();
			datePatternBindingSource.DataSource = datePattern;
			dateFormatComboBox.DisplayMember = "Key";
			dateFormatComboBox.ValueMember = "Value";
			dateFormatComboBox.DataSource = datePatternBindingSource;

			// Key and Value are swapped here compared with the dictionaries: Key holds the
			// delimiter and Value the label, so DisplayMember is "Value". Picking "(None)" yields
			// an empty string, not null.
			var textDelimiters = new List<object>
			{
				new {Key = "\"", Value = "\" (Double quote)"},
                new {Key = "", Value = "(None)"},
			};

			textDelimiterComboBox.DisplayMember = "Value";
			textDelimiterComboBox.ValueMember = "Key";
			textDelimiterComboBox.DataSource = textDelimiters;
		}

		/// <summary>
		/// Delimiters are gathered in a fixed order: tab, semicolon, comma, space, then the Other
		/// text. Other counts only when its text is non-empty. If nothing qualifies, the result
		/// falls back to a semicolon, so with only Other checked and blank text the result is
		/// [";"]. The fixed-width setting is not consulted.
		/// </summary>
		public string[] FieldDelimiters
		{
			get
			{
				var result = new List<string>();
				if (separatorTabCheckBox.Checked) result.Add("\t");
				if (separatorSemicolonCheckBox.Checked) result.Add(";");
				if (separatorCommaCheckBox.Checked) result.Add(",");
				if (separatorSpaceCheckBox.Checked) result.Add(" ");
				if (separatorOtherCheckBox.Checked && !string.IsNullOrEmpty(separatorOtherTextBox.Text)) result.Add(separatorOtherTextBox.Text);
				if (result.Count == 0) result.Add(";");
				return result.ToArray();
			}
		}

		public bool TrimWhiteSpace => trimWhiteSpaceCheckBox.Checked;
		public bool IsFixedWidth => FixedWidthRadioButton.Checked;
		public string DatePattern => (string)dateFormatComboBox.SelectedValue;
		/// <summary>
		/// When nothing is selected the decimal separator falls back to ",". The thousands
		/// separator falls back to "." instead, so the two defaults never match each other.
		/// </summary>
		public string DecimalSeparator
		{
			get
			{
				string value = ",";
				if (decimalSeparatorComboBox.SelectedValue!=null)
					value=(string)decimalSeparatorComboBox.SelectedValue;
               return value;
			}
		}
		public string ThousandsSeparator
		{
			get
			{
				string value =".";
				if (thousandsSeparatorComboBox.SelectedValue != null)
					value = (string)thousandsSeparatorComboBox.SelectedValue;
				return value;
			}
		}
		/// <summary>
		/// Returns "\"" or "" for the two choices, and null only when nothing is selected.
		/// </summary>
		public string TextDelimiter => textDelimiterComboBox.SelectedValue as string;

		public event EventHandler<SeparatorOptionsEventArgs> SeparatorOptionsChanged;

		private void OnSeparatorOptionsChanged()
		{
			// With no subscribers, the ?. operator skips the whole call, including the GetOptions
			// snapshot.
			SeparatorOptionsChanged?.Invoke(this, new SeparatorOptionsEventArgs(GetOptions()));
		}

		private void separatorCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}

		private void separatorOtherTextBox_TextChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}

		private void trimWhiteSpaceCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}

		
		/// <summary>
		/// Each assignment that changes a control raises that control's change handler, so one call
		/// can raise SeparatorOptionsChanged several times. A null DateFormat or TextDelimiter
		/// leaves the current selection in place. The decimal and thousands values are assigned
		/// without that check.
		/// </summary>
		public void SetOptions(SeparatorOptions options)
		{
			separatorTabCheckBox.Checked = options.SeparatedByTab;
			separatorSemicolonCheckBox.Checked = options.SeparatedBySemicolon;
			separatorCommaCheckBox.Checked = options.SeparatedByComma;
			separatorSpaceCheckBox.Checked = options.SeparatedBySpace;
			separatorOtherCheckBox.Checked = options.SeparatedByOther;
			trimWhiteSpaceCheckBox.Checked = options.TrimWhiteSpaces;
			separatorOtherTextBox.Text = options.OtherSeparator;

			// Changing this raises CheckedChanged, which runs CheckSeparatorType to enable or
			// disable the separator inputs. If the value does not change, their enabled state is
			// left as it was.
			FixedWidthRadioButton.Checked = options.FixedWidth;

			decimalSeparatorComboBox.SelectedValue = options.DecimalSeparator;
			thousandsSeparatorComboBox.SelectedValue = options.ThousandsSeparator;

			if (options.DateFormat!=null)
				dateFormatComboBox.SelectedValue = options.DateFormat;
			if (options.TextDelimiter != null)
				textDelimiterComboBox.SelectedValue = options.TextDelimiter;

		}

		/// <summary>
		/// The decimal and thousands values go through the properties, so they carry the "," and
		/// "." fallbacks. SaveOptions stores null instead when nothing is selected.
		/// </summary>
		public SeparatorOptions GetOptions()
		{
			return new SeparatorOptions
			{
				SeparatedByTab = separatorTabCheckBox.Checked,
				SeparatedBySemicolon = separatorSemicolonCheckBox.Checked,
				SeparatedByComma = separatorCommaCheckBox.Checked,
				SeparatedBySpace = separatorSpaceCheckBox.Checked,
				SeparatedByOther = separatorOtherCheckBox.Checked,
				TrimWhiteSpaces = trimWhiteSpaceCheckBox.Checked,
				OtherSeparator = separatorOtherTextBox.Text,

				FixedWidth = FixedWidthRadioButton.Checked,

				DecimalSeparator = DecimalSeparator,
				ThousandsSeparator = ThousandsSeparator,
				DateFormat = dateFormatComboBox.SelectedValue!=null?dateFormatComboBox.SelectedValue.ToString():null,
				
				TextDelimiter = textDelimiterComboBox.SelectedValue != null ? textDelimiterComboBox.SelectedValue.ToString(): null
			};
		}

		
		/// <summary>
		/// Separator check boxes and the Other text box are enabled only when fixed width is off.
		/// Trimming and the four drop-downs stay enabled either way.
		/// </summary>
		private void CheckSeparatorType()
		{
			var fixedWidth = FixedWidthRadioButton.Checked;

			separatorCommaCheckBox.Enabled = !fixedWidth;
			separatorTabCheckBox.Enabled = !fixedWidth;
			separatorSemicolonCheckBox.Enabled = !fixedWidth;
			separatorSpaceCheckBox.Enabled = !fixedWidth;
			separatorOtherTextBox.Enabled = !fixedWidth;
			separatorOtherCheckBox.Enabled = !fixedWidth;

			OnSeparatorOptionsChanged();
		}

	
		private void FixedWidthRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			CheckSeparatorType();
		}

		/// <summary>
		/// This fills the caller's object in place. Each drop-down value is read with "as string",
		/// so an empty selection becomes null without the fallbacks that GetOptions applies.
		/// </summary>
		public void SaveOptions(SeparatorOptions options)
		{
			options.TextDelimiter = textDelimiterComboBox.SelectedValue as string;
			options.DateFormat = dateFormatComboBox.SelectedValue as string;
			options.ThousandsSeparator = thousandsSeparatorComboBox.SelectedValue as string;
			options.DecimalSeparator = decimalSeparatorComboBox.SelectedValue as string;
			options.SeparatedByComma = separatorCommaCheckBox.Checked;
			options.SeparatedByOther = separatorOtherCheckBox.Checked;
			options.SeparatedBySemicolon = separatorSemicolonCheckBox.Checked;
			options.SeparatedBySpace = separatorSpaceCheckBox.Checked;
			options.SeparatedByTab = separatorTabCheckBox.Checked;
			options.TrimWhiteSpaces = trimWhiteSpaceCheckBox.Checked;
			options.OtherSeparator = separatorOtherTextBox.Text;
			options.FixedWidth = FixedWidthRadioButton.Checked;
		}

		

		private void textDelimiterComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}

		private void decimalSeparatorComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}

		private void thousandsSeparatorComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}

		private void dateFormatComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			OnSeparatorOptionsChanged();
		}
	}
}
