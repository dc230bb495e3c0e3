/*
 * Main menu that shows the current time and date and opens the other windows of the program. A
 * DispatcherTimer refreshes the clock labels and is stopped when the window closes. The mail
 * button finds the slot whose name matches the current user and opens the mail window only when
 * that slot's EMailAdresse equals its GMAdresse; otherwise an information window opens instead.
 */
using System;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OpenPop.Pop3;
using OpenPop.Mime;

namespace Valsanex
{
    /// <summary>
    /// Interaction logic for Hauptmenü.xaml
    /// </summary>
    public partial class Hauptmenü : Window
    {
        /// <summary>
        /// Created and started in the constructor, stopped in Window_Closed.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Constructor für Hauptmenü.
        /// </summary>
        public Hauptmenü()
        {
            InitializeComponent();
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer(); //DispatcherTimer für das Set des aktuellen Datums.
            dispatcherTimer.Tick += new EventHandler(timer_Tick);
            // At 100 ms the shown minute trails a change of the system clock by about a tenth of a
            // second.
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(100); //Reagiert sofort auf gestellte Uhrzeit sollte etwas nicht stimmen.
            dispatcherTimer.Start();
        }

        #region Buttons.

        //Umsetzung des Timers für das Datum.
        private void timer_Tick(object sender, EventArgs e)
        {
            // "HH" is the 24-hour clock, so 2:05 pm shows as "14:05".
            lblTime.Content = DateTime.Now.ToString("HH:mm");
            lblDate.Content = DateTime.Now.ToString("dd.MM.yyyy");
        }

        //Einstellungen Öffnen.
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            Settings SF = new Settings();
            SF.Show();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();
        }

        /// <summary>
        /// Checks Name to Name5 in order and uses the first slot equal to AktuellerUser; with no
        /// match nothing opens.
        /// </summary>
        private void btnValsanexMails_Click(object sender, RoutedEventArgs e)
        {
            if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name)
            {
                GMCheck(Valsanex.Properties.Settings.Default.EMailAdresse, Valsanex.Properties.Settings.Default.GMAdresse, Valsanex.Properties.Settings.Default.GMSig);
            }
            else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name2)
            {
                GMCheck(Valsanex.Properties.Settings.Default.EMailAdresse2, Valsanex.Properties.Settings.Default.GMAdresse2, Valsanex.Properties.Settings.Default.GMSig2);
            }
            else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name3)
            {
                GMCheck(Valsanex.Properties.Settings.Default.EMailAdresse3, Valsanex.Properties.Settings.Default.GMAdresse3, Valsanex.Properties.Settings.Default.GMSig3);
            }
            else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name4)
            {
                GMCheck(Valsanex.Properties.Settings.Default.EMailAdresse4, Valsanex.Properties.Settings.Default.GMAdresse4, Valsanex.Properties.Settings.Default.GMSig4);
            }
            else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name5)
            {
                GMCheck(Valsanex.Properties.Settings.Default.EMailAdresse5, Valsanex.Properties.Settings.Default.GMAdresse5, Valsanex.Properties.Settings.Default.GMSig5);
            }
        }

        /// <summary>
        /// GMHaupt's constructor has already loaded its own account data from the settings, so this
        /// method only sets the login label and the start body with the signature.
        /// </summary>
        private void GMCheck(string EMail, string GMEMail, string Sig)
        {
            if (EMail == GMEMail)
            {
                GMHaupt GM = new GMHaupt();
                GM.lblAdresseV.Content = "Angemeldet: " + GMEMail;
                GM.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Sig;
                GM.Show();
            }
            else if (EMail != GMEMail)
            {
                GMChangeInfo GMI = new GMChangeInfo();
                GMI.Show();
            }
            else
            {
                MessageBox.Show("FEHLER: Can not find Properties.Settings.Default.EMailAdresse and Properties.Settings.Default.GMAdresse.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //Für den Close Button.
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ends the whole application, closing every open window, not just the menu.
            Application.Current.Shutdown();
        }

        private void btnEditor_Click(object sender, RoutedEventArgs e)
        {
            Editor edit = new Editor();
            edit.Show();
        }

        private void btnPlayer_Click(object sender, RoutedEventArgs e)
        {
            MediaPlayerW playa = new MediaPlayerW();
            playa.Show();
        }
        #endregion Buttons
    }
}
