/*
 * Sends mail over SMTP and fetches mail over POP3 for whichever of five configured user slots
 * matches the current user setting. The constructor loads address, SMTP host, POP server, password
 * and signature into fields through Deklaration and VoidValue, and the send, fetch and settings
 * handlers only read those fields. A fetch fills three parallel lists (bodies, senders, subjects)
 * where index k belongs to message number k+1, and adds one tree item per message tagged with its
 * number. Selecting an item writes prefixed texts into the three display boxes and into the Last
 * fields, and reply, forward and print work from those display texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using OpenPop.Pop3;
using OpenPop.Mime;
using Microsoft.Win32;

namespace Valsanex
{
    /// <summary>
    /// Interaction logic for GMHaupt.xaml
    /// </summary>
    public partial class GMHaupt : Window
    {
        #region Global Vars For GM.

        /// <summary>
        /// File paths from the last dialog selection in btnAttachments_Click; btnSend_Click
        /// attaches every path and then empties the list.
        /// </summary>
        List<String> attachmentsl = new List<String>(); //Liste für Attachments.
        /// <summary>
        /// Account data of the current user, set once by Deklaration in the constructor and not
        /// reloaded while the window lives.
        /// </summary>
        private string vAdresse;
        private string vHost;
        private string vPop;
        private string vPassword;
        private string vSignierung;
        /// <summary>
        /// Message count reported by the server on the last fetch, reset to 0 before each fetch.
        /// </summary>
        private int counterMails;
        /// <summary>
        /// Texts the TextChanged handlers copy back into the display boxes, so they must be set
        /// before the box whenever a box is changed in code.
        /// </summary>
        private string LastLblVon = ""; //Textsicherung für Datei Wechsel
        private string LastLblBetreff = ""; //-||-
        private string LastLblInhalt = ""; //-||-
        /// <summary>
        /// Parallel lists: index k holds the data of POP message number k+1, and the entry stays
        /// null for a message the fetch skipped.
        /// </summary>
        private List<String> Inhalte = new List<string>(); //Liste für Empfangene Inhalte.
        private List<String> VonListe = new List<String>(); //Liste für Empfangene Von.
        private List<String> BetreffListe = new List<String>(); //Liste für Empfangene Betreff.

        #endregion Global Vars For GM.

        /// <summary>
        /// Constructor For GM.
        /// </summary>
        public GMHaupt()
        {
            InitializeComponent();
            // Must run before any handler, since sending, fetching and the settings window all
            // read the fields it fills.
            Deklaration(); //Einstellungs - Werte werden in / von den Variablen gebracht.
            // Puts the selection start at the end of the current text.
            tbInhalt.Select(tbInhalt.Text.Length, 1);
        }

        #region Buttons

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MailMessage smail = new MailMessage();
                // Port 587 with EnableSsl set further down means the connection is upgraded with
                // STARTTLS; the login uses the account address and password.
                SmtpClient client = new SmtpClient(vHost, 587);

                client.Credentials = new System.Net.NetworkCredential(vAdresse, vPassword);

                smail.From = new MailAddress(vAdresse);

                if (!tbEmpfänger.Text.Contains(","))
                {
                    smail.To.Add(new MailAddress(tbEmpfänger.Text));
                }
                else if (tbEmpfänger.Text.Contains(","))
                {
                    string[] AdressenListe = tbEmpfänger.Text.Split(',');

                    foreach (var item in AdressenListe)
                    {
                        smail.To.Add(new MailAddress(item));
                    }
                }

                // The list is emptied before Send is called, so after a failed send the files must
                // be chosen again.
                foreach (var item in attachmentsl) //Attachments werden der mail als attachment hinzugefügt.
                {
                    smail.Attachments.Add(new System.Net.Mail.Attachment(item));
                }
                attachmentsl.Clear(); //Lösche die Liste damit man neue Attachments hinzufügen kann. Die alten haben wir ja alle der neuen mail mitgegeben.
                lblAttachments.Content = ""; //Lösche den Counter für Attachments.

                // IsChecked is a nullable bool; only true turns on HTML, an unset box sends plain
                // text.
                if (cbhtml.IsChecked == true)
                    smail.IsBodyHtml = true;
                else
                    smail.IsBodyHtml = false;

                smail.Subject = tbBetreff.Text;

                smail.Body = tbInhalt.Text;

                client.EnableSsl = true;

                client.DeliveryMethod = SmtpDeliveryMethod.Network;

                // Runs synchronously on the UI thread; any exception here skips the disposal and
                // the form reset and goes straight to the catch.
                client.Send(smail);

                smail.Dispose();
                smail = null;
                client.Dispose();
                client = null;

                MessageBox.Show("Die E-Mail wurde versendet.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                tbEmpfänger.Text = "";
                // Restores the same body layout GMCheck sets up: two empty lines, then the
                // signature.
                tbInhalt.Text = (Environment.NewLine + Environment.NewLine + vSignierung);
                tbBetreff.Text = "";
            }
            catch (Exception)
            {
                // Every failure, whether address format, login or network, shows this one message.
                MessageBox.Show("Bitte überprüfen Sie ihre Angaben. \nGehen Sie dafür in die Einstellungen unter Valsanex Mails.", "FEHLER", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Connects to the POP server on port 995 with SSL, reads every message from the highest
        /// number down to 1, and stores each one's body, sender and subject in arrays at slot
        /// number minus one before copying them into the lists.
        /// </summary>
        private void btnReciving_Click(object sender, RoutedEventArgs e)
        {
            #region Section Leeren
            // All shown and stored mail is wiped before the fetch starts, so a failed fetch leaves
            // the window empty. The Last fields go first, or the TextChanged handlers would bring
            // the old texts back.
            LastLblInhalt = "";
            LastLblBetreff = "";
            LastLblVon = "";
            lblInhalt.Text = null;
            lblBetreff.Text = null;
            lblVon.Text = null;
            // Only chooses the text shown in the catch block; it is set when the server reports
            // zero messages, so the information box appears only if a later step throws.
            bool noEmails = false;
            Inhalte.Clear();
            VonListe.Clear();
            BetreffListe.Clear();
            treeView.Items.Clear();
            counterMails = 0;
            #endregion

            try
            {
                noEmails = false;

                Pop3Client pop3Client = new Pop3Client();

                StringBuilder fullText = new StringBuilder();

                pop3Client.Connect(vPop, 995, true);

                pop3Client.Authenticate(vAdresse, vPassword);

                int messagecounter = pop3Client.GetMessageCount();

                counterMails = messagecounter;

                if (messagecounter == 0)
                {
                    noEmails = true;
                }

                #region Mails holen.
                // POP message numbers start at 1, so message i goes to slot i-1; with 3 messages
                // the slots are 0 to 2.
                string[] inhaltedieserpop = new string[messagecounter];

                string[] von = new string[messagecounter];

                string[] betreff = new string[messagecounter];

                // Counting down adds the tree items in order of falling message number, highest
                // first.
                for (int i = messagecounter; i > 0; i--)
                {
                    Message receivedmessage = pop3Client.GetMessage(i);
                    // An HTML-only message shows its HTML text. Only a message with neither part
                    // makes the call on null throw; the inner catch skips it, so it gets no tree
                    // item and its slots stay null.
                    MessagePart plainText = receivedmessage.FindFirstPlainTextVersion() ?? receivedmessage.FindFirstHtmlVersion();
                    try
                    {
                        fullText.Append(plainText.GetBodyAsText());

                        TreeViewItem NewitemTree = new TreeViewItem();
                        NewitemTree.Header = receivedmessage.Headers.Subject ?? "";
                        // The message number is the link back to the lists; the selection handler
                        // subtracts 1, so Tag 3 reads slot 2.
                        NewitemTree.Tag = i;
                        treeView.Items.Add(NewitemTree);

                        inhaltedieserpop[i-1] = plainText.GetBodyAsText();

                        von[i-1] = receivedmessage.Headers.From.ToString();

                        betreff[i-1] = receivedmessage.Headers.Subject ?? "";
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                pop3Client.Disconnect();
                #endregion
                #region Listen füllen.
                // Null slots are copied too, so each list keeps length messagecounter and stays
                // aligned with the tags.
                foreach (var item in inhaltedieserpop)
                {
                    Inhalte.Add(item);
                }
                foreach (var item in von)
                {
                    VonListe.Add(item);
                }
                foreach (var item in betreff)
                {
                    BetreffListe.Add(item);
                }
                #endregion
            }
            catch (Exception exx)
            {
                if (noEmails == true)
                {
                    MessageBox.Show("Sie haben zurzeit keine E-Mails.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    // Shows the full exception text, including its stack trace.
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angaben.\nFehler: " + exx.ToString(), "FEHLER", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Fills the recipient and subject boxes from the selected mail by cutting off the prefixes
        /// the selection handler added.
        /// </summary>
        private void btnReplyTLE_Click(object sender, RoutedEventArgs e) //TLE= TextLabelEmail
        {
            // All boxes empty and no tree items means nothing has been fetched yet; an empty
            // sender box with items present means no mail is selected.
            if (lblVon.Text == "" && lblBetreff.Text == "" && lblInhalt.Text == "" && treeView.Items.Count == 0)
            {
                MessageBox.Show("Bitte drücken Sie auf 'Empfangen', um auf eine E-Mail zu antworten.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (lblVon.Text == "")
            {
                MessageBox.Show("Bitte wählen Sie eine E-Mail aus, um auf eine E-Mail zu antworten.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                int substrV = lblVon.Text.Length - 5;
                tbEmpfänger.Text = lblVon.Text.Substring(5, substrV);
                // "Betreff: " is 9 characters, so "Betreff: Test" gives "Test" and the subject
                // becomes "Re: Test".
                int substrB = lblBetreff.Text.Length - 9;
                tbBetreff.Text = "Re: " + lblBetreff.Text.Substring(9, substrB);
            }
        }

        /// <summary>
        /// Prints the selected mail's sender, subject and body to the default printer; an empty
        /// sender box counts as nothing selected.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (lblVon.Text != "")
            {
                try
                {
                    System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();

                    // PaperSize takes hundredths of an inch, so 827 by 1170 is 8.27 by 11.70
                    // inches, the A4 size.
                    printDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1170); //Papergröße A4 827, 1170

                    printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);

                    // pd_PrintPage never sets HasMorePages, so the job is always a single page.
                    printDocument.Print();
                    printDocument.Dispose();

                    MessageBox.Show("Erfolgreich gedruckt.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                catch (Exception ex)
                {
                    // The exception text is passed as the caption of the message box.
                    MessageBox.Show("Leider ist ein Fehler während des Druckens aufgetreten.", ex.ToString());
                }
            }
            else
            {
                MessageBox.Show("Sie müssen zuerst eine E-Mail empfangen bevor Sie sie drucken können.", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) //Printing Method für den Printbutton.
        {
            // Uses the display texts as shown, prefixes included, separated by one empty line
            // each.
            string text = lblVon.Text + Environment.NewLine + Environment.NewLine + lblBetreff.Text + Environment.NewLine + Environment.NewLine + lblInhalt.Text;

            //set left and top position
            float leftMargin = 50;
            // The print page's graphics default to hundredths of an inch, so 50 is half an inch
            // from the top-left of the page.
            float topMargin = 50;

            //Stellen des Aussehen des Fonts.
            System.Drawing.Font printFont = new System.Drawing.Font("Arial", 12);
            System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            // Drawing at a point does not wrap; only line breaks already in the text start new
            // lines.
            ev.Graphics.DrawString(text, printFont, myBrush, leftMargin, topMargin);
            printFont.Dispose();
            myBrush.Dispose();
        }
        /// <summary>
        /// Copies the selected mail's subject and body into the compose boxes without their
        /// prefixes, replacing the body typed so far together with the signature; the recipient is
        /// left for the user.
        /// </summary>
        private void btnWeiterleiten_Click(object sender, RoutedEventArgs e)
        {
            if (lblVon.Text == "" && lblBetreff.Text == "" && lblInhalt.Text == "" && treeView.Items.Count == 0)
            {
                MessageBox.Show("Bitte drücken Sie auf 'Empfangen', um auf eine E-Mail weiterzuleiten.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (lblVon.Text == "")
            {
                MessageBox.Show("Bitte wählen Sie eine E-Mail aus, um eine E-Mail weiterzuleiten.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                int substr = lblBetreff.Text.Length - 9; //-9 von "Betreff: "
                tbBetreff.Text = lblBetreff.Text.Substring(9, substr);
                // "Inhalt: Hallo" has length 13, so Substring(8, 5) gives "Hallo".
                int substr2 = lblInhalt.Text.Length - 8; //-8 von "Inhalt: "
                tbInhalt.Text = lblInhalt.Text.Substring(8, substr2);
            }
        }

        /// <summary>
        /// Passes the current account values to a new SettingsGM window, both into its input boxes
        /// and into its fields, then closes this window, so unsent text and fetched mail are lost.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            SettingsGM SGM = new SettingsGM();

            SGM.tbAdresse.Text = vAdresse;
            SGM.tbHost.Text = vHost;
            SGM.tbPop.Text = vPop;
            SGM.pbPw.Password = vPassword;
            SGM.pw = vPassword;
            SGM.tbSignierung.Text = vSignierung;
            SGM.vPw = vPassword;
            SGM.vAdresse = vAdresse;
            SGM.vHost = vHost;
            SGM.vPop = vPop;
            SGM.vSig = vSignierung;
            SGM.btnBackToSettings.Content = "Zurück zu Valsanex Mails";

            this.Close();
            SGM.Show();
        }

        #endregion Buttons

        #region Methods
        /// <summary>
        /// The POP server field is filled from the setting read under the key "imap".
        /// </summary>
        private void Deklaration() //Gibt die Werte der Einstellungen in die Variablen.
        {
            vAdresse = VoidValue("adresse");
            vHost = VoidValue("host");
            vPop = VoidValue("imap");
            vPassword = VoidValue("password");
            vSignierung = VoidValue("signierung");
        }

        /// <summary>
        /// Returns the setting named by the key for the first user slot, checked from Name to
        /// Name5, whose name equals AktuellerUser; the password is passed through
        /// Daten.Entschluesseln. An unknown key or no matching slot returns an empty string.
        /// </summary>
        private string VoidValue(string valuen) //Gibt die Werte zurück an die Variablen.
        {
            string txt = "";

            #region Adresse
            if (valuen == "adresse")
            {
                if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name)
                {
                    txt = Valsanex.Properties.Settings.Default.GMAdresse;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name2)
                {
                    txt = Valsanex.Properties.Settings.Default.GMAdresse2;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name3)
                {
                    txt = Valsanex.Properties.Settings.Default.GMAdresse3;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name4)
                {
                    txt = Valsanex.Properties.Settings.Default.GMAdresse4;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name5)
                {
                    txt = Valsanex.Properties.Settings.Default.GMAdresse5;
                }
            }
            #endregion Adresse
            #region IMAP
            else if (valuen == "imap")
            {
                if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name)
                {
                    txt = Valsanex.Properties.Settings.Default.GMimap;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name2)
                {
                    txt = Valsanex.Properties.Settings.Default.GMimap2;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name3)
                {
                    txt = Valsanex.Properties.Settings.Default.GMimap3;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name4)
                {
                    txt = Valsanex.Properties.Settings.Default.GMimap4;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name5)
                {
                    txt = Valsanex.Properties.Settings.Default.GMimap5;
                }
            }
            #endregion IMAP
            #region Password
            else if (valuen == "password")
            {
                if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name)
                {
                    txt = Daten.Entschluesseln(Valsanex.Properties.Settings.Default.GMpw);
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name2)
                {
                    txt = Daten.Entschluesseln(Valsanex.Properties.Settings.Default.GMpw2);
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name3)
                {
                    txt = Daten.Entschluesseln(Valsanex.Properties.Settings.Default.GMpw3);
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name4)
                {
                    txt = Daten.Entschluesseln(Valsanex.Properties.Settings.Default.GMpw4);
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name5)
                {
                    txt = Daten.Entschluesseln(Valsanex.Properties.Settings.Default.GMpw5);
                }
            }
            #endregion Password
            #region Host
            else if (valuen == "host")
            {
                if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name)
                {
                    txt = Valsanex.Properties.Settings.Default.GMHost;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name2)
                {
                    txt = Valsanex.Properties.Settings.Default.GMHost2;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name3)
                {
                    txt = Valsanex.Properties.Settings.Default.GMHost3;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name4)
                {
                    txt = Valsanex.Properties.Settings.Default.GMHost4;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name5)
                {
                    txt = Valsanex.Properties.Settings.Default.GMHost5;
                }
            }
            #endregion Host
            #region Signierung
            else if (valuen == "signierung")
            {
                if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name)
                {
                    txt = Valsanex.Properties.Settings.Default.GMSig;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name2)
                {
                    txt = Valsanex.Properties.Settings.Default.GMSig2;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name3)
                {
                    txt = Valsanex.Properties.Settings.Default.GMSig3;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name4)
                {
                    txt = Valsanex.Properties.Settings.Default.GMSig4;
                }
                else if (Valsanex.Properties.Settings.Default.AktuellerUser == Valsanex.Properties.Settings.Default.Name5)
                {
                    txt = Valsanex.Properties.Settings.Default.GMSig5;
                }
            }
            #endregion Signierung
            return txt;
        }

        #endregion Methods


        /// <summary>
        /// Shows the mail belonging to the selected tree item by reading its Tag and indexing the
        /// three lists with Tag minus one.
        /// </summary>
        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The lists are copied to arrays on every selection; they only change during a
                // fetch.
                string[] vonListeArray = VonListe.ToArray();
                string[] inhalteArray = Inhalte.ToArray();
                string[] betreffListeArray = BetreffListe.ToArray();


                // After treeView.Items.Clear the selection is null, so reading Tag throws and the
                // empty catch below ignores the event.
                var selectedItemTag = ((TreeViewItem)treeView.SelectedItem).Tag;
                // Each Last field is written before its box, because the box's TextChanged handler
                // immediately replaces the box text with the Last field.
                LastLblBetreff = "Betreff: " + betreffListeArray[Convert.ToInt32(selectedItemTag)-1];
                lblBetreff.Text = "Betreff: " + betreffListeArray[Convert.ToInt32(selectedItemTag) - 1];

                LastLblVon = "Von: " + vonListeArray[Convert.ToInt32(selectedItemTag) - 1];
                lblVon.Text = "Von: " + vonListeArray[Convert.ToInt32(selectedItemTag) - 1];

                LastLblInhalt = "Inhalt: " + inhalteArray[Convert.ToInt32(selectedItemTag) - 1];
                lblInhalt.Text = "Inhalt: " + inhalteArray[Convert.ToInt32(selectedItemTag) - 1];
            }
            catch
            {
            }
        }

        #region Methods die von den TreeViewItems genutzt werden.

        //Setzt den aktuellen Emailtext, sollte man zu einer andren navigieren.
        private void lblVon_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any change to the box is replaced with LastLblVon, so edits by the user do not stay;
            // only texts first stored in the Last field remain visible.
            lblVon.Text = LastLblVon;
        }

        private void lblBetreff_TextChanged(object sender, TextChangedEventArgs e)
        {
            lblBetreff.Text = LastLblBetreff;
        }

        private void lblInhalt_TextChanged(object sender, TextChangedEventArgs e)
        {
            lblInhalt.Text = LastLblInhalt;
        }

        #endregion


        /// <summary>
        /// Lets the user pick one or more files; a new selection replaces the previous one, while
        /// cancelling keeps it unchanged.
        /// </summary>
        private void btnAttachments_Click(object sender, RoutedEventArgs e)
        {
            var openfiledialog = new Microsoft.Win32.OpenFileDialog();

            openfiledialog.Multiselect = true;

            openfiledialog.Title = "Ihre Anhänge";

            if (openfiledialog.ShowDialog() == true)
            {
                attachmentsl.Clear();

                foreach (var item in openfiledialog.FileNames)
                {
                    attachmentsl.Add(item);
                }

                // The label shows "1 Anhang" for one file and, for three files, "3 Anhänge".
                if (attachmentsl.Count() == 1)
                {
                    lblAttachments.Content = "1 Anhang";
                }
                else
                    lblAttachments.Content = attachmentsl.Count().ToString() + " Anhänge";

            }
        }
    }

}
