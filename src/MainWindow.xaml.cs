/*
 * Registers a new user into the first free slot of five user slots kept in the application
 * settings: name, 4-digit PIN, password and e-mail address. The PIN box is capped at four
 * characters as the user types. The two password entries each have a masked box and a plain-text
 * box whose handlers keep pw1 and pw2 up to date, and the show/hide buttons swap which box is
 * visible. On save, btnSave_Click picks the slot and runs every check, setting one flag per check.
 * If all flags are true it persists the slot and opens MainWindow2; otherwise it clears that
 * slot's fields and keeps this window open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Valsanex;
using OpenPop;

namespace Valsanex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Per-click validation flags for btnSave_Click. Each slot branch first sets all five to
        /// false, and each one becomes true only when its own check passes. The slot is saved only
        /// if all five end up true.
        /// </summary>
        private bool pinb = false;
        private bool pwb = false;
        private bool name = false;
        private bool MailAdrsse = false;
        private bool doppeltername = false;

        /// <summary>
        /// Current text of the first and second password entries, whichever control is visible. The
        /// PasswordBox and TextBox handlers both write here, and btnSave_Click reads only these
        /// fields, never the controls.
        /// </summary>
        string pw1 = "";
        string pw2 = "";

        public MainWindow()
        {
            InitializeComponent();
            // Starts with the plain-text password boxes hidden so the masked PasswordBoxes are
            // what the user sees; the two toggle buttons swap this later.
            this.tbPw1.Visibility = Visibility.Hidden;
            this.tbPw2.Visibility = Visibility.Hidden;
        }

        private void tbPin_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Cuts the text back to four characters. Assigning Text raises TextChanged again, so a
            // paste of "123456" becomes "12345", then re-enters this handler and becomes "1234".
            // The re-entry stops once the length is 4.
            if(tbPin.Text.Length > 4)
            {
                tbPin.Text = tbPin.Text.Remove(tbPin.Text.Length - 1);
                // Puts the caret at the end after trimming; a selection starting at the text's end
                // covers no characters, so the length argument selects nothing.
                tbPin.Select(tbPin.Text.Length, 4);
            }
        }

        /// <summary>
        /// Chooses the target slot by looking for the first empty name in settings, Name through
        /// Name5. For example, Name "A", Name2 "" and Name3 "C" selects slot 2. Then it validates
        /// the inputs and either saves the slot or rolls it back.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Slot 1 is chosen whenever Name is empty, whatever the other slots hold. So Name ""
            // with Name2 "B" still writes slot 1.
            if (Properties.Settings.Default.Name == "")
            {
                // Clears the flags so results left from an earlier failed click cannot count
                // toward this one.
                pinb = false;
                pwb = false;
                name = false;
                MailAdrsse = false;
                doppeltername = false;
                // The length test comes first, so a PIN like "12" only shows this message and
                // never reaches the parse.
                if(tbPin.Text.Length !=  4)
                {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    try
                    {
                        // NumberStyles.None accepts digits only, with no sign and no spaces.
                        // "12a4" or "-123" throws and lands in the catch. "0042" parses to 42, so
                        // leading zeros are not kept in the stored int.
                        Properties.Settings.Default.Pin = int.Parse(tbPin.Text, NumberStyles.None);
                        pinb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // Both lengths are evaluated, and either one below six rejects. For example,
                // "abcde" with "abcdef" shows this message. Equality is compared only when both
                // entries have at least six characters.
                if(pw1.Length < 6 | pw2.Length < 6)
                {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if(pw1 == pw2)
                {
                    try
                    {
                        // Stores the value returned by Daten.Verschluesseln(pw1), not pw1 itself.
                        // If that call throws, pwb stays false and the generic ERROR_001 box is
                        // shown.
                        Properties.Settings.Default.Passwort = Daten.Verschluesseln(pw1);
                        pwb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ERROR_001", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Ihr Passwort muss das selbe sein!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // Rejects only an empty name; a name of spaces passes.
                if(tbName.Text.Length > 0)
                {
                    name = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // Compares against the other four slots with case-sensitive string equality, so
                // "anna" and "Anna" are treated as different. Unused slots hold "", so an empty
                // name matches them here as well.
                if(tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name4 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    // The name is written to settings before the e-mail check runs. If any later
                    // check fails, the rollback branch clears it again.
                    Properties.Settings.Default.Name = tbName.Text;
                    doppeltername = true;
                }
                // The only e-mail rule is that the text contains an '@'; "x@" is accepted.
                if (tbEMailAdresse.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse = tbEMailAdresse.Text;
                    MailAdrsse = true;
                }
                else
                {
                    MessageBox.Show("Ihre E-Mail-Adresse muss ein @ enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }


                // Every check above runs even after an earlier one failed, so one click can raise
                // several warning boxes. Only here does the outcome decide between saving and
                // rolling back.
                if (pinb && pwb && name && MailAdrsse && doppeltername)
                {
                    MessageBox.Show("Ihre Informationen für Benutzer 1 wurden gespeichert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Properties.Settings.Default.FirstRegristration = true;
                    // The first user ever saved becomes Admin, because Admin is only filled while
                    // it is still empty.
                    if (Properties.Settings.Default.Admin == "")
                    {
                        Properties.Settings.Default.Admin = tbName.Text;
                    }
                    // Until Save, the assignments above exist only in memory; Save writes them to
                    // the settings store.
                    Properties.Settings.Default.Save();
                    pinb = true;
                    pwb = true;
                    name = true;
                    MailAdrsse = true;
                    doppeltername = true;
                    // The next window is created before this one closes and is shown afterwards.
                    MainWindow2 hauptfenster2 = new MainWindow2();
                    this.Close();
                    hauptfenster2.Show();
                }
                else
                {
                    // Resets every field of slot 1 that this click may have written, including a
                    // partly passed PIN or password, and saves that empty state. The window stays
                    // open so the user can correct the input and click again.
                    Properties.Settings.Default.Pin = 0;
                    Properties.Settings.Default.Passwort = "";
                    Properties.Settings.Default.Name = "";
                    Properties.Settings.Default.EMailAdresse = "";
                    Properties.Settings.Default.Save();
                }

            }
            else if (Properties.Settings.Default.Name2 == "" && Properties.Settings.Default.Name != "")
            {
                pinb = false;
                pwb = false;
                name = false;
                MailAdrsse = false;
                doppeltername = false;
                // Same PIN rule as slot 1; the value goes to Pin2.
                if (tbPin.Text.Length != 4)
                {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    try
                    {
                        Properties.Settings.Default.Pin2 = int.Parse(tbPin.Text, NumberStyles.None);
                        pinb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // Same password rules as slot 1; the value from Daten.Verschluesseln is stored in
                // Passwort2.
                if (pw1.Length < 6 | pw2.Length < 6)
                {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (pw1 == pw2)
                {
                    try
                    {
                        Properties.Settings.Default.Passwort2 = Daten.Verschluesseln(pw1);
                        pwb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ERROR_001", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Ihr Passwort muss das selbe sein!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                if (tbName.Text.Length > 0)
                {
                    name = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // Compares against the four other slots; the current slot's own Name2 is not part
                // of the comparison.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name4 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    doppeltername = true;
                    // Name2 is set before the e-mail check; the failure branch below clears it
                    // again.
                    Properties.Settings.Default.Name2 = tbName.Text;
                }
                if (tbEMailAdresse.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse2 = tbEMailAdresse.Text;
                    MailAdrsse = true;
                }
                else
                {
                    MessageBox.Show("Ihre E-Mail-Adresse muss ein @ enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }


                if (pinb && pwb && name && MailAdrsse && doppeltername)
                {
                    // The message names user 2. Admin is only filled here if no earlier
                    // registration has set it.
                    MessageBox.Show("Ihre Informationen für Benutzer 2 wurden gespeichert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Properties.Settings.Default.FirstRegristration = true;
                    if (Properties.Settings.Default.Admin == "")
                    {
                        Properties.Settings.Default.Admin = tbName.Text;
                    }
                    Properties.Settings.Default.Save();
                    pinb = true;
                    pwb = true;
                    name = true;
                    MailAdrsse = true;
                    doppeltername = true;
                    MainWindow2 hauptfenster2 = new MainWindow2();
                    this.Close();
                    hauptfenster2.Show();
                }
                else
                {
                    // Rolls back slot 2 only; slot 1's data is untouched by this branch.
                    Properties.Settings.Default.Pin2 = 0;
                    Properties.Settings.Default.Passwort2 = "";
                    Properties.Settings.Default.Name2 = "";
                    Properties.Settings.Default.EMailAdresse2 = "";
                    Properties.Settings.Default.Save();
                }

            }
            else if (Properties.Settings.Default.Name3 == "" && Properties.Settings.Default.Name2 != "")
            {
                pinb = false;
                pwb = false;
                name = false;
                MailAdrsse = false;
                doppeltername = false;
                if (tbPin.Text.Length != 4)
                {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    try
                    {
                        // PIN for slot 3, parsed with the same digits-only rule.
                        Properties.Settings.Default.Pin3 = int.Parse(tbPin.Text, NumberStyles.None);
                        pinb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                if (pw1.Length < 6 | pw2.Length < 6)
                {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (pw1 == pw2)
                {
                    try
                    {
                        Properties.Settings.Default.Passwort3 = Daten.Verschluesseln(pw1);
                        pwb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ERROR_001", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Ihr Passwort muss das selbe sein!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                if (tbName.Text.Length > 0)
                {
                    name = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // Duplicate check against Name, Name2, Name4 and Name5.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name4 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    Properties.Settings.Default.Name3 = tbName.Text;
                    doppeltername = true;
                }
                if (tbEMailAdresse.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse3 = tbEMailAdresse.Text;
                    MailAdrsse = true;
                }
                else
                {
                    MessageBox.Show("Ihre E-Mail-Adresse muss ein @ enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }


                // Saves slot 3 only when all five flags are true; the steps are the same as for
                // slots 1 and 2.
                if (pinb && pwb && name && MailAdrsse && doppeltername)
                {
                    MessageBox.Show("Ihre Informationen für Benutzer 3 wurden gespeichert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Properties.Settings.Default.FirstRegristration = true;
                    if (Properties.Settings.Default.Admin == "")
                    {
                        Properties.Settings.Default.Admin = tbName.Text;
                    }
                    Properties.Settings.Default.Save();
                    pinb = true;
                    pwb = true;
                    name = true;
                    MailAdrsse = true;
                    doppeltername = true;
                    MainWindow2 hauptfenster2 = new MainWindow2();
                    this.Close();
                    hauptfenster2.Show();
                }
                else
                {
                    // Clears slot 3's fields and saves so no partial registration remains.
                    Properties.Settings.Default.Pin3 = 0;
                    Properties.Settings.Default.Passwort3 = "";
                    Properties.Settings.Default.Name3 = "";
                    Properties.Settings.Default.EMailAdresse3 = "";
                    Properties.Settings.Default.Save();
                }
            }
            else if (Properties.Settings.Default.Name4 == "" && Properties.Settings.Default.Name3 != "")
            {
                pinb = false;
                pwb = false;
                name = false;
                MailAdrsse = false;
                doppeltername = false;
                if (tbPin.Text.Length != 4)
                {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    try
                    {
                        Properties.Settings.Default.Pin4 = int.Parse(tbPin.Text, NumberStyles.None);
                        pinb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                if (pw1.Length < 6 | pw2.Length < 6)
                {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (pw1 == pw2)
                {
                    try
                    {
                        Properties.Settings.Default.Passwort4 = Daten.Verschluesseln(pw1);
                        pwb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ERROR_001", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Ihr Passwort muss das selbe sein!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                if (tbName.Text.Length > 0)
                {
                    name = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // Duplicate check against Name, Name2, Name3 and Name5.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    Properties.Settings.Default.Name4 = tbName.Text;
                    doppeltername = true;
                }
                if (tbEMailAdresse.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse4 = tbEMailAdresse.Text;
                    MailAdrsse = true;
                }
                else
                {
                    MessageBox.Show("Ihre E-Mail-Adresse muss ein @ enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }


                // On success, persists slot 4 and hands over to MainWindow2.
                if (pinb && pwb && name && MailAdrsse && doppeltername)
                {
                    MessageBox.Show("Ihre Informationen für Benutzer 4 wurden gespeichert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Properties.Settings.Default.FirstRegristration = true;
                    if (Properties.Settings.Default.Admin == "")
                    {
                        Properties.Settings.Default.Admin = tbName.Text;
                    }
                    Properties.Settings.Default.Save();
                    pinb = true;
                    pwb = true;
                    name = true;
                    MailAdrsse = true;
                    doppeltername = true;
                    MainWindow2 hauptfenster2 = new MainWindow2();
                    this.Close();
                    hauptfenster2.Show();
                }
                else
                {
                    // Clears slot 4's fields and saves the empty state.
                    Properties.Settings.Default.Pin4 = 0;
                    Properties.Settings.Default.Passwort4 = "";
                    Properties.Settings.Default.Name4 = "";
                    Properties.Settings.Default.EMailAdresse4 = "";
                    Properties.Settings.Default.Save();
                }
            }
            else if (Properties.Settings.Default.Name5 == "" && Properties.Settings.Default.Name4 != "")
            {
                pinb = false;
                pwb = false;
                name = false;
                MailAdrsse = false;
                doppeltername = false;
                if (tbPin.Text.Length != 4)
                {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    try
                    {
                        Properties.Settings.Default.Pin5 = int.Parse(tbPin.Text, NumberStyles.None);
                        pinb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                if (pw1.Length < 6 | pw2.Length < 6)
                {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (pw1 == pw2)
                {
                    try
                    {
                        Properties.Settings.Default.Passwort5 = Daten.Verschluesseln(pw1);
                        pwb = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ERROR_001", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Ihr Passwort muss das selbe sein!", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                if (tbName.Text.Length > 0)
                {
                    name = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // Duplicate check against the four earlier slots.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name4)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    Properties.Settings.Default.Name5 = tbName.Text;
                    doppeltername = true;
                }
                if (tbEMailAdresse.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse5 = tbEMailAdresse.Text;
                    MailAdrsse = true;
                }
                else
                {
                    MessageBox.Show("Ihre E-Mail-Adresse muss ein @ enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                }


                // On success, persists slot 5 and hands over to MainWindow2.
                if (pinb && pwb && name && MailAdrsse && doppeltername)
                {
                    MessageBox.Show("Ihre Informationen für Benutzer 5 wurden gespeichert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Properties.Settings.Default.FirstRegristration = true;
                    if (Properties.Settings.Default.Admin == "")
                    {
                        Properties.Settings.Default.Admin = tbName.Text;
                    }
                    Properties.Settings.Default.Save();
                    pinb = true;
                    pwb = true;
                    name = true;
                    MailAdrsse = true;
                    doppeltername = true;
                    MainWindow2 hauptfenster2 = new MainWindow2();
                    this.Close();
                    hauptfenster2.Show();
                }
                else
                {
                    // Clears slot 5's fields and saves the empty state.
                    Properties.Settings.Default.Pin5 = 0;
                    Properties.Settings.Default.Passwort5 = "";
                    Properties.Settings.Default.Name5 = "";
                    Properties.Settings.Default.EMailAdresse5 = "";
                    Properties.Settings.Default.Save();
                }
            }
            else
            {
                // Only reached when all five names are non-empty, since every other combination
                // matches an earlier branch. Nothing is changed or saved, and the window stays
                // open.
                MessageBox.Show("Leider hat etwas nicht geklappt.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// The direction of the toggle comes from the button's caption text. The caption "anzeigen"
        /// shows the plain text; any other caption switches back to the masked box.
        /// </summary>
        private void btnpw1v_Click(object sender, RoutedEventArgs e)
        {
            if (this.btnpw1v.Content.ToString() == "anzeigen")
            {
                this.btnpw1v.Content = "ausblenden";
                this.tbPw1.Visibility = Visibility.Visible;
                this.pbPw1.Visibility = Visibility.Hidden;
                // Copies the current password into the visible text box. Assigning Text raises
                // tbPw1_TextChanged, which writes the same value back into pw1.
                this.tbPw1.Text = pw1;
            }
            else
            {
                this.btnpw1v.Content = "anzeigen";
                this.pbPw1.Visibility = Visibility.Visible;
                this.tbPw1.Visibility = Visibility.Hidden;
                // Copies pw1 back into the PasswordBox, since edits made in the plain-text box
                // changed only pw1. That assignment raises pbPw1_PasswordChanged with the same
                // value.
                this.pbPw1.Password = pw1;
            }
        }

        /// <summary>
        /// Same toggle for the second password entry, using pw2, tbPw2 and pbPw2.
        /// </summary>
        private void btnpw2v_Click(object sender, RoutedEventArgs e)
        {
            if (this.btnpw2v.Content.ToString() == "anzeigen")
            {
                this.btnpw2v.Content = "ausblenden";
                this.tbPw2.Visibility = Visibility.Visible;
                this.pbPw2.Visibility = Visibility.Hidden;
                // Shows pw2 in plain text; the resulting TextChanged event writes the same value
                // back to pw2.
                this.tbPw2.Text = pw2;
            }
            else
            {
                this.btnpw2v.Content = "anzeigen";
                this.tbPw2.Visibility = Visibility.Hidden;
                this.pbPw2.Visibility = Visibility.Visible;
                // Puts pw2 back into the masked box so it matches edits made while the plain text
                // was visible.
                this.pbPw2.Password = pw2;
            }
        }

        /// <summary>
        /// Keeps pw1 in step with the masked box. This also fires when the toggle assigns Password.
        /// </summary>
        private void pbPw1_PasswordChanged(object sender, RoutedEventArgs e)
        {
            pw1 = pbPw1.Password;
        }

        private void pbPw2_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Keeps pw2 in step with the second masked box.
            pw2 = pbPw2.Password;
        }

        private void tbPw1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps pw1 in step with the plain-text box. This also fires when the toggle assigns
            // Text, so the last-visible control's content always wins.
            pw1 = this.tbPw1.Text;
        }

        private void tbPw2_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps pw2 in step with the second plain-text box.
            pw2 = this.tbPw2.Text;
        }
    }
}
