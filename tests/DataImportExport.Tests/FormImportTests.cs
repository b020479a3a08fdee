/*
 * Drives the import window through a full import the way a user would. A temporary database holds
 * one row, and a CSV file is written next to it. Callbacks from Modal.Run click Auto Map, pick a
 * character set and click Import, then click Close once ImportCompleted has fired. All finds
 * controls by walking the control tree, and Click queues each click with BeginInvoke. The asserts
 * check the table's rows, the mapping the window stored in the settings, and the decimal
 * separator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BLM;
using Common;
using Xunit;

namespace DataImportExport.Tests
{
    public class FormImportTests
    {
        /// <summary>
        /// Yields every descendant of parent depth first, each control before its own children, so
        /// buttons inside tab pages and panels are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
        }

        /// <summary>
        /// Clicks after the timer's tick returns, so that a message box the click opens does not stop the timer
        /// </summary>
        private static void Click(Form form, string text)
        {
            Button target = All(form).OfType<Button>().Single(button => button.Text == text);
            // A button that sits on a tab page gets its page selected inside the queued call
            // before the click, so the button is on the visible page when clicked.
            TabPage page = target.Parent as TabPage;
            form.BeginInvoke((MethodInvoker)delegate()
            {
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
                target.PerformClick();
            });
        }

        [Fact]
        public void ImportWindowAutoMapsImportsTheFileAndKeepsItsSettings()
        {
            using (TestDatabase database = new TestDatabase("'P1', 'Old', '2000-01-01', 1, NULL"))
            {
                ImportSettingsXml settings = new ImportSettingsXml();
                settings.FilePath = database.WriteFile("people.csv", "PersonId,Name,Salary\nP1,Ann,\"1,234.5\"\n,Nobody,0\nP2,Bob,7\n");
                bool imported = false;
                int step = 0;

                using (FormImport form = new FormImport(database.Settings, settings, new ProjectSettings()))
                {
                    form.ImportCompleted += (o, e) => imported = true;
                    Modal.Run(() => form.ShowDialog(), forms =>
                    {
                        // Any other window opened on the way, such as a message box, is closed on
                        // each tick so the import window stays reachable.
                        forms.Where(open => open != form).ToList().ForEach(message => message.Close());
                        // step makes the setup clicks happen on the first tick only; later ticks
                        // just wait for imported, which the ImportCompleted handler sets.
                        if (step == 0)
                        {
                            Click(form, "Auto Map");
                            ComboBox characterSet = All(form).OfType<ComboBox>().Single(combo => combo.Name == "characterSetComboBox");
                            form.BeginInvoke((MethodInvoker)delegate()
                            {
                                // Picks the encoding with code page 20127 from the combo box's
                                // EncodingInfo items; First throws if the list has no such item.
                                characterSet.SelectedItem = characterSet.Items.Cast<EncodingInfo>().First(info => info.CodePage == 20127);
                            });
                            Click(form, "Import");
                            step = 1;
                        }
                        else if (imported)
                        {
                            Click(form, "Close");
                        }
                    });
                }

                // The CSV row with an empty PersonId is absent, P1's old name is replaced, and the
                // quoted "1,234.5" arrives as 1234.5.
                Assert.Equal(new[] { "P1|Ann|1234.5", "P2|Bob|7" }, database.Query("PersonId, Name, Salary"));
                Assert.Equal(new[] { "PersonId", "Name", "Salary" }, settings.Mapping.Entries.Select(entry => entry.TargetColumn));
                Assert.Equal(".", settings.SeparatorOptions.DecimalSeparator);
            }
        }
    }
}
