/*
 * Collects mail-account details (password, IMAP address, host) for whichever of five stored user
 * slots is active, and once the terms box is ticked sends a welcome mail to that slot's stored
 * address and saves the details into the matching numbered GM settings. The slot is chosen by
 * comparing Properties.Settings.Default.AktuellerUser with Name through Name5 in turn, so the
 * first equal name decides both the recipient and which settings are written. Sending happens
 * before saving, so a failure while building or sending the mail leaves the settings unchanged.
 * The terms button passes the typed values to a GMagb window and closes this one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net.Mail;

namespace Valsanex
{
	/// <summary>
	/// Interaktionslogik für GMChangeInfo.xaml
	/// </summary>
	public partial class GMChangeInfo : Window
    {
        
		public GMChangeInfo()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Confirms the registration: checks the terms box, mails the active slot's address, stores
        /// the entered account data for that slot, then swaps this window for GMHaupt.
        /// </summary>
        private void btnBestaetigen_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true treats both unchecked and
            // indeterminate as not accepted.
            if (cbAGB.IsChecked == true)
            {
                try
                {
                    SmtpClient smtpServer = new SmtpClient("smtp.mailer.example");
                    MailMessage mailMessage = new MailMessage();
                    smtpServer.Port = 587;
                    smtpServer.Credentials = new System.Net.NetworkCredential(("info@mailer.example"), "SMTP_PASSWORD");

                    mailMessage.From = new MailAddress("info@mailer.example");

                    // Stays empty when AktuellerUser matches none of the five names; no recipient
                    // is added then.
                    String name = "";
                    // The first match wins, so if Name2 and Name4 held the same value, slot 2
                    // would be used and slot 4 never reached.
                    if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                    {
                        mailMessage.To.Add(new MailAddress(Properties.Settings.Default.EMailAdresse));
                        name = Properties.Settings.Default.EMailAdresse;
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                    {
                        mailMessage.To.Add(new MailAddress(Properties.Settings.Default.EMailAdresse2));
                        name = Properties.Settings.Default.EMailAdresse2;
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                    {
                        mailMessage.To.Add(new MailAddress(Properties.Settings.Default.EMailAdresse3));
                        name = Properties.Settings.Default.EMailAdresse3;
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                    {
                        mailMessage.To.Add(new MailAddress(Properties.Settings.Default.EMailAdresse4));
                        name = Properties.Settings.Default.EMailAdresse4;
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                    {
                        mailMessage.To.Add(new MailAddress(Properties.Settings.Default.EMailAdresse5));
                        name = Properties.Settings.Default.EMailAdresse5;
                    }

                    mailMessage.IsBodyHtml = false;
                    mailMessage.Subject = "Willkommen bei Valsanex Mails!";
                    // The greeting inserts the stored e-mail address held in name, not a person's
                    // name.
                    mailMessage.Body = "Guten Tag " + name + Environment.NewLine + Environment.NewLine 
                        + "Es freut uns, dass Sie sich in Valsanex bei Valsanex Mails regristriert haben." 
                        + Environment.NewLine 
                        + "Wir wünschen Ihnen noch viel Spass in Valsanex Mails." 
                        + Environment.NewLine + Environment.NewLine 
                        + "Liebe Grüsse" 
                        + Environment.NewLine 
                        + "Ihr Valsanex-Team";

                    smtpServer.EnableSsl = true;
                    smtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;

                    // SmtpClient.Send throws when the message has no recipients (no slot matched)
                    // or the server rejects the connection or login, which sends control to the
                    // catch below before anything is saved.
                    smtpServer.Send(mailMessage);
                    mailMessage.Dispose();
                    mailMessage = null;
                    smtpServer.Dispose();
                    smtpServer = null;
                    // Uses the same comparison order as the recipient selection, so the slot that
                    // was mailed is the slot whose settings are written.
                    if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name)
                    {
                        // The GM address is copied from the slot's existing EMailAdresse setting
                        // rather than taken from this window.
                        Properties.Settings.Default.GMAdresse = Properties.Settings.Default.EMailAdresse;
                        // Only the result of Daten.Verschluesseln is stored; the raw PasswordBox
                        // text is not written to settings.
                        Properties.Settings.Default.GMpw = Daten.Verschluesseln(pbPasswort.Password);
                        Properties.Settings.Default.GMimap = tbImapAdresse.Text;
                        Properties.Settings.Default.GMHost = tbHostadresse.Text;

                        // Without Save the assignments above last only for the running process.
                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name2)
                    {
                        Properties.Settings.Default.GMAdresse2 = Properties.Settings.Default.EMailAdresse2;
                        Properties.Settings.Default.GMpw2 = Daten.Verschluesseln(pbPasswort.Password);
                        Properties.Settings.Default.GMimap2 = tbImapAdresse.Text;
                        Properties.Settings.Default.GMHost2 = tbHostadresse.Text;

                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name3)
                    {
                        Properties.Settings.Default.GMAdresse3 = Properties.Settings.Default.EMailAdresse3;
                        Properties.Settings.Default.GMpw3 = Daten.Verschluesseln(pbPasswort.Password);
                        Properties.Settings.Default.GMimap3 = tbImapAdresse.Text;
                        Properties.Settings.Default.GMHost3 = tbHostadresse.Text;

                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name4)
                    {
                        Properties.Settings.Default.GMAdresse4 = Properties.Settings.Default.EMailAdresse4;
                        Properties.Settings.Default.GMpw4 = Daten.Verschluesseln(pbPasswort.Password);
                        Properties.Settings.Default.GMimap4 = tbImapAdresse.Text;
                        Properties.Settings.Default.GMHost4 = tbHostadresse.Text;

                        Properties.Settings.Default.Save();
                    }
                    else if (Properties.Settings.Default.AktuellerUser == Properties.Settings.Default.Name5)
                    {
                        Properties.Settings.Default.GMAdresse5 = Properties.Settings.Default.EMailAdresse5;
                        Properties.Settings.Default.GMpw5 = Daten.Verschluesseln(pbPasswort.Password);
                        Properties.Settings.Default.GMimap5 = tbImapAdresse.Text;
                        Properties.Settings.Default.GMHost5 = tbHostadresse.Text;

                        Properties.Settings.Default.Save();
                    }
                    MessageBox.Show("Die Regristrierung hat geklappt.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                    // GMHaupt is built and its label filled before this window closes, so the
                    // address shown there comes from name computed above.
                    GMHaupt haupt = new GMHaupt();
                    haupt.lblAdresseV.Content = "Angemeldet: " + name;
                    this.Close();
                    haupt.Show();
                    
                }
                catch
                {
                    // Any exception in the try block ends here, including a malformed stored
                    // address, a send failure or a failing save; this window stays open so the
                    // user can retry.
                    MessageBox.Show("Etwas hat leider nicht geklappt.\nVersuchen Sie es erneut.", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                // Nothing is sent or saved until the terms box is checked.
                MessageBox.Show("Bitte lesen Sie die AGB.", "ACHTUNG!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Opens the terms window, handing over the values typed so far so they are not lost when
        /// this window closes.
        /// </summary>
        private void btnAGB_Click(object sender, RoutedEventArgs e)
        {
            GMagb agb = new GMagb();
            // These copies are the only place the entered password, IMAP address and host survive
            // once Close runs below.
            agb.pw = pbPasswort.Password;
            agb.imap = tbImapAdresse.Text;
            agb.Host = tbHostadresse.Text;
            agb.tbAGB.Text = "Valsanex Mails verwendet das Framework 'OpenPop.net'. Deshalb wäre es gut, wenn Sie vor der Nutzung Ihre POP-Einstellungen nochmals überprüfen. Andernfalls könnte es sein, dass E-Mails gelöscht werden.\n\nSeien Sie sicher, dass Sie Ihre echten Daten Angeben.\nEs wird, aufgrund Datenschutzes, nicht überprüft, ob Ihre angegebenen Daten stimmen.\nIhre Daten werden nicht an Dritte weitergegeben und sind nur auf Eurem Computer gespeichert.\n\nHaftungsansprüche gegen Valsanex wegen Schäden materieller oder immaterieller Art, welche aus der Nutzung von Valsanex Mails entsteht, werden ausgeschlossen.\nDie Benutzung von Valsanex Mails beruht auf eigene Gefahr. Jegliche Haftung wird abgelehnt.";
            // The terms window is fully set up before this one closes, so no data from the
            // controls is read after Close.
            this.Close();
            agb.Show();
        }
    }
}
