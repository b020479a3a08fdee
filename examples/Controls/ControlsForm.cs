/*
 * Shows two import controls over the lines of people.txt. When the form is shown, the ruler gets
 * one point at the longest line's length. Each separator option change rewrites the options label.
 * Each column width change cuts every line into fixed-width cells, binds them as a table to the
 * fixed-width control and sizes its columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataImportExport;

namespace ControlsExample
{
    /// <summary>
    /// Hosts SeparatorOptionsControl and FixedWidthImportControl over the lines of people.txt, and shows
    /// the options and the column widths as they change
    /// </summary>
    public class ControlsForm : Form
    {
        /// <summary>
        /// Read once, from the executable's folder rather than the working directory; the form
        /// can't be created without the file.
        /// </summary>
        private readonly string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "people.txt"));

        private SeparatorOptionsControl separatorOptionsControl;
        private FixedWidthImportControl fixedWidthImportControl;
        private Label labelOptions;
        private Label labelWidths;
        private System.ComponentModel.IContainer components = null;

        public ControlsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Max needs at least one line in people.txt.
        /// </summary>
        private void ControlsForm_Shown(object sender, EventArgs e)
        {
            // the ruler's last point is the end of the line
            this.fixedWidthImportControl.Ruler.Points = new List<int> { this.lines.Max(line => line.Length) };
        }

        private void separatorOptionsControl_SeparatorOptionsChanged(object sender, SeparatorOptionsEventArgs e)
        {
            // Example: field delimiters "," and ";" show as "[,][;]". The delimiters are read from
            // the control, and the other values from the event's options.
            this.labelOptions.Text = String.Format("Delimiters: [{0}]  trim: {1}  decimal: {2}  thousands: {3}  date: {4}  text delimiter: {5}",
                String.Join("][", this.separatorOptionsControl.FieldDelimiters), e.SeparatorOptions.TrimWhiteSpaces, e.SeparatorOptions.DecimalSeparator,
                e.SeparatorOptions.ThousandsSeparator, e.SeparatorOptions.DateFormat, e.SeparatorOptions.TextDelimiter);
        }

        private void fixedWidthImportControl_ColumnWidthsChanged(object sender, EventArgs e)
        {
            List<int> widths = this.fixedWidthImportControl.ColumnWidths;
            this.labelWidths.Text = "Column widths: " + String.Join(", ", widths);

            // split the lines at the ruler's points
            DataTable table = new DataTable();
            for (int i = 0; i < widths.Count; i++)
            {
                table.Columns.Add("Column" + (i + 1));
            }
            foreach (string line in this.lines)
            {
                List<object> values = new List<object>();
                int start = 0;
                foreach (int width in widths)
                {
                    // PadRight makes the line at least start + width long, so Substring never runs
                    // past the end. For "Ann 42" with widths 4 and 5 the cells are "Ann " and "42
                    // ", and text after the last width is dropped.
                    values.Add(line.PadRight(start + width).Substring(start, width));
                    start += width;
                }
                table.Rows.Add(values.ToArray());
            }
            this.fixedWidthImportControl.Columns.Clear();
            this.fixedWidthImportControl.DataSource = table;
            for (int i = 0; i < widths.Count; i++)
            {
                // Pixel width is characters times the ruler's font width, truncated first: 7
                // characters at 7.8 give 7 * 7 = 49.
                this.fixedWidthImportControl.Columns[i].Width = widths[i] * (int)this.fixedWidthImportControl.Ruler.FontSize.Width;
            }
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
            this.separatorOptionsControl = new DataImportExport.SeparatorOptionsControl();
            this.fixedWidthImportControl = new DataImportExport.FixedWidthImportControl();
            this.labelOptions = new System.Windows.Forms.Label();
            this.labelWidths = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // separatorOptionsControl
            // 
            this.separatorOptionsControl.Location = new System.Drawing.Point(12, 12);
            this.separatorOptionsControl.Name = "separatorOptionsControl";
            this.separatorOptionsControl.Size = new System.Drawing.Size(560, 130);
            this.separatorOptionsControl.TabIndex = 0;
            this.separatorOptionsControl.SeparatorOptionsChanged += new System.EventHandler<DataImportExport.SeparatorOptionsEventArgs>(this.separatorOptionsControl_SeparatorOptionsChanged);
            // 
            // fixedWidthImportControl
            // 
            this.fixedWidthImportControl.Location = new System.Drawing.Point(12, 190);
            this.fixedWidthImportControl.Name = "fixedWidthImportControl";
            this.fixedWidthImportControl.RulerVisible = true;
            this.fixedWidthImportControl.Size = new System.Drawing.Size(560, 160);
            this.fixedWidthImportControl.TabIndex = 1;
            this.fixedWidthImportControl.ColumnWidthsChanged += new System.EventHandler(this.fixedWidthImportControl_ColumnWidthsChanged);
            // 
            // labelOptions
            // 
            this.labelOptions.Location = new System.Drawing.Point(12, 148);
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.Size = new System.Drawing.Size(560, 36);
            this.labelOptions.TabIndex = 2;
            this.labelOptions.Text = "Change a separator option";
            // 
            // labelWidths
            // 
            this.labelWidths.Location = new System.Drawing.Point(12, 356);
            this.labelWidths.Name = "labelWidths";
            this.labelWidths.Size = new System.Drawing.Size(560, 20);
            this.labelWidths.TabIndex = 3;
            this.labelWidths.Text = "Click the ruler to set column boundaries";
            // 
            // ControlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 384);
            this.Controls.Add(this.separatorOptionsControl);
            this.Controls.Add(this.labelOptions);
            this.Controls.Add(this.fixedWidthImportControl);
            this.Controls.Add(this.labelWidths);
            this.Name = "ControlsForm";
            this.Text = "SeparatorOptionsControl and FixedWidthImportControl";
            this.Shown += new System.EventHandler(this.ControlsForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
