/*
 * Edits the mail account settings (address, host, the value in tbPop, password and signature) for
 * whichever of up to five profile slots AktuellerUser matches, and stores them in the numbered
 * Properties.Settings entries. The password is held in the pw field, which the TextBox and
 * PasswordBox change handlers keep current, and btnShowPw_Click switches which of the two controls
 * is visible. The fields vPw, vAdresse, vHost, vPop and vSig are the baseline that the current
 * input is compared with. btnSave_Click writes the input and then refreshes that baseline. Leaving
 * through the back button or closing the window asks about discarding when the input differs from
 * the baseline, and saves when the answer is No.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Valsanex
{
    public partial class SettingsGM : Window
    {
        /// <summary>
        /// Current password text. Both tbPw_TextChanged and pbPw_PasswordChanged update it, so it
        /// is correct whichever control is shown. This is the value passed to Daten.Verschluesseln
        /// when saving.
        /// </summary>
        public string pw;
        /// <summary>
        /// Baseline values for detecting unsaved edits. Every leave and close path compares them
        /// with pw and the text boxes, and btnSave_Click reassigns them after writing so the next
        /// comparison finds no difference.
        /// </summary>
        public string vPw;
        public string vAdresse;
        public string vHost;
        public string vPop;
        public string vSig;

        public SettingsGM()
        {
            // InitializeComponent creates tbPw and the other named controls, so it has to run
            // before the next line touches tbPw.
            InitializeComponent();
            tbPw.Visibility = Visibility.Hidden; //benötig beim "Objekt-Hide" - lässt sonst das tbPw zu sehen
        }


        /// <summary>
        /// Navigates back to either a new Settings window or a new GMHaupt, chosen by the button's
        /// current caption; a caption matching neither string does nothing. If there are unsaved
        /// edits it first asks whether to discard them. Yes leaves without writing anything, and No
        /// writes the input into the current profile's slot and then leaves.
        /// </summary>
        private void btnBackToSettings_Click(object sender, RoutedEventArgs e)
        {
            // The caption is compared with exact literal strings, so any change to the button's
            // Content text changes which branch runs, or makes neither run.
            if (btnBackToSettings.Content.ToString() == "Zurück zu Einstellungen")
            {
                // Any difference between a baseline field and pw or one of the four text boxes
                // counts as an edit. String inequality is ordinal, so a change in case or
                // whitespace also triggers the prompt.
                if (vPw != pw || vHost != tbHost.Text || vPop != tbPop.Text || vAdresse != tbAdresse.Text || vSig != tbSignierung.Text)
                {
                    // Answering Yes here means discard: the window closes and no setting is
                    // written.
                    if (MessageBox.Show("Möchten Sie Ihre Änderungen wirklich verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        Settings Einstell = new Settings();
                        // Without this, Close() would raise Window_Closing, which runs the same
                        // comparison against the unchanged baseline and would show the discard
                        // prompt a second time.
                        Closing -= Window_Closing;
                        this.Close();
                        Einstell.Show();
                        return;
                    }
                    else
                    {
                        // The slot is chosen by comparing AktuellerUser with Name, Name2 … Name5
                        // in that order, and the first match wins. For example, if AktuellerUser
                        // equals Name3, the input goes to EMailAdresse3, GMAdresse3, GMHost3,
                        // GMimap3, GMpw3 and GMSig3. If no name matches, nothing is written and
                        // navigation still proceeds.
                        if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                        {
                            // The address is written to both EMailAdresse and GMAdresse of the
                            // slot, and the text of tbPop is stored under GMimap.
                            Properties.Settings.Default.EMailAdresse = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse = tbAdresse.Text;
                            Properties.Settings.Default.GMHost = tbHost.Text;
                            Properties.Settings.Default.GMimap = tbPop.Text;
                            // The stored password is the result of Daten.Verschluesseln(pw), not
                            // pw itself.
                            Properties.Settings.Default.GMpw = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig = tbSignierung.Text;
                            // Save() persists the assigned values. Without it they would stay in
                            // memory only for the current run.
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                        {
                            Properties.Settings.Default.EMailAdresse2 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse2 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost2 = tbHost.Text;
                            Properties.Settings.Default.GMimap2 = tbPop.Text;
                            Properties.Settings.Default.GMpw2 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig2 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                        {
                            Properties.Settings.Default.EMailAdresse3 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse3 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost3 = tbHost.Text;
                            Properties.Settings.Default.GMimap3 = tbPop.Text;
                            Properties.Settings.Default.GMpw3 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig3 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                        {
                            Properties.Settings.Default.EMailAdresse4 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse4 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost4 = tbHost.Text;
                            Properties.Settings.Default.GMimap4 = tbPop.Text;
                            Properties.Settings.Default.GMpw4 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig4 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                        {
                            Properties.Settings.Default.EMailAdresse5 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse5 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost5 = tbHost.Text;
                            Properties.Settings.Default.GMimap5 = tbPop.Text;
                            Properties.Settings.Default.GMpw5 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig5 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }

                        // The close prompt is unhooked before the window closes, so Window_Closing
                        // does not ask again on this path.
                        Settings Einstell = new Settings();
                        Closing -= Window_Closing;
                        this.Close();
                        Einstell.Show();
                        return;
                    }
                }
                // No edits were detected, so the window returns to Settings without a prompt.
                Settings Einstell2 = new Settings();
                Closing -= Window_Closing;
                this.Close();
                Einstell2.Show();
            }
            else if (this.btnBackToSettings.Content.ToString() == "Zurück zu Valsanex Mails")
            {
                // This is the same unsaved-edit check as the Settings branch, but the destination
                // is a new GMHaupt instead.
                if (vPw != pw || vHost != tbHost.Text || vPop != tbPop.Text || vAdresse != tbAdresse.Text || vSig != tbSignierung.Text)
                {
                    if (MessageBox.Show("Möchten Sie Ihre Änderungen wirklich verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        // GMHaupt is created before this window closes so that its tbInhalt can be
                        // pre-filled first.
                        GMHaupt temp = new GMHaupt();

                        // tbInhalt is filled with two line breaks followed by the stored signature
                        // of the matched slot. On Yes this is the previously saved signature, not
                        // the discarded text in tbSignierung. If no slot matches, tbInhalt keeps
                        // whatever GMHaupt gave it.
                        if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig2;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig3;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig4;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig5;

                        // Unhooked before Close so that Window_Closing does not repeat the discard
                        // prompt.
                        Closing -= Window_Closing;
                        this.Close();
                        temp.Show();
                        return;
                    }
                    else
                    {
                        // No keeps the edits. They are saved to the slot first, so the signature
                        // read further down for tbInhalt is the one just typed.
                        if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                        {
                            Properties.Settings.Default.EMailAdresse = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse = tbAdresse.Text;
                            Properties.Settings.Default.GMHost = tbHost.Text;
                            Properties.Settings.Default.GMimap = tbPop.Text;
                            Properties.Settings.Default.GMpw = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                        {
                            Properties.Settings.Default.EMailAdresse2 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse2 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost2 = tbHost.Text;
                            Properties.Settings.Default.GMimap2 = tbPop.Text;
                            Properties.Settings.Default.GMpw2 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig2 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                        {
                            Properties.Settings.Default.EMailAdresse3 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse3 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost3 = tbHost.Text;
                            Properties.Settings.Default.GMimap3 = tbPop.Text;
                            Properties.Settings.Default.GMpw3 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig3 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                        {
                            Properties.Settings.Default.EMailAdresse4 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse4 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost4 = tbHost.Text;
                            Properties.Settings.Default.GMimap4 = tbPop.Text;
                            Properties.Settings.Default.GMpw4 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig4 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                        {
                            Properties.Settings.Default.EMailAdresse5 = tbAdresse.Text;
                            Properties.Settings.Default.GMAdresse5 = tbAdresse.Text;
                            Properties.Settings.Default.GMHost5 = tbHost.Text;
                            Properties.Settings.Default.GMimap5 = tbPop.Text;
                            Properties.Settings.Default.GMpw5 = Daten.Verschluesseln(pw);
                            Properties.Settings.Default.GMSig5 = tbSignierung.Text;
                            Properties.Settings.Default.Save();
                        }

                        // Created after Save(), so filling tbInhalt below reads the newly stored
                        // signature of the slot.
                        GMHaupt temp = new GMHaupt();

                        if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig2;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig3;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig4;
                        else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                            temp.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig5;

                        Closing -= Window_Closing;
                        this.Close();
                        temp.Show();
                        return;
                    }
                }

                // No edits were detected, so GMHaupt opens directly, with tbInhalt filled from the
                // stored signature of the matched slot.
                GMHaupt temp2 = new GMHaupt();

                if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                    temp2.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig;
                else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                    temp2.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig2;
                else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                    temp2.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig3;
                else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                    temp2.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig4;
                else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                    temp2.tbInhalt.Text = Environment.NewLine + Environment.NewLine + Properties.Settings.Default.GMSig5;

                // Unhooked as on the other paths, so leaving this way never triggers the closing
                // prompt.
                Closing -= Window_Closing;
                this.Close();
                temp2.Show();
            }
        }

        /// <summary>
        /// Switches between the masked PasswordBox and the plain TextBox according to the button's
        /// caption. The value is copied from pw into the control being shown. Setting tbPw.Text or
        /// pbPw.Password raises that control's change handler, which writes the same value back
        /// into pw, so the field stays consistent.
        /// </summary>
        private void btnShowPw_Click(object sender, RoutedEventArgs e)
        {
            if (btnShowPw.Content.ToString() == "anzeigen")
            {
                pbPw.Visibility = Visibility.Hidden;
                tbPw.Visibility = Visibility.Visible;
                tbPw.Text = pw;
                this.btnShowPw.Content = "ausblenden";
                return;
            }
            else if (btnShowPw.Content.ToString() == "ausblenden")
            {
                tbPw.Visibility = Visibility.Hidden;
                pbPw.Visibility = Visibility.Visible;
                // Copying pw back into pbPw carries over any edit made while the plain text box
                // was visible.
                pbPw.Password = pw;
               this.btnShowPw.Content = "anzeigen";
                return;
            }
        }

        private void tbPw_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps pw current while the plain text box is the visible editor.
            pw = tbPw.Text;
        }

        private void pbPw_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Keeps pw current while the masked box is the visible editor. PasswordBox.Password is
            // not a bindable dependency property, so the value is copied through this event.
            pw = pbPw.Password;

        }

        /// <summary>
        /// Writes the input into the slot matching AktuellerUser, using the same field mapping as
        /// the back-button and closing paths, then confirms with a message. The confirmation
        /// appears even when no slot matched and nothing was written.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
            {
                Properties.Settings.Default.EMailAdresse = tbAdresse.Text;
                Properties.Settings.Default.GMAdresse = tbAdresse.Text;
                Properties.Settings.Default.GMHost = tbHost.Text;
                Properties.Settings.Default.GMimap = tbPop.Text;
                // As on the other paths, pw goes through Daten.Verschluesseln before it is stored
                // in GMpw.
                Properties.Settings.Default.GMpw = Daten.Verschluesseln(pw);
                Properties.Settings.Default.GMSig = tbSignierung.Text;
                Properties.Settings.Default.Save();
            }
            else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
            {
                Properties.Settings.Default.EMailAdresse2 = tbAdresse.Text;
                Properties.Settings.Default.GMAdresse2 = tbAdresse.Text;
                Properties.Settings.Default.GMHost2 = tbHost.Text;
                Properties.Settings.Default.GMimap2 = tbPop.Text;
                Properties.Settings.Default.GMpw2 = Daten.Verschluesseln(pw);
                Properties.Settings.Default.GMSig2 = tbSignierung.Text;
                Properties.Settings.Default.Save();
            }
            else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
            {
                Properties.Settings.Default.EMailAdresse3 = tbAdresse.Text;
                Properties.Settings.Default.GMAdresse3 = tbAdresse.Text;
                Properties.Settings.Default.GMHost3 = tbHost.Text;
                Properties.Settings.Default.GMimap3 = tbPop.Text;
                Properties.Settings.Default.GMpw3 = Daten.Verschluesseln(pw);
                Properties.Settings.Default.GMSig3 = tbSignierung.Text;
                Properties.Settings.Default.Save();
            }
            else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
            {
                Properties.Settings.Default.EMailAdresse4 = tbAdresse.Text;
                Properties.Settings.Default.GMAdresse4 = tbAdresse.Text;
                Properties.Settings.Default.GMHost4 = tbHost.Text;
                Properties.Settings.Default.GMimap4 = tbPop.Text;
                Properties.Settings.Default.GMpw4 = Daten.Verschluesseln(pw);
                Properties.Settings.Default.GMSig4 = tbSignierung.Text;
                Properties.Settings.Default.Save();
            }
            else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
            {
                Properties.Settings.Default.EMailAdresse5 = tbAdresse.Text;
                Properties.Settings.Default.GMAdresse5 = tbAdresse.Text;
                Properties.Settings.Default.GMHost5 = tbHost.Text;
                Properties.Settings.Default.GMimap5 = tbPop.Text;
                Properties.Settings.Default.GMpw5 = Daten.Verschluesseln(pw);
                Properties.Settings.Default.GMSig5 = tbSignierung.Text;
                Properties.Settings.Default.Save();
            }

            MessageBox.Show("Ihre Information wuden gesichert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // Refreshing the baseline after saving makes the next unsaved-edit check find no
            // difference, so leaving right after a save does not prompt.
            vPw = pw;
            vAdresse = tbAdresse.Text;
            vHost = tbHost.Text;
            vPop = tbPop.Text;
            vSig = tbSignierung.Text;
        }

        /// <summary>
        /// Runs on every close except those started by btnBackToSettings_Click, which unhooks it
        /// first. If there are edits, it asks about discarding: Yes lets the close go ahead without
        /// writing, and No saves to the matched slot. e.Cancel is never set, so the window closes
        /// whichever answer is given. With no edits it closes without a prompt.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (vPw != pw || vHost != tbHost.Text || vPop != tbPop.Text || vAdresse != tbAdresse.Text || vSig != tbSignierung.Text)
            {
                // The question concerns discarding, so Yes is the branch that leaves the stored
                // settings untouched.
                if (MessageBox.Show("Möchten Sie Ihre Änderungen wirklich verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    return;
                }
                else
                {
                    // Same slot mapping as btnSave_Click. The baseline fields are not refreshed
                    // here because the window is closing.
                    if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                    {
                        Properties.Settings.Default.EMailAdresse = tbAdresse.Text;
                        Properties.Settings.Default.GMAdresse = tbAdresse.Text;
                        Properties.Settings.Default.GMHost = tbHost.Text;
                        Properties.Settings.Default.GMimap = tbPop.Text;
                        Properties.Settings.Default.GMpw = Daten.Verschluesseln(pw);
                        Properties.Settings.Default.GMSig = tbSignierung.Text;
                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                    {
                        Properties.Settings.Default.EMailAdresse2 = tbAdresse.Text;
                        Properties.Settings.Default.GMAdresse2 = tbAdresse.Text;
                        Properties.Settings.Default.GMHost2 = tbHost.Text;
                        Properties.Settings.Default.GMimap2 = tbPop.Text;
                        Properties.Settings.Default.GMpw2 = Daten.Verschluesseln(pw);
                        Properties.Settings.Default.GMSig2 = tbSignierung.Text;
                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                    {
                        Properties.Settings.Default.EMailAdresse3 = tbAdresse.Text;
                        Properties.Settings.Default.GMAdresse3 = tbAdresse.Text;
                        Properties.Settings.Default.GMHost3 = tbHost.Text;
                        Properties.Settings.Default.GMimap3 = tbPop.Text;
                        Properties.Settings.Default.GMpw3 = Daten.Verschluesseln(pw);
                        Properties.Settings.Default.GMSig3 = tbSignierung.Text;
                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                    {
                        Properties.Settings.Default.EMailAdresse4 = tbAdresse.Text;
                        Properties.Settings.Default.GMAdresse4 = tbAdresse.Text;
                        Properties.Settings.Default.GMHost4 = tbHost.Text;
                        Properties.Settings.Default.GMimap4 = tbPop.Text;
                        Properties.Settings.Default.GMpw4 = Daten.Verschluesseln(pw);
                        Properties.Settings.Default.GMSig4 = tbSignierung.Text;
                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                    {
                        Properties.Settings.Default.EMailAdresse5 = tbAdresse.Text;
                        Properties.Settings.Default.GMAdresse5 = tbAdresse.Text;
                        Properties.Settings.Default.GMHost5 = tbHost.Text;
                        Properties.Settings.Default.GMimap5 = tbPop.Text;
                        Properties.Settings.Default.GMpw5 = Daten.Verschluesseln(pw);
                        Properties.Settings.Default.GMSig5 = tbSignierung.Text;
                        Properties.Settings.Default.Save();
                    }

                    return;
                }
            }

        }
    }

}
