using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DataImportExport.Tests
{
    /// <summary>
    /// Runs code that shows modal windows: a timer acts on the open windows as a user would, and closes them
    /// all after 20 seconds so that nothing is left waiting
    /// </summary>
    internal static class Modal
    {
        /// <summary>
        /// showDialog blocks in its modal loop. The UI timer still ticks inside that loop, so
        /// onTick runs on the UI thread about every 100 ms. The forms are copied to a list because
        /// closing them changes Application.OpenForms.
        /// </summary>
        public static void Run(Action showDialog, Action<List<Form>> onTick)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (o, e) =>
                {
                    List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
                    if (DateTime.Now > deadline)
                    {
                        forms.ForEach(form => form.Close());
                    }
                    else
                    {
                        onTick(forms);
                    }
                };
                // Started first, because showDialog does not return until the dialog closes.
                timer.Start();
                showDialog();
            }
        }
    }
}
