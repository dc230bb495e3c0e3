/*
 * Shows a loading progress bar for six timer ticks, then opens one of two windows depending on a
 * stored flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Valsanex
{
    public partial class StartupWindow : Window
    {
        int i;
        int prozent;

        public StartupWindow()
        {
            InitializeComponent();

            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            // Six ticks 100 ms apart give roughly 0.6 s before the next window opens.
            timer.Interval = TimeSpan.FromMilliseconds(100);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            i++;
            // Integer division: i = 1 gives 16, i = 5 gives 83, i = 6 gives exactly 100.
            prozent = 100 * i / 6;
            lblStatus.Content = prozent.ToString() + "% geladen";
            pbStatus.Value = prozent;
            // Stopping the timer here keeps further ticks from opening another window or pushing
            // prozent past 100.
            if (i == 6)
            {
                ((DispatcherTimer)sender).Stop();
                // A set flag means a profile is registered, so the login window (MainWindow2)
                // opens. Otherwise the registration (MainWindow) opens.
                if (Properties.Settings.Default.FirstRegristration == true)
                {
                    MainWindow2 start = new MainWindow2();
                    start.Show();
                    this.Close();
                }
                else
                {
                    MainWindow start = new MainWindow();
                    start.Show();
                    this.Close();
                }

            }
        }
    }
}
