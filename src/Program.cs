/*
 * Runs the login as a modal dialog and starts the message loop on the menu only when the login
 * closes with OK; closing it any other way ends the program.
 */
using System;
using System.Windows.Forms;

namespace CodeBar_wce
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            frmLogin login = new frmLogin();
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new frmMenu());
            }
        }
    }
}
