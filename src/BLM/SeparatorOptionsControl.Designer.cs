namespace DataImportExport
{
    partial class SeparatorOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.separatorOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.textDelimiterLabel = new System.Windows.Forms.Label();
            this.textDelimiterComboBox = new System.Windows.Forms.ComboBox();
            this.decimalSeparatorComboBox = new System.Windows.Forms.ComboBox();
            this.dateFormatComboBox = new System.Windows.Forms.ComboBox();
            this.thousandsSeparatorComboBox = new System.Windows.Forms.ComboBox();
            this.dateSeparatorLabel = new System.Windows.Forms.Label();
            this.thousandsSeparatorLabel = new System.Windows.Forms.Label();
            this.decimalSeparatorLabel = new System.Windows.Forms.Label();
            this.SeparatedByRadioButton = new System.Windows.Forms.RadioButton();
            this.FixedWidthRadioButton = new System.Windows.Forms.RadioButton();
            this.trimWhiteSpaceCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorOtherTextBox = new System.Windows.Forms.TextBox();
            this.separatorOtherCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorSpaceCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorCommaCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorSemicolonCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorTabCheckBox = new System.Windows.Forms.CheckBox();
            this.separatorOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // separatorOptionsGroupBox
            // 
            this.separatorOptionsGroupBox.Controls.Add(this.textDelimiterLabel);
            this.separatorOptionsGroupBox.Controls.Add(this.textDelimiterComboBox);
            this.separatorOptionsGroupBox.Controls.Add(this.decimalSeparatorComboBox);
            this.separatorOptionsGroupBox.Controls.Add(this.dateFormatComboBox);
            this.separatorOptionsGroupBox.Controls.Add(this.thousandsSeparatorComboBox);
            this.separatorOptionsGroupBox.Controls.Add(this.dateSeparatorLabel);
            this.separatorOptionsGroupBox.Controls.Add(this.thousandsSeparatorLabel);
            this.separatorOptionsGroupBox.Controls.Add(this.decimalSeparatorLabel);
            this.separatorOptionsGroupBox.Controls.Add(this.SeparatedByRadioButton);
            this.separatorOptionsGroupBox.Controls.Add(this.FixedWidthRadioButton);
            this.separatorOptionsGroupBox.Controls.Add(this.trimWhiteSpaceCheckBox);
            this.separatorOptionsGroupBox.Controls.Add(this.separatorOtherTextBox);
            this.separatorOptionsGroupBox.Controls.Add(this.separatorOtherCheckBox);
            this.separatorOptionsGroupBox.Controls.Add(this.separatorSpaceCheckBox);
            this.separatorOptionsGroupBox.Controls.Add(this.separatorCommaCheckBox);
            this.separatorOptionsGroupBox.Controls.Add(this.separatorSemicolonCheckBox);
            this.separatorOptionsGroupBox.Controls.Add(this.separatorTabCheckBox);
            this.separatorOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.separatorOptionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.separatorOptionsGroupBox.Name = "separatorOptionsGroupBox";
            this.separatorOptionsGroupBox.Size = new System.Drawing.Size(551, 127);
            this.separatorOptionsGroupBox.TabIndex = 0;
            this.separatorOptionsGroupBox.TabStop = false;
            this.separatorOptionsGroupBox.Text = "Separator";
            // 
            // textDelimiterLabel
            // 
            this.textDelimiterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textDelimiterLabel.AutoSize = true;
            this.textDelimiterLabel.Location = new System.Drawing.Point(332, 18);
            this.textDelimiterLabel.Name = "textDelimiterLabel";
            this.textDelimiterLabel.Size = new System.Drawing.Size(72, 13);
            this.textDelimiterLabel.TabIndex = 19;
            this.textDelimiterLabel.Text = "Text delimiter:";
            // 
            // textDelimiterComboBox
            // 
            this.textDelimiterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textDelimiterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textDelimiterComboBox.FormattingEnabled = true;
            this.textDelimiterComboBox.Location = new System.Drawing.Point(410, 14);
            this.textDelimiterComboBox.Name = "textDelimiterComboBox";
            this.textDelimiterComboBox.Size = new System.Drawing.Size(125, 21);
            this.textDelimiterComboBox.TabIndex = 18;
            this.textDelimiterComboBox.SelectedValueChanged += new System.EventHandler(this.textDelimiterComboBox_SelectedValueChanged);
            // 
            // decimalSeparatorComboBox
            // 
            this.decimalSeparatorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.decimalSeparatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.decimalSeparatorComboBox.FormattingEnabled = true;
            this.decimalSeparatorComboBox.Location = new System.Drawing.Point(410, 41);
            this.decimalSeparatorComboBox.Name = "decimalSeparatorComboBox";
            this.decimalSeparatorComboBox.Size = new System.Drawing.Size(125, 21);
            this.decimalSeparatorComboBox.TabIndex = 17;
            this.decimalSeparatorComboBox.SelectedValueChanged += new System.EventHandler(this.decimalSeparatorComboBox_SelectedValueChanged);
            // 
            // dateFormatComboBox
            // 
            this.dateFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateFormatComboBox.FormattingEnabled = true;
            this.dateFormatComboBox.Location = new System.Drawing.Point(410, 95);
            this.dateFormatComboBox.Name = "dateFormatComboBox";
            this.dateFormatComboBox.Size = new System.Drawing.Size(125, 21);
            this.dateFormatComboBox.TabIndex = 17;
            this.dateFormatComboBox.SelectedValueChanged += new System.EventHandler(this.dateFormatComboBox_SelectedValueChanged);
            // 
            // thousandsSeparatorComboBox
            // 
            this.thousandsSeparatorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.thousandsSeparatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.thousandsSeparatorComboBox.FormattingEnabled = true;
            this.thousandsSeparatorComboBox.Location = new System.Drawing.Point(410, 68);
            this.thousandsSeparatorComboBox.Name = "thousandsSeparatorComboBox";
            this.thousandsSeparatorComboBox.Size = new System.Drawing.Size(125, 21);
            this.thousandsSeparatorComboBox.TabIndex = 17;
            this.thousandsSeparatorComboBox.SelectedValueChanged += new System.EventHandler(this.thousandsSeparatorComboBox_SelectedValueChanged);
            // 
            // dateSeparatorLabel
            // 
            this.dateSeparatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateSeparatorLabel.AutoSize = true;
            this.dateSeparatorLabel.Location = new System.Drawing.Point(371, 98);
            this.dateSeparatorLabel.Name = "dateSeparatorLabel";
            this.dateSeparatorLabel.Size = new System.Drawing.Size(33, 13);
            this.dateSeparatorLabel.TabIndex = 16;
            this.dateSeparatorLabel.Text = "Date:";
            // 
            // thousandsSeparatorLabel
            // 
            this.thousandsSeparatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.thousandsSeparatorLabel.AutoSize = true;
            this.thousandsSeparatorLabel.Location = new System.Drawing.Point(294, 71);
            this.thousandsSeparatorLabel.Name = "thousandsSeparatorLabel";
            this.thousandsSeparatorLabel.Size = new System.Drawing.Size(110, 13);
            this.thousandsSeparatorLabel.TabIndex = 15;
            this.thousandsSeparatorLabel.Text = "Thousands separator:";
            // 
            // decimalSeparatorLabel
            // 
            this.decimalSeparatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.decimalSeparatorLabel.AutoSize = true;
            this.decimalSeparatorLabel.Location = new System.Drawing.Point(309, 45);
            this.decimalSeparatorLabel.Name = "decimalSeparatorLabel";
            this.decimalSeparatorLabel.Size = new System.Drawing.Size(95, 13);
            this.decimalSeparatorLabel.TabIndex = 14;
            this.decimalSeparatorLabel.Text = "Decimal separator:";
            // 
            // SeparatedByRadioButton
            // 
            this.SeparatedByRadioButton.AutoSize = true;
            this.SeparatedByRadioButton.Checked = true;
            this.SeparatedByRadioButton.Location = new System.Drawing.Point(6, 41);
            this.SeparatedByRadioButton.Name = "SeparatedByRadioButton";
            this.SeparatedByRadioButton.Size = new System.Drawing.Size(88, 17);
            this.SeparatedByRadioButton.TabIndex = 13;
            this.SeparatedByRadioButton.TabStop = true;
            this.SeparatedByRadioButton.Text = "Separated by";
            this.SeparatedByRadioButton.UseVisualStyleBackColor = true;
            // 
            // FixedWidthRadioButton
            // 
            this.FixedWidthRadioButton.AutoSize = true;
            this.FixedWidthRadioButton.Enabled = false;
            this.FixedWidthRadioButton.Location = new System.Drawing.Point(6, 18);
            this.FixedWidthRadioButton.Name = "FixedWidthRadioButton";
            this.FixedWidthRadioButton.Size = new System.Drawing.Size(78, 17);
            this.FixedWidthRadioButton.TabIndex = 12;
            this.FixedWidthRadioButton.Text = "Fixed width";
            this.FixedWidthRadioButton.UseVisualStyleBackColor = true;
            this.FixedWidthRadioButton.CheckedChanged += new System.EventHandler(this.FixedWidthRadioButton_CheckedChanged);
            // 
            // trimWhiteSpaceCheckBox
            // 
            this.trimWhiteSpaceCheckBox.AutoSize = true;
            this.trimWhiteSpaceCheckBox.Location = new System.Drawing.Point(169, 87);
            this.trimWhiteSpaceCheckBox.Name = "trimWhiteSpaceCheckBox";
            this.trimWhiteSpaceCheckBox.Size = new System.Drawing.Size(106, 17);
            this.trimWhiteSpaceCheckBox.TabIndex = 11;
            this.trimWhiteSpaceCheckBox.Text = "Trim white space";
            this.trimWhiteSpaceCheckBox.UseVisualStyleBackColor = true;
            this.trimWhiteSpaceCheckBox.CheckedChanged += new System.EventHandler(this.trimWhiteSpaceCheckBox_CheckedChanged);
            // 
            // separatorOtherTextBox
            // 
            this.separatorOtherTextBox.Location = new System.Drawing.Point(227, 62);
            this.separatorOtherTextBox.MaxLength = 8;
            this.separatorOtherTextBox.Name = "separatorOtherTextBox";
            this.separatorOtherTextBox.Size = new System.Drawing.Size(48, 20);
            this.separatorOtherTextBox.TabIndex = 4;
            this.separatorOtherTextBox.TextChanged += new System.EventHandler(this.separatorOtherTextBox_TextChanged);
            // 
            // separatorOtherCheckBox
            // 
            this.separatorOtherCheckBox.AutoSize = true;
            this.separatorOtherCheckBox.Location = new System.Drawing.Point(169, 64);
            this.separatorOtherCheckBox.Name = "separatorOtherCheckBox";
            this.separatorOtherCheckBox.Size = new System.Drawing.Size(52, 17);
            this.separatorOtherCheckBox.TabIndex = 3;
            this.separatorOtherCheckBox.Text = "Other";
            this.separatorOtherCheckBox.UseVisualStyleBackColor = true;
            this.separatorOtherCheckBox.CheckedChanged += new System.EventHandler(this.separatorCheckBox_CheckedChanged);
            // 
            // separatorSpaceCheckBox
            // 
            this.separatorSpaceCheckBox.AutoSize = true;
            this.separatorSpaceCheckBox.Location = new System.Drawing.Point(102, 87);
            this.separatorSpaceCheckBox.Name = "separatorSpaceCheckBox";
            this.separatorSpaceCheckBox.Size = new System.Drawing.Size(57, 17);
            this.separatorSpaceCheckBox.TabIndex = 3;
            this.separatorSpaceCheckBox.Text = "Space";
            this.separatorSpaceCheckBox.UseVisualStyleBackColor = true;
            this.separatorSpaceCheckBox.CheckedChanged += new System.EventHandler(this.separatorCheckBox_CheckedChanged);
            // 
            // separatorCommaCheckBox
            // 
            this.separatorCommaCheckBox.AutoSize = true;
            this.separatorCommaCheckBox.Location = new System.Drawing.Point(102, 64);
            this.separatorCommaCheckBox.Name = "separatorCommaCheckBox";
            this.separatorCommaCheckBox.Size = new System.Drawing.Size(61, 17);
            this.separatorCommaCheckBox.TabIndex = 2;
            this.separatorCommaCheckBox.Text = "Comma";
            this.separatorCommaCheckBox.UseVisualStyleBackColor = true;
            this.separatorCommaCheckBox.CheckedChanged += new System.EventHandler(this.separatorCheckBox_CheckedChanged);
            // 
            // separatorSemicolonCheckBox
            // 
            this.separatorSemicolonCheckBox.AutoSize = true;
            this.separatorSemicolonCheckBox.Location = new System.Drawing.Point(21, 87);
            this.separatorSemicolonCheckBox.Name = "separatorSemicolonCheckBox";
            this.separatorSemicolonCheckBox.Size = new System.Drawing.Size(75, 17);
            this.separatorSemicolonCheckBox.TabIndex = 1;
            this.separatorSemicolonCheckBox.Text = "Semicolon";
            this.separatorSemicolonCheckBox.UseVisualStyleBackColor = true;
            this.separatorSemicolonCheckBox.CheckedChanged += new System.EventHandler(this.separatorCheckBox_CheckedChanged);
            // 
            // separatorTabCheckBox
            // 
            this.separatorTabCheckBox.AutoSize = true;
            this.separatorTabCheckBox.Location = new System.Drawing.Point(21, 64);
            this.separatorTabCheckBox.Name = "separatorTabCheckBox";
            this.separatorTabCheckBox.Size = new System.Drawing.Size(45, 17);
            this.separatorTabCheckBox.TabIndex = 0;
            this.separatorTabCheckBox.Text = "Tab";
            this.separatorTabCheckBox.UseVisualStyleBackColor = true;
            this.separatorTabCheckBox.CheckedChanged += new System.EventHandler(this.separatorCheckBox_CheckedChanged);
            // 
            // SeparatorOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.separatorOptionsGroupBox);
            this.Name = "SeparatorOptionsControl";
            this.Size = new System.Drawing.Size(551, 127);
            this.separatorOptionsGroupBox.ResumeLayout(false);
            this.separatorOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox separatorOptionsGroupBox;
        private System.Windows.Forms.CheckBox separatorOtherCheckBox;
        private System.Windows.Forms.CheckBox separatorSpaceCheckBox;
        private System.Windows.Forms.CheckBox separatorCommaCheckBox;
        private System.Windows.Forms.CheckBox separatorSemicolonCheckBox;
        private System.Windows.Forms.CheckBox separatorTabCheckBox;
        private System.Windows.Forms.TextBox separatorOtherTextBox;
        private System.Windows.Forms.CheckBox trimWhiteSpaceCheckBox;
        private System.Windows.Forms.RadioButton SeparatedByRadioButton;
        private System.Windows.Forms.RadioButton FixedWidthRadioButton;
        private System.Windows.Forms.Label dateSeparatorLabel;
        private System.Windows.Forms.Label thousandsSeparatorLabel;
        private System.Windows.Forms.Label decimalSeparatorLabel;
        private System.Windows.Forms.ComboBox decimalSeparatorComboBox;
        private System.Windows.Forms.ComboBox dateFormatComboBox;
        private System.Windows.Forms.ComboBox thousandsSeparatorComboBox;
        private System.Windows.Forms.Label textDelimiterLabel;
        private System.Windows.Forms.ComboBox textDelimiterComboBox;

    }
}
