/*
 * Starts the example: enables visual styles, then runs ControlsForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace ControlsExample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ControlsForm());
        }
    }
}
