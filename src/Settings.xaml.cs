/*
 * Opens the settings menu for the user named in AktuellerUser and hands that user's stored account
 * values to the SettingsGM window. The constructor calls Deklaration, which fills five fields
 * through VoidValue. VoidValue finds the slot whose Name setting equals AktuellerUser and returns
 * the matching GM setting. btnGM_Click copies the fields into a new SettingsGM before closing this
 * window, and btnUsers_Click switches to the Users window.
 */
using System.Windows;
using System.Windows.Controls;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für Settings.xaml
    /// </summary>
    public partial class Settings : Window
    {
        /// <summary>
        /// Cached once in the constructor; they are not re-read if settings change while this
        /// window is open.
        /// </summary>
        private string vAdresse, vHost, vPop, vPassword, vSignierung;

        public Settings()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the fields are filled before any button can be
            // clicked.
            Deklaration();
        }
        private void btnUsers_Click(object sender, RoutedEventArgs e)
        {
            Users users = new Users();
            this.Close();
            users.Show();
        }
        private void btnGM_Click(object sender, RoutedEventArgs e)
        {
            SettingsGM settingsGM = new SettingsGM();
            // The password goes both into the PasswordBox and into pw, since the value of Password
            // cannot be bound in WPF.
            settingsGM.tbAdresse.Text = vAdresse; settingsGM.tbHost.Text = vHost; settingsGM.tbPop.Text = vPop; settingsGM.pbPw.Password = vPassword; settingsGM.pw = vPassword; settingsGM.tbSignierung.Text = vSignierung;

            // These v-fields get the same values as the controls above, giving SettingsGM a copy
            // of the values as they were loaded.
            settingsGM.vPw = vPassword;
            settingsGM.vAdresse = vAdresse;
            settingsGM.vHost = vHost;
            settingsGM.vPop = vPop;
            settingsGM.vSig = vSignierung;
            // All values are copied before Close, so the new window does not depend on this one.
            this.Close();
            settingsGM.Show();
        }
        private void Deklaration()
        {
            vAdresse = VoidValue("adresse");
            vHost = VoidValue("host");
            // The key "imap" fills vPop, which SettingsGM shows in tbPop.
            vPop = VoidValue("imap");
            vPassword = VoidValue("password");
            vSignierung = VoidValue("signierung");
        }
        /// <summary>
        /// Maps a key to the current user's setting. Slots are tried in order Name to Name5 and the
        /// first name equal to AktuellerUser wins, so if two slots share a name, the lower slot's
        /// values are used. Example: AktuellerUser equals Name3 and key "host" returns GMHost3.
        /// </summary>
        private string VoidValue(string valuen)
        {
            string returnValue = "";
            // An unknown key matches no branch and returns an empty string.
            if (valuen == "adresse")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name) { returnValue = Properties.Settings.Default.GMAdresse; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2) { returnValue = Properties.Settings.Default.GMAdresse2; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3) { returnValue = Properties.Settings.Default.GMAdresse3; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4) { returnValue = Properties.Settings.Default.GMAdresse4; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5) { returnValue = Properties.Settings.Default.GMAdresse5; }
            }
            else if(valuen == "imap")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name) { returnValue = Properties.Settings.Default.GMimap; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2) { returnValue = Properties.Settings.Default.GMimap2; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3) { returnValue = Properties.Settings.Default.GMimap3; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4) { returnValue = Properties.Settings.Default.GMimap4; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5) { returnValue = Properties.Settings.Default.GMimap5;}
            }
            else if(valuen == "password")
            {
                // Only the password passes through Daten.Entschluesseln; the other keys return the
                // stored string as it is.
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name) { returnValue = Daten.Entschluesseln(Properties.Settings.Default.GMpw); }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2) { returnValue = Daten.Entschluesseln(Properties.Settings.Default.GMpw2); }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3) { returnValue = Daten.Entschluesseln(Properties.Settings.Default.GMpw3); }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4) { returnValue = Daten.Entschluesseln(Properties.Settings.Default.GMpw4); }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5) { returnValue = Daten.Entschluesseln(Properties.Settings.Default.GMpw5); }
            }
            else if (valuen == "host")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name) { returnValue = Properties.Settings.Default.GMHost; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2) { returnValue = Properties.Settings.Default.GMHost2; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3) { returnValue = Properties.Settings.Default.GMHost3; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4) { returnValue = Properties.Settings.Default.GMHost4; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5) { returnValue = Properties.Settings.Default.GMHost5; }
            }
            else if(valuen == "signierung")
            {
                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name) { returnValue = Properties.Settings.Default.GMSig; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2) { returnValue = Properties.Settings.Default.GMSig2; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3) { returnValue = Properties.Settings.Default.GMSig3; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4) { returnValue = Properties.Settings.Default.GMSig4; }
                else if(Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5) { returnValue = Properties.Settings.Default.GMSig5; }
            }
            // Still empty when AktuellerUser matches none of the five names, so SettingsGM then
            // opens with blank fields.
            return returnValue;
        }
    }
}
