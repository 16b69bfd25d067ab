/*
 * Runs Form1 on an STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace IntegralUI_WinForms_Samples
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
