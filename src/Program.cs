/*
 * Entry point that runs the main window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ALife {
    static class Program {
        [STAThread]
        static void Main() {
            Application.Run(new MainForm());
        }
    }
}
