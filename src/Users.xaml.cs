/*
 * Shows up to five stored user slots from the application settings and lets users delete a slot or
 * open its personal settings. A DispatcherTimer started in the constructor keeps the name and
 * admin labels in step with Properties.Settings.Default, and the closed handler stops it. Each
 * delete handler checks that the signed-in user (AktuellerUser) owns the slot or is the admin. It
 * then either hands the admin's own slot to AdminUebergebung or clears and saves the slot. Each
 * settings handler opens SettingForUsers filled from one slot, but only for that slot's own user.
 */
using System;
using System.Windows;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für Users.xaml
    /// </summary>
    public partial class Users : Window
    {
        /// <summary>
        /// Created together with this window and kept as a field, although no handler here uses it.
        /// It is never shown and is closed together with this window.
        /// </summary>
        Hauptmenü hm = new Hauptmenü();
        /// <summary>
        /// Drives timer_Tick and is kept as a field so Window_Closed can stop it when the window
        /// goes away.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dispatcherTimer;
        public Users()
        {
            InitializeComponent();

            // With a 1 ms interval the tick runs about as often as the dispatcher gets to it. The
            // labels are filled right after construction and refreshed continually while the
            // window is open.
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(timer_Tick);
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(1);
            dispatcherTimer.Start();
        }

        /// <summary>
        /// Stops the timer and closes hm, unless a loop over all windows has closed it already.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Stopping the timer first keeps timer_Tick from going on writing to the labels of a
            // window that has been closed.
            dispatcherTimer.Stop();
            foreach (Window window in Application.Current.Windows)
            {
                if (window == hm)
                {
                    hm.Close();
                }
            }
        }

        private void btnBackToSettings_Click(object sender, RoutedEventArgs e)
        {
            // The Settings window is created before this one closes and is shown after it. Closing
            // this window also runs Window_Closed, which stops the timer.
            Settings settings = new Settings();
            this.Close();
            settings.Show();
        }

        /// <summary>
        /// Runs on every timer tick, so labels follow any change to the stored names or admin
        /// without reopening the window. Only one admin label is set, for the first slot whose name
        /// matches Admin in the order 1 to 5; the others are cleared.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            lblUser1.Content = Properties.Settings.Default.Name;
            lblUser2.Content = Properties.Settings.Default.Name2;
            lblUser3.Content = Properties.Settings.Default.Name3;
            lblUser4.Content = Properties.Settings.Default.Name4;
            lblUser5.Content = Properties.Settings.Default.Name5;

            // Example: with Name2 and Admin both set to X and the other names different, slots 1
            // and 3 to 5 get empty admin labels and only lblAdmin2 reads Admin. If Admin matches
            // none of the five names, all five admin labels stay empty.
            string whoAdmin = Properties.Settings.Default.Admin;
            // All five labels are cleared on every tick, so a label left over from an earlier
            // admin does not stay once the admin changes.
            lblAdmin1.Content = "";
            lblAdmin2.Content = "";
            lblAdmin3.Content = "";
            lblAdmin4.Content = "";
            lblAdmin5.Content = "";
            if(whoAdmin == Properties.Settings.Default.Name)
            {
                lblAdmin1.Content = "Admin";
            }
            else if(whoAdmin == Properties.Settings.Default.Name2)
            {
                lblAdmin2.Content = "Admin";
            }
            else if (whoAdmin == Properties.Settings.Default.Name3)
            {
                lblAdmin3.Content = "Admin";
            }
            else if (whoAdmin == Properties.Settings.Default.Name4)
            {
                lblAdmin4.Content = "Admin";
            }
            else if (whoAdmin == Properties.Settings.Default.Name5)
            {
                lblAdmin5.Content = "Admin";
            }
        }

        // User 1 losschmeißen
        private void btnDelUser1_Click(object sender, RoutedEventArgs e)
        {
            // Allowed only for the slot's own user or the admin. Example: AktuellerUser X, Admin
            // Y, Name X passes the first test. AktuellerUser Z with Name X and Admin Y passes
            // neither test and gets the message in the else branch.
            if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name || Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Admin)
            {
                // The admin's own slot is not cleared here. AdminUebergebung is opened with that
                // name in its label, and nothing is saved in this branch.
                if(Properties.Settings.Default.Name == Properties.Settings.Default.Admin)
                {
                    AdminUebergebung aUeber = new AdminUebergebung();
                    aUeber.lblAktuellerUser.Content = Properties.Settings.Default.Name;
                    this.Close();
                    aUeber.Show();
                }
                else
                {
                    // Clears the login and mail fields of slot 1. The signature is reset to its
                    // default text rather than emptied, so the next user of the slot starts with
                    // that text.
                    Properties.Settings.Default.Name = "";
                    // Zero marks an unset PIN. The settings screen would show it as "0000".
                    Properties.Settings.Default.Pin = 0;
                    Properties.Settings.Default.Passwort = "";
                    Properties.Settings.Default.EMailAdresse = "";

                    Properties.Settings.Default.GMAdresse = "";
                    Properties.Settings.Default.GMHost = "";
                    Properties.Settings.Default.GMimap = "";
                    Properties.Settings.Default.GMpw = "";
                    Properties.Settings.Default.GMSig = "Gesendet mit Valsanex Mails";

                    // Tested after slot 1 is cleared, so this holds only when this deletion
                    // emptied the last filled slot. If any other slot still has a name,
                    // FirstRegristration is left as it was.
                    if(Properties.Settings.Default.Name == "" && Properties.Settings.Default.Name2 == "" && Properties.Settings.Default.Name3 == "" && Properties.Settings.Default.Name4 == "" && Properties.Settings.Default.Name5 == "")
                    {
                        Properties.Settings.Default.FirstRegristration = false;
                    }
                    // Writes the cleared values to the settings store so they survive a restart.
                    // Before this call the changes exist only in memory.
                    Properties.Settings.Default.Save();
                    // Given the permission check, a non-admin who gets here has just deleted their
                    // own slot. Every other window is closed and MainWindow2 is opened. An admin
                    // who deletes another user stays on this window, and the next timer tick
                    // empties that slot's labels.
                    if(Properties.Settings.Default.AktuellerUser != Properties.Settings.Default.Admin)
                    {
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window != this)
                            {
                                window.Close();
                            }
                        }
                        MainWindow2 mW = new MainWindow2();
                        mW.Show();
                        this.Close();
                    }
                }
                
            }
            else
            {
                // Reached when the signed-in user is neither this slot's owner nor the admin, so
                // nothing is changed or saved.
                MessageBox.Show("Sie sind nicht berechtigt, andere Benutzer zu entfernen!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // User 2 löschen
        private void btnDelUser2_Click(object sender, RoutedEventArgs e)
        {
            // Same permission test as btnDelUser1_Click, checked against Name2 instead of Name.
            if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2 || Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Admin)
            {
                // As with slot 1, the admin's own slot goes to AdminUebergebung with Name2 shown,
                // and nothing is cleared or saved.
                if (Properties.Settings.Default.Name2 == Properties.Settings.Default.Admin)
                {
                    AdminUebergebung aUeber = new AdminUebergebung();
                    aUeber.lblAktuellerUser.Content = Properties.Settings.Default.Name2;
                    this.Close();
                    aUeber.Show();
                }
                else
                {
                    // The mail fields are cleared before the name here. The order does not matter
                    // because nothing is saved until every field has been set.
                    Properties.Settings.Default.GMAdresse2 = "";
                    Properties.Settings.Default.GMHost2 = "";
                    Properties.Settings.Default.GMimap2 = "";
                    Properties.Settings.Default.GMpw2 = "";
                    Properties.Settings.Default.GMSig2 = "Gesendet mit Valsanex Mails";

                    Properties.Settings.Default.Name2 = "";
                    Properties.Settings.Default.Pin2 = 0;
                    Properties.Settings.Default.Passwort2 = "";
                    Properties.Settings.Default.EMailAdresse2 = "";

                    // All five names are tested, not just slot 2. Clearing slot 2 changes the flag
                    // only when slots 1 and 3 to 5 were already empty.
                    if (Properties.Settings.Default.Name == "" && Properties.Settings.Default.Name2 == "" && Properties.Settings.Default.Name3 == "" && Properties.Settings.Default.Name4 == "" && Properties.Settings.Default.Name5 == "")
                    {
                        Properties.Settings.Default.FirstRegristration = false;
                    }
                    Properties.Settings.Default.Save();
                    // A non-admin has deleted their own slot here, so the app returns to
                    // MainWindow2 with every other window closed. An admin stays on this window.
                    if (Properties.Settings.Default.AktuellerUser != Properties.Settings.Default.Admin)
                    {
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window != this)
                            {
                                window.Close();
                            }
                        }
                        MainWindow2 mW = new MainWindow2();
                        mW.Show();
                        this.Close();
                    }
                }
            }
            else
            {
                MessageBox.Show("Sie sind nicht berechtigt, andere Benutzer zu entfernen!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // User 3 löschen
        private void btnDelUser3_Click(object sender, RoutedEventArgs e)
        {
            // Same permission test and admin handover as the other delete handlers, applied to
            // Name3 and the fields ending in 3.
            if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3 || Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Admin)
            {
                if (Properties.Settings.Default.Name3 == Properties.Settings.Default.Admin)
                {
                    AdminUebergebung aUeber = new AdminUebergebung();
                    aUeber.lblAktuellerUser.Content = Properties.Settings.Default.Name3;
                    this.Close();
                    aUeber.Show();
                }
                else
                {
                    Properties.Settings.Default.GMAdresse3 = "";
                    Properties.Settings.Default.GMHost3 = "";
                    Properties.Settings.Default.GMimap3 = "";
                    Properties.Settings.Default.GMpw3 = "";
                    Properties.Settings.Default.GMSig3 = "Gesendet mit Valsanex Mails";

                    Properties.Settings.Default.Name3 = "";
                    Properties.Settings.Default.Pin3 = 0;
                    Properties.Settings.Default.Passwort3 = "";
                    Properties.Settings.Default.EMailAdresse3 = "";
                    // The flag is cleared only when slot 3 was the last one with a name.
                    if (Properties.Settings.Default.Name == "" && Properties.Settings.Default.Name2 == "" && Properties.Settings.Default.Name3 == "" && Properties.Settings.Default.Name4 == "" && Properties.Settings.Default.Name5 == "")
                    {
                        Properties.Settings.Default.FirstRegristration = false;
                    }
                    Properties.Settings.Default.Save();
                    // Only a non-admin, who by the check above is deleting their own slot, is sent
                    // back to MainWindow2.
                    if (Properties.Settings.Default.AktuellerUser != Properties.Settings.Default.Admin)
                    {
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window != this)
                            {
                                window.Close();
                            }
                        }
                        MainWindow2 mW = new MainWindow2();
                        mW.Show();
                        this.Close();
                    } 
                }
            }
            else
            {
                MessageBox.Show("Sie sind nicht berechtigt, andere Benutzer zu entfernen!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // User 4 löschen
        private void btnDelUser4_Click(object sender, RoutedEventArgs e)
        {
            // Same permission test and admin handover as the other delete handlers, applied to
            // Name4 and the fields ending in 4.
            if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4 || Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Admin)
            {
                if (Properties.Settings.Default.Name4 == Properties.Settings.Default.Admin)
                {
                    AdminUebergebung aUeber = new AdminUebergebung();
                    aUeber.lblAktuellerUser.Content = Properties.Settings.Default.Name4;
                    this.Close();
                    aUeber.Show();
                }
                else
                {
                    Properties.Settings.Default.GMAdresse4 = "";
                    Properties.Settings.Default.GMHost4 = "";
                    Properties.Settings.Default.GMimap4 = "";
                    Properties.Settings.Default.GMpw4 = "";
                    Properties.Settings.Default.GMSig4 = "Gesendet mit Valsanex Mails";

                    Properties.Settings.Default.Name4 = "";
                    Properties.Settings.Default.Pin4 = 0;
                    Properties.Settings.Default.Passwort4 = "";
                    Properties.Settings.Default.EMailAdresse4 = "";
                    // The flag is cleared only when slot 4 was the last one with a name.
                    if (Properties.Settings.Default.Name == "" && Properties.Settings.Default.Name2 == "" && Properties.Settings.Default.Name3 == "" && Properties.Settings.Default.Name4 == "" && Properties.Settings.Default.Name5 == "")
                    {
                        Properties.Settings.Default.FirstRegristration = false;
                    }
                    Properties.Settings.Default.Save();
                    // An admin deleting someone else stays here, while a non-admin is sent to
                    // MainWindow2 after every other window is closed.
                    if (Properties.Settings.Default.AktuellerUser != Properties.Settings.Default.Admin)
                    {
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window != this)
                            {
                                window.Close();
                            }
                        }
                        MainWindow2 mW = new MainWindow2();
                        mW.Show();
                        this.Close();
                    }
                }
            }
            else
            {
                MessageBox.Show("Sie sind nicht berechtigt, andere Benutzer zu entfernen!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // User 5 löschen
        private void btnDelUser5_Click(object sender, RoutedEventArgs e)
        {
            // Grants access to the slot 5 owner or the admin, tested the same way as in the other
            // delete handlers.
            if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5 || Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Admin)
            {
                if (Properties.Settings.Default.Name5 == Properties.Settings.Default.Admin)
                {
                    AdminUebergebung aUeber = new AdminUebergebung();
                    aUeber.lblAktuellerUser.Content = Properties.Settings.Default.Name5;
                    this.Close();
                    aUeber.Show();
                }
                else
                {
                    // Slot 5 is cleared in the same way as the other slots, with its signature
                    // reset to the default text.
                    Properties.Settings.Default.GMAdresse5 = "";
                    Properties.Settings.Default.GMHost5 = "";
                    Properties.Settings.Default.GMimap5 = "";
                    Properties.Settings.Default.GMpw5 = "";
                    Properties.Settings.Default.GMSig5 = "Gesendet mit Valsanex Mails";

                    Properties.Settings.Default.Name5 = "";
                    Properties.Settings.Default.Pin5 = 0;
                    Properties.Settings.Default.Passwort5 = "";
                    Properties.Settings.Default.EMailAdresse5 = "";
                    if (Properties.Settings.Default.Name == "" && Properties.Settings.Default.Name2 == "" && Properties.Settings.Default.Name3 == "" && Properties.Settings.Default.Name4 == "" && Properties.Settings.Default.Name5 == "")
                    {
                        Properties.Settings.Default.FirstRegristration = false;
                    }
                    Properties.Settings.Default.Save();
                }
                if (Properties.Settings.Default.AktuellerUser != Properties.Settings.Default.Admin)
                {
                    foreach (Window window in Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow2 mW = new MainWindow2();
                    mW.Show();
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show("Sie sind nicht berechtigt, andere Benutzer zu entfernen!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // Benutzer 1 Einstellungen
        private void btnU1Set_Click(object sender, RoutedEventArgs e)
        {
            // The label text comes from the last timer tick, so an empty label means slot 1 had no
            // stored name at that refresh.
            if (lblUser1.Content.ToString() != "")
            {
                // Only the slot's own user may open this form. Unlike deletion, the admin gets no
                // exception here.
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                {
                    // The form is filled before Show so its boxes already hold the slot's values
                    // when it appears. This window closes afterwards, which stops its timer.
                    SettingForUsers sU = new SettingForUsers();
                    // The slot number is handed over only as label text. No other slot index is
                    // passed to the form.
                    sU.lblUser.Content = "Benutzer 1";
                    sU.tbName.Text = Properties.Settings.Default.Name;
                    // The PIN is stored as a number and shown as four digits, so a leading zero
                    // comes back. An unset PIN of 0 appears as "0000".
                    sU.tbPin.Text = Properties.Settings.Default.Pin.ToString("D4");
                    sU.tbEMail.Text = Properties.Settings.Default.EMailAdresse;
                    // The stored password is decrypted and put into a plain text box.
                    sU.tbPasswort.Text = Daten.Entschluesseln(Properties.Settings.Default.Passwort);
                    sU.Show();
                    this.Close();
                }
                else
                {
                    // The slot exists but belongs to someone other than the signed-in user.
                    MessageBox.Show("Bitte melden Sie sich mit Benutzer 1 an!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                // No name is stored for slot 1, so there is nothing to edit.
                MessageBox.Show("Achtung, es gibt noch keinen Benutzer 1 auf diesem Gerät", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            
        }

        // Benutzer 2 Einstellungen
        private void btnU2Set_Click(object sender, RoutedEventArgs e)
        {
            // Same checks and form filling as btnU1Set_Click, reading Name2 and the other fields
            // ending in 2.
            if (lblUser2.Content.ToString() != "")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                {
                    SettingForUsers sU = new SettingForUsers();
                    sU.lblUser.Content = "Benutzer 2";
                    sU.tbName.Text = Properties.Settings.Default.Name2;
                    // D4 sets a minimum of four digits. A stored 42 shows as 0042, and 12345 keeps
                    // all five of its digits.
                    sU.tbPin.Text = Properties.Settings.Default.Pin2.ToString("D4");
                    sU.tbEMail.Text = Properties.Settings.Default.EMailAdresse2;
                    // As with slot 1, the password text box receives the decrypted value of
                    // Passwort2.
                    sU.tbPasswort.Text = Daten.Entschluesseln(Properties.Settings.Default.Passwort2);
                    sU.Show();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Bitte melden Sie sich mit Benutzer 2 an!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Achtung, es gibt noch keinen Benutzer 2 auf diesem Gerät", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
           
        }

        // Benutzer 3 Einstellungen
        private void btnU3Set_Click(object sender, RoutedEventArgs e)
        {
            // Same checks and form filling as btnU1Set_Click, reading Name3 and the other fields
            // ending in 3.
            if (lblUser3.Content.ToString() != "")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                {
                    SettingForUsers sU = new SettingForUsers();
                    sU.lblUser.Content = "Benutzer 3";
                    sU.tbName.Text = Properties.Settings.Default.Name3;
                    // Padded to four digits in the same way as the other slots.
                    sU.tbPin.Text = Properties.Settings.Default.Pin3.ToString("D4");
                    sU.tbEMail.Text = Properties.Settings.Default.EMailAdresse3;
                    sU.tbPasswort.Text = Daten.Entschluesseln(Properties.Settings.Default.Passwort3);
                    sU.Show();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Bitte melden Sie sich mit Benutzer 3 an!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Achtung, es gibt noch keinen Benutzer 3 auf diesem Gerät", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        // Benutzer 4 Einstellungen
        private void btnU4Set_Click(object sender, RoutedEventArgs e)
        {
            // Same checks and form filling as btnU1Set_Click, reading Name4 and the other fields
            // ending in 4.
            if (lblUser4.Content.ToString() != "")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                {
                    SettingForUsers sU = new SettingForUsers();
                    sU.lblUser.Content = "Benutzer 4";
                    sU.tbName.Text = Properties.Settings.Default.Name4;
                    // Padded to four digits in the same way as the other slots.
                    sU.tbPin.Text = Properties.Settings.Default.Pin4.ToString("D4");
                    sU.tbEMail.Text = Properties.Settings.Default.EMailAdresse4;
                    sU.tbPasswort.Text = Daten.Entschluesseln(Properties.Settings.Default.Passwort4);
                    sU.Show();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Bitte melden Sie sich mit Benutzer 4 an!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Achtung, es gibt noch keinen Benutzer 4 auf diesem Gerät", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        // Benutzer 5 Einstellungen
        private void btnU5Set_Click(object sender, RoutedEventArgs e)
        {
            // Same checks and form filling as btnU1Set_Click, reading Name5 and the other fields
            // ending in 5.
            if (lblUser5.Content.ToString() != "")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                {
                    SettingForUsers sU = new SettingForUsers();
                    sU.lblUser.Content = "Benutzer 5";
                    sU.tbName.Text = Properties.Settings.Default.Name5;
                    // Padded to four digits in the same way as the other slots. An unset PIN of 0
                    // shows as 0000.
                    sU.tbPin.Text = Properties.Settings.Default.Pin5.ToString("D4");
                    sU.tbEMail.Text = Properties.Settings.Default.EMailAdresse5;
                    sU.tbPasswort.Text = Daten.Entschluesseln(Properties.Settings.Default.Passwort5);
                    sU.Show();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Bitte melden Sie sich mit Benutzer 5 an!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Achtung, es gibt noch keinen Benutzer 5 auf diesem Gerät", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
    }
}
