/*
 * Shows a preview of fixed-width text: a ruler strip sits above a read-only, virtual-mode grid,
 * and the ruler's break points set the grid's column widths. Ruler points are cumulative character
 * positions. ruler_PointsChanged turns them into per-column character widths, stores them in
 * ColumnWidths, resizes or adds and removes grid columns, and raises ColumnWidthsChanged. Rows
 * before FromRow are greyed out, and the first of them is shown bold as a header when HasHeader is
 * set. Horizontal scrolling and resizing keep the ruler's Offset equal to the grid's scroll
 * position so the marks stay over the matching text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataImportExport
{
    public partial class FixedWidthImportControl : UserControl
    {
        public FixedWidthImportControl()
        {
            // The three styles are filled in after the designer code runs. Their fonts are created
            // here and disposed in the designer's Dispose, so each style must keep the font
            // assigned here.
            InitializeComponent();

            this.defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            this.defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.defaultStyle.SelectionForeColor = System.Drawing.SystemColors.Window;
            this.defaultStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8F, System.Drawing.FontStyle.Regular);

            this.disabledStyle.BackColor = System.Drawing.SystemColors.Window;
            this.disabledStyle.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.disabledStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.disabledStyle.SelectionForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.disabledStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8F, System.Drawing.FontStyle.Regular);

            this.headerRowStyle.BackColor = System.Drawing.SystemColors.Window;
            this.headerRowStyle.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.headerRowStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.headerRowStyle.SelectionForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.headerRowStyle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8F, System.Drawing.FontStyle.Bold);

            // rulerVisible starts false, so the ruler begins at height 0 until RulerVisible is set
            // to true.
            OnRulerVisibleChanged();
        }

        private bool rulerVisible;
        /// <summary>
        /// Holds one width in characters per ruler segment. It is rebuilt only in
        /// ruler_PointsChanged and handed out by reference through ColumnWidths.
        /// </summary>
        private readonly List<int> columnWidths = new List<int>();

        private readonly DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle disabledStyle = new DataGridViewCellStyle();
        private readonly DataGridViewCellStyle headerRowStyle = new DataGridViewCellStyle();

        public event DataGridViewCellEventHandler CellEnter;
        public event EventHandler ColumnWidthsChanged;

        private void dataGridView_DataSourceChanged(object sender, System.EventArgs e)
        {
            // A new data source starts with the whole first column selected.
            SelectColumnCells(0);
        }

        private void dataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            // A single selected cell, as after a plain click, is widened to its whole column. Once
            // more than one cell is selected this branch is skipped, so the selection made here
            // does not repeat the expansion.
            if (dataGridView.SelectedCells.Count == 1)
            {
                var cell = dataGridView.SelectedCells[0];
                int columnIndex = cell.ColumnIndex;
                SelectColumnCells(columnIndex);
            }
        }

        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // FromRow is 1-based and the row index is 0-based. For example, FromRow = 3 with
            // HasHeader set gives row 0 the bold header style, row 1 the disabled style, and rows
            // 2 onward the default style. FromRow of 0 or 1 leaves every row at the default style.
            int fromRow = FromRow - 1;

            // Styles are assigned only as rows are added, so FromRow and HasHeader need to be set
            // before the data is bound.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                var row = dataGridView.Rows[i];
                if (i < fromRow)
                    row.DefaultCellStyle = (!HasHeader || i != 0) ? this.disabledStyle : this.headerRowStyle;
                else
                    row.DefaultCellStyle = this.defaultStyle;
            }

        }

        private void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Columns cannot be sorted, so the row order, and with it the header and skipped rows,
            // stays as loaded.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            // While the ruler is shown, column widths come from its points, so manual resizing is
            // turned off. The flag is read when the column is added, so columns that already exist
            // keep their setting when RulerVisible changes.
            e.Column.Resizable = (rulerVisible ? DataGridViewTriState.False : DataGridViewTriState.True);
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed text is trimmed of the padding around fixed-width fields; the
            // bound value is unchanged.
            if (e.Value != null)
                e.Value = e.Value.ToString().Trim();
        }

        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Forwards the grid's event through the control's own CellEnter, with the grid as
            // sender.
            if (CellEnter != null)
                CellEnter(sender, e);
        }

        private void ruler_PointsChanged(object sender, EventArgs e)
        {
            // Widths are recomputed only while the ruler is visible; otherwise the grid columns
            // and ColumnWidths are left as they were.
            if (ruler.Visible)
            {
                columnWidths.Clear();

                int totalPoints = 0;
                int column = 0;
                if (ruler.Points != null)
                {
                    foreach (var point in ruler.Points)
                    {
                        // Each width is the gap from the previous point. Points [5, 12, 20] give
                        // widths 5, 7 and 8.
                        int columnWidthsPoints = point - totalPoints;
                        columnWidths.Add(columnWidthsPoints);
                        if (column >= dataGridView.Columns.Count)
                            dataGridView.Columns.Add("Name", String.Format("Column{0}", column + 1));
                        // Pixel width is characters times the ruler's character width, truncated
                        // to an integer first: 7 characters at a width of 7.6 gives 7 * 7 = 49.
                        dataGridView.Columns[column].Width = columnWidthsPoints * (int)ruler.FontSize.Width;
                        totalPoints = point;
                        column++;
                    }

                    // Columns beyond the last segment are removed from the end, so the grid ends
                    // with exactly one column per ruler point.
                    while (columnWidths.Count < dataGridView.Columns.Count)
                        dataGridView.Columns.RemoveAt(dataGridView.Columns.Count - 1);
                }

                // Raised even when Points is null. In that case ColumnWidths is empty and the grid
                // columns are left untouched.
                OnColumnWidthsChanged();
            }
        }

        private void SelectColumnCells(int columnIndex)
        {
            // Sets one cell per row in the given column. Other selected cells are not cleared
            // here.
            foreach (DataGridViewRow row in dataGridView.Rows)
                row.Cells[columnIndex].Selected = true;
        }

        //Public parameters

        public Ruler Ruler
        {
            get { return this.ruler; }
        }

        public List<int> ColumnWidths
        {
            get { return this.columnWidths; }
        }

        public int FromRow { get; set; }

        public bool RulerVisible
        {
            get { return this.rulerVisible; }
            set
            {
                if (rulerVisible != value)
                {
                    this.rulerVisible = value;
                    OnRulerVisibleChanged();
                }
            }
        }

        public System.Data.DataTable DataSource
        {
            get { return this.dataGridView.DataSource as System.Data.DataTable; }
            set
            {
                // Assigning the same table again does nothing. A different table causes the
                // previous one to be disposed first.
                if (value != this.dataGridView.DataSource)
                {
                    // The control takes ownership of the previous DataTable: after a new source is
                    // assigned, callers must not keep using the old table.
                    DisposeExistingData();

                    this.dataGridView.DataSource = value;
                    // Resyncs the ruler with the new grid's scroll position.
                    ruler.Offset = -dataGridView.HorizontalScrollingOffset;
                }
            }
        }

        private void DisposeExistingData()
        {
            var existingData = dataGridView.DataSource as System.Data.DataTable;
            if (existingData != null)
            {
                existingData.Dispose();
                // The table's finalizer is suppressed after disposal, so it is not queued again
                // for finalization.
                GC.SuppressFinalize(existingData);
            }
        }

        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return this.dataGridView.SelectedCells; }
        }

        public DataGridViewRowCollection Rows
        {
            get { return this.dataGridView.Rows; }
        }

        public DataGridViewColumnCollection Columns
        {
            get { return this.dataGridView.Columns; }
        }

        public bool HasHeader { get; set; }

        //Internal parameters

        private void OnRulerVisibleChanged()
        {
            // Hiding is done by height, not by Visible, so ruler_PointsChanged still sees
            // ruler.Visible as true.
            ruler.Height = rulerVisible ? 28 : 0;
        }

        private void OnColumnWidthsChanged()
        {
            if (ColumnWidthsChanged != null)
                ColumnWidthsChanged(this, new EventArgs());
        }

        //Events
        private void dataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                ruler.Offset = -e.NewValue;
        }

        protected override void OnResize(EventArgs e)
        {
            // Resizing can change the grid's horizontal scroll offset, so the ruler is realigned
            // before the base handling.
            ruler.Offset = -dataGridView.HorizontalScrollingOffset;
            base.OnResize(e);
        }
    }
}
