/*
 * Shows display strings in a one-column list and returns the matching value strings: item i shows
 * displayValues[i] and keeps values[i] in its Tag. The item whose value equals selectedValue
 * starts selected, and OK is enabled only while an item is selected. Activating an item closes a
 * modal dialog with OK, and SelectedString gives the selected item's value, or null.
 */
using System;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Lets the user pick one value from a list
    /// </summary>
    public class FormSelectString : Form
    {
        private Label labelPrompt;
        private ListView listView;
        private ColumnHeader columnHeader;
        private Button buttonOK;
        private Button buttonCancel;
        private System.ComponentModel.IContainer components = null;

        public FormSelectString(string title, string prompt, string columnCaption, string[] displayValues, string[] values, string selectedValue, bool sorted)
        {
            InitializeComponent();

            this.Text = title;
            this.labelPrompt.Text = prompt;
            this.columnHeader.Text = columnCaption;
            if (sorted)
            {
                this.listView.Sorting = SortOrder.Ascending;
            }
            // displayValues must be at least as long as values. With sorting on, items are ordered
            // by their display text.
            for (int i = 0; i < values.Length; i++)
            {
                ListViewItem item = new ListViewItem(displayValues[i]);
                item.Tag = values[i];
                item.Selected = values[i] == selectedValue;
                this.listView.Items.Add(item);
            }
        }

        public string SelectedString
        {
            get
            {
                // MultiSelect is off, so at most one item is selected.
                return this.listView.SelectedItems.Count == 0 ? null : (string)this.listView.SelectedItems[0].Tag;
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = this.listView.SelectedItems.Count > 0;
        }

        private void listView_ItemActivate(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelPrompt = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(12, 9);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(0, 13);
            this.labelPrompt.TabIndex = 0;
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(12, 28);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(260, 190);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // columnHeader
            // 
            this.columnHeader.Width = 230;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(116, 226);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(197, 226);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSelectString
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectString";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
