/*
 * Tests the ruler, the fixed-width import control and the separator options control. Each control
 * is placed in a Form that is shown, so handles exist and layout and mouse handling run. The
 * assertions state the behaviour each control must keep.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLM;
using Xunit;

namespace DataImportExport.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Subclasses the ruler only to reach its protected OnMouseClick.
        /// </summary>
        private class ClickableRuler : Ruler
        {
            public void ClickAt(int character)
            {
                // The x position is the character count times FontSize.Width, truncated to int.
                // With a width of 7, character 10 gives x = 70, and y is fixed at 5.
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, (int)(character * this.FontSize.Width), 5, 0));
            }
        }

        [Fact]
        public void RulerClickAddsOrRemovesAPointAndIgnoresClicksPastTheLineEndOrBeforeItIsSet()
        {
            using (Form host = new Form())
            {
                ClickableRuler ruler = new ClickableRuler { Dock = DockStyle.Top, Height = 28 };
                host.Controls.Add(ruler);
                host.Show();
                // No points have been set yet, so the assertion requires that this click adds
                // nothing.
                ruler.ClickAt(10);
                Assert.Empty(ruler.Points);
                ruler.Points = new List<int> { 20 };

                ruler.ClickAt(10);
                ruler.ClickAt(5);
                // New points are kept in ascending order: clicking 10 and then 5 beside the
                // existing 20 gives 5, 10, 20.
                Assert.Equal(new[] { 5, 10, 20 }, ruler.Points);

                ruler.ClickAt(10);
                // Clicking the existing 10 removes it, and the assertion shows that 25, beyond the
                // last point, is not added.
                ruler.ClickAt(25);
                Assert.Equal(new[] { 5, 20 }, ruler.Points);
            }
        }

        /// <summary>
        /// Thirty text columns and one empty row, wide enough for the grid to scroll sideways.
        /// </summary>
        private static DataTable Wide()
        {
            DataTable table = new DataTable();
            for (int i = 0; i < 30; i++)
            {
                table.Columns.Add("Column" + i);
            }
            table.Rows.Add();
            return table;
        }

        [Fact]
        public void ColumnWidthsFollowTheRulerPoints()
        {
            using (Form host = new Form())
            {
                FixedWidthImportControl control = new FixedWidthImportControl { RulerVisible = true, Dock = DockStyle.Fill };
                host.Controls.Add(control);
                host.Show();
                int changes = 0;
                control.ColumnWidthsChanged += (o, e) => changes++;

                control.Ruler.Points = new List<int> { 4, 10, 30 };
                // Each width is the gap from the previous point, starting at 0: 4, 10-4=6,
                // 30-10=20. Each width gives one grid column.
                Assert.Equal(new[] { 4, 6, 20 }, control.ColumnWidths);
                Assert.Equal(3, control.Columns.Count);

                control.Ruler.RemovePoint(10);
                // Removing 10 merges its two neighbours into 30-4=26. The count of 2 means one
                // event for the Points assignment and one for RemovePoint.
                Assert.Equal(new[] { 4, 26 }, control.ColumnWidths);
                Assert.Equal(2, control.Columns.Count);
                Assert.Equal(2, changes);

                DataGridView grid = control.Controls.OfType<DataGridView>().Single();
                control.DataSource = Wide();
                grid.HorizontalScrollingOffset = 50;
                // The second assignment after scrolling must keep the scroll position, and the
                // ruler's Offset must equal the grid's offset negated.
                control.DataSource = Wide();
                Assert.NotEqual(0, grid.HorizontalScrollingOffset);
                Assert.Equal(-grid.HorizontalScrollingOffset, control.Ruler.Offset);
            }
        }

        [Fact]
        public void SeparatorOptionsComeBackAsSetAndAreSavedAndSemicolonIsTheDelimiterWhenNoneIsChosen()
        {
            using (Form host = new Form())
            {
                SeparatorOptionsControl control = new SeparatorOptionsControl();
                host.Controls.Add(control);
                host.Show();
                SeparatorOptions options = new SeparatorOptions { SeparatedByComma = false, SeparatedByTab = true, SeparatedByOther = true, OtherSeparator = "|", TrimWhiteSpaces = true, DecimalSeparator = ",", ThousandsSeparator = ".", DateFormat = "dd/MM/yyyy", TextDelimiter = "" };

                control.SetOptions(options);
                SeparatorOptions read = control.GetOptions();

                Assert.Equal(new object[] { false, true, true, "|", true, ",", ".", "dd/MM/yyyy", "" },
                    new object[] { read.SeparatedByComma, read.SeparatedByTab, read.SeparatedByOther, read.OtherSeparator, read.TrimWhiteSpaces, read.DecimalSeparator, read.ThousandsSeparator, read.DateFormat, read.TextDelimiter });
                // Comma is off, so only tab and the "|" separator become delimiters, in that
                // order.
                Assert.Equal(new[] { "\t", "|" }, control.FieldDelimiters);
                SeparatorOptions saved = new SeparatorOptions { FixedWidth = true };
                control.SaveOptions(saved);
                // SaveOptions copies into the given object and overwrites its FixedWidth with
                // false.
                Assert.Equal(new object[] { "|", true, false }, new object[] { saved.OtherSeparator, saved.TrimWhiteSpaces, saved.FixedWidth });

                control.SetOptions(new SeparatorOptions { SeparatedByComma = false });
                // With no separator chosen at all, the delimiter falls back to ";".
                Assert.Equal(new[] { ";" }, control.FieldDelimiters);
            }
        }
    }
}
