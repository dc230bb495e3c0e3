/*
 * A window whose back button returns to GMChangeInfo, prefilled with the password, host and IMAP
 * address this window was given.
 */
using System.Windows;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für GMagb.xaml
    /// </summary>
    public partial class GMagb : Window
    {
        /// <summary>
        /// Set by whoever opens this window, and handed back unchanged to GMChangeInfo.
        /// </summary>
        public string pw;
        public string Host;
        public string imap;
        public GMagb()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the new window before closing this one.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            GMChangeInfo gMChangeInfo = new GMChangeInfo();
            gMChangeInfo.pbPasswort.Password = pw;
            gMChangeInfo.tbHostadresse.Text = Host;
            gMChangeInfo.tbImapAdresse.Text = imap;
            this.Close();
            gMChangeInfo.Show();
        }
    }
}
