// Start of the log window program.
using System;
using System.Windows;

namespace RMServerLog
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run(new MainWindow());
        }
    }
}
