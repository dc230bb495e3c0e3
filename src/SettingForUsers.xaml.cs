/*
 * Edits the PIN, password, name and e-mail address of one of five user slots kept in
 * Properties.Settings.Default, choosing the slot by the caption of lblUser. SaveSettingsv runs
 * every check in turn and writes each passing value into the in-memory settings right away. It
 * calls Save only when all five checks pass, and calls Reload otherwise. A refused save can
 * therefore show several warning boxes in one click. tbPin_TextChanged keeps the PIN box to at
 * most four characters, and Button_Click goes back to the Users window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für SettingForUsers.xaml
    /// </summary>
    public partial class SettingForUsers : Window
    {
        public SettingForUsers()
        {
            InitializeComponent();
        }

        private void btnSaveSettings_Click(object sender, RoutedEventArgs e)
        {
            SaveSettingsv();
        }

        /// <summary>
        /// The Users window is created first, then this window closes and the new one is shown.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Users users = new Users();
            this.Close();
            users.Show();
        }
        /// <summary>
        /// Setting Text below raises TextChanged again, but the text is then four characters long
        /// and passes through unchanged.
        /// </summary>
        private void tbPin_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (tbPin.Text.Length >= 5)
            {
                if (tbPin.Text.Length > 4)
                {
                    // Removes the final character, so typing a fifth digit into "1234" leaves
                    // "1234".
                    tbPin.Text = tbPin.Text.Remove(tbPin.Text.Length - 1);
                    // Moves the caret to the end after the text is replaced, so typing goes on
                    // after the fourth character.
                    tbPin.Select(tbPin.Text.Length, 4);
                }
            }
        }
        /// <summary>
        /// The five flags track the checks: s1 PIN, s2 password, s3 non-empty name, s4 e-mail, s5
        /// name not held by another slot. All five must be true to save.
        /// </summary>
        private void SaveSettingsv()
        {
            bool s1 = false;
            bool s2 = false;
            bool s3 = false;
            bool s4 = false;
            bool s5 = false;
            // The caption picks the slot; each branch runs the same steps on its own Pin,
            // Passwort, Name and EMailAdresse settings.
            if (lblUser.Content.ToString() == "Benutzer 1")
            {
                // A length other than 4 is refused before parsing, so at most 9999 reaches
                // int.Parse and it cannot overflow.
                if (tbPin.Text.Length != 4) {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else {
                    try{
                        // NumberStyles.None accepts digits only, so signs, spaces or letters throw
                        // and land in the catch. Because the result is stored as an int, "0042" is
                        // stored as 42.
                        Properties.Settings.Default.Pin = int.Parse(tbPin.Text, NumberStyles.None);
                        s1 = true;
                    }catch(Exception){
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                // Only the length is checked: six characters of any kind pass.
                if (tbPasswort.Text.Length < 6) {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else{
                    try{
                        // The value returned by Daten.Verschluesseln is stored instead of the
                        // typed text; if that call throws, s2 stays false and ERROR_005 is shown.
                        Properties.Settings.Default.Passwort = Daten.Verschluesseln(tbPasswort.Text);
                        s2 = true;
                    }catch(Exception){
                        MessageBox.Show("ERROR_005", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                // An empty name fails here, but the uniqueness check below still runs and can
                // write the empty name to Name. A later Reload takes that write back.
                if (tbName.Text.Length > 0)
                {
                    s3 = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // The slot's own Name is not compared, so saving an unchanged name passes.
                // Comparisons use ordinal string equality, so "Anna" and "anna" count as different
                // names.
                if (tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name4 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    Properties.Settings.Default.Name = tbName.Text;
                    s5 = true;
                }
                // The only e-mail rule is that the text contains "@"; "a@" passes.
                if (tbEMail.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse = tbEMail.Text;
                    s4 = true;
                }else{
                    MessageBox.Show("Ihre E-Mail-Adresse MUSS ein @ enthalten!","ACHTUNG",MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // This branch is reached only when all five checks passed in this click.
                if (s1){
                    if (s2){
                        if (s3){
                            if (s4){
                                if (s5){
                                    MessageBox.Show("Ihre Informationen für Benutzer 1 wurden aktuallisiert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                    // Compared before AktuellerUser is overwritten: if the current
                                    // user is the admin, the admin entry follows the rename. Doing
                                    // this after the next line would compare against the new name.
                                    if (Properties.Settings.Default.Admin == Properties.Settings.Default.AktuellerUser)
                                        Properties.Settings.Default.Admin = tbName.Text;
                                    // AktuellerUser is set to the saved name, so the current user
                                    // stays matched by name to the edited slot.
                                    Properties.Settings.Default.AktuellerUser = tbName.Text;
                                    // Save writes everything set in memory above, including Pin,
                                    // Passwort, Name and EMailAdresse, to the stored user
                                    // settings.
                                    Properties.Settings.Default.Save();
                                }
                            }
                        }
                    }
                }
                if (!(s1 && s2 && s3 && s4 && s5)){
                    // A refused save takes back what the checks above already set in memory.
                    Properties.Settings.Default.Reload();
                }
                s1 = false;s2 = false;s3 = false;s4 = false;s5 = false;
            }
            else if(lblUser.Content.ToString() == "Benutzer 2")
            {
                // Same sequence as the Benutzer 1 branch, writing Pin2, Passwort2, Name2 and
                // EMailAdresse2.
                if (tbPin.Text.Length != 4) {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else {
                    try{
                        Properties.Settings.Default.Pin2 = int.Parse(tbPin.Text, NumberStyles.None);
                        s1 = true;
                    }catch(Exception){
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                if (tbPasswort.Text.Length < 6) {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else{
                    try{
                        Properties.Settings.Default.Passwort2 = Daten.Verschluesseln(tbPasswort.Text);
                        s2 = true;
                    }catch(Exception){
                        MessageBox.Show("ERROR_005", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                if (tbName.Text.Length > 0)
                {
                    s3 = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // Uniqueness is checked against the other four slots, leaving out Name2 itself.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name4 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    Properties.Settings.Default.Name2 = tbName.Text;
                    s5 = true;
                }
                if (tbEMail.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse2 = tbEMail.Text;
                    s4 = true;
                }else{
                    MessageBox.Show("Ihre E-Mail-Adresse MUSS ein @ enthalten!","ACHTUNG",MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                if (s1){
                    if (s2){
                        if (s3){
                            if (s4){
                                if (s5){
                                    MessageBox.Show("Ihre Informationen für Benutzer 2 wurden aktuallisiert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                    if (Properties.Settings.Default.Admin == Properties.Settings.Default.AktuellerUser)
                                        Properties.Settings.Default.Admin = tbName.Text;
                                    Properties.Settings.Default.AktuellerUser = tbName.Text;
                                    Properties.Settings.Default.Save();
                                }
                            }
                        }
                    }
                }
                if (!(s1 && s2 && s3 && s4 && s5)){
                    Properties.Settings.Default.Reload();
                }
                s1 = false;s2 = false;s3 = false;s4 = false;s5 = false;
            }
            else if(lblUser.Content.ToString() == "Benutzer 3")
            {
                // Same sequence for slot 3: Pin3, Passwort3, Name3, EMailAdresse3.
                if (tbPin.Text.Length != 4) {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else {
                    try{
                        Properties.Settings.Default.Pin3 = int.Parse(tbPin.Text, NumberStyles.None);
                        s1 = true;
                    }catch(Exception){
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                if (tbPasswort.Text.Length < 6) {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else{
                    try{
                        Properties.Settings.Default.Passwort3 = Daten.Verschluesseln(tbPasswort.Text);
                        s2 = true;
                    }catch(Exception){
                        MessageBox.Show("ERROR_005", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                if (tbName.Text.Length > 0)
                {
                    s3 = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // Uniqueness is checked against Name, Name2, Name4 and Name5.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name4 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    Properties.Settings.Default.Name3 = tbName.Text;
                    s5 = true;
                }
                if (tbEMail.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse3 = tbEMail.Text;
                    s4 = true;
                }else{
                    MessageBox.Show("Ihre E-Mail-Adresse MUSS ein @ enthalten!","ACHTUNG",MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                if (s1){
                    if (s2){
                        if (s3){
                            if (s4){
                                if (s5){
                                    MessageBox.Show("Ihre Informationen für Benutzer 3 wurden aktuallisiert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                    if (Properties.Settings.Default.Admin == Properties.Settings.Default.AktuellerUser)
                                        Properties.Settings.Default.Admin = tbName.Text;
                                    Properties.Settings.Default.AktuellerUser = tbName.Text;
                                    Properties.Settings.Default.Save();
                                }
                            }
                        }
                    }
                }
                if (!(s1 && s2 && s3 && s4 && s5)){
                    Properties.Settings.Default.Reload();
                }
                s1 = false;s2 = false;s3 = false;s4 = false;s5 = false;
            }
            else if(lblUser.Content.ToString() == "Benutzer 4")
            {
                // Same sequence for slot 4: Pin4, Passwort4, Name4, EMailAdresse4.
                if (tbPin.Text.Length != 4) {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else {
                    try{
                        Properties.Settings.Default.Pin4 = int.Parse(tbPin.Text, NumberStyles.None);
                        s1 = true;
                    }catch(Exception){
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                if (tbPasswort.Text.Length < 6) {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else{
                    try{
                        Properties.Settings.Default.Passwort4 = Daten.Verschluesseln(tbPasswort.Text);
                        s2 = true;
                    }catch(Exception){
                        MessageBox.Show("ERROR_005", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                if (tbName.Text.Length > 0)
                {
                    s3 = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // Uniqueness is checked against Name, Name2, Name3 and Name5.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name5)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    Properties.Settings.Default.Name4 = tbName.Text;
                    s5 = true;
                }
                if (tbEMail.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse4 = tbEMail.Text;
                    s4 = true;
                }else{
                    MessageBox.Show("Ihre E-Mail-Adresse MUSS ein @ enthalten!","ACHTUNG",MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                if (s1){
                    if (s2){
                        if (s3){
                            if (s4){
                                if (s5){
                                    MessageBox.Show("Ihre Informationen für Benutzer 4 wurden aktuallisiert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                    if (Properties.Settings.Default.Admin == Properties.Settings.Default.AktuellerUser)
                                        Properties.Settings.Default.Admin = tbName.Text;
                                    Properties.Settings.Default.AktuellerUser = tbName.Text;
                                    Properties.Settings.Default.Save();
                                }
                            }
                        }
                    }
                }
                if (!(s1 && s2 && s3 && s4 && s5)){
                    Properties.Settings.Default.Reload();
                }
                s1 = false;s2 = false;s3 = false;s4 = false;s5 = false;
            }
            else if(lblUser.Content.ToString() == "Benutzer 5")
            {
                // Same sequence for slot 5: Pin5, Passwort5, Name5, EMailAdresse5.
                if (tbPin.Text.Length != 4) {
                    MessageBox.Show("Ihr PIN muss 4-stellig sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else {
                    try{
                        Properties.Settings.Default.Pin5 = int.Parse(tbPin.Text, NumberStyles.None);
                        s1 = true;
                    }catch(Exception){
                        MessageBox.Show("Bitte geben Sie Zahlen als Pin ein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                if (tbPasswort.Text.Length < 6) {
                    MessageBox.Show("Ihr Passwort muss mindestens 6 Zeichen enthalten!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else{
                    try{
                        Properties.Settings.Default.Passwort5 = Daten.Verschluesseln(tbPasswort.Text);
                        s2 = true;
                    }catch(Exception){
                        MessageBox.Show("ERROR_005", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                if (tbName.Text.Length > 0)
                {
                    s3 = true;
                }
                else
                {
                    MessageBox.Show("Ihr Name muss mindestens 1 Zeichen lang sein!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // Uniqueness is checked against Name through Name4.
                if (tbName.Text == Properties.Settings.Default.Name || tbName.Text == Properties.Settings.Default.Name2 || tbName.Text == Properties.Settings.Default.Name3 || tbName.Text == Properties.Settings.Default.Name4)
                {
                    MessageBox.Show("Man darf einen Namen nur einmal verwenden.\nBitte ändern Sie Ihren Namen.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    Properties.Settings.Default.Name5 = tbName.Text;
                    s5 = true;
                }
                if (tbEMail.Text.Contains("@"))
                {
                    Properties.Settings.Default.EMailAdresse5 = tbEMail.Text;
                    s4 = true;
                }else{
                    MessageBox.Show("Ihre E-Mail-Adresse MUSS ein @ enthalten!","ACHTUNG",MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                if (s1){
                    if (s2){
                        if (s3){
                            if (s4){
                                if (s5){
                                    MessageBox.Show("Ihre Informationen für Benutzer 5 wurden aktuallisiert.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                    if (Properties.Settings.Default.Admin == Properties.Settings.Default.AktuellerUser)
                                        Properties.Settings.Default.Admin = tbName.Text;
                                    Properties.Settings.Default.AktuellerUser = tbName.Text;
                                    Properties.Settings.Default.Save();
                                }
                            }
                        }
                    }
                }
                if (!(s1 && s2 && s3 && s4 && s5)){
                    Properties.Settings.Default.Reload();
                }
                s1 = false;s2 = false;s3 = false;s4 = false;s5 = false;
            }
            else
            {
                // Reached when lblUser shows none of the five slot captions; nothing is written or
                // saved.
                MessageBox.Show("ERROR_06","ERROR",MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
