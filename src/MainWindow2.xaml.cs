using System.Windows;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für MainWindow2.xaml
    /// </summary>
    public partial class MainWindow2 : Window
    {
        /// <summary>
        /// The login window. cbNamen lists every non-empty name in slot order, as AdminUebergebung
        /// fills its own cbNamen.
        /// </summary>
        public MainWindow2()
        {
            InitializeComponent();

            if (Properties.Settings.Default.Name != "")
            {
                cbNamen.Items.Add(Properties.Settings.Default.Name);
            }
            if (Properties.Settings.Default.Name2 != "")
            {
                cbNamen.Items.Add(Properties.Settings.Default.Name2);
            }
            if (Properties.Settings.Default.Name3 != "")
            {
                cbNamen.Items.Add(Properties.Settings.Default.Name3);
            }
            if (Properties.Settings.Default.Name4 != "")
            {
                cbNamen.Items.Add(Properties.Settings.Default.Name4);
            }
            if (Properties.Settings.Default.Name5 != "")
            {
                cbNamen.Items.Add(Properties.Settings.Default.Name5);
            }
        }

        /// <summary>
        /// The PIN is compared as a number, as the registration stores it. On success the chosen
        /// name becomes AktuellerUser, which every other window reads to find the signed-in slot.
        /// </summary>
        private void btnAnmelden_Click(object sender, RoutedEventArgs e)
        {
            if (cbNamen.SelectedItem == null)
            {
                MessageBox.Show("Bitte wählen Sie Ihren Namen aus!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            string name = cbNamen.SelectedItem.ToString();
            int pin;
            if (int.TryParse(pbPin.Password, out pin) &&
                ((name == Properties.Settings.Default.Name && pin == Properties.Settings.Default.Pin)
                || (name == Properties.Settings.Default.Name2 && pin == Properties.Settings.Default.Pin2)
                || (name == Properties.Settings.Default.Name3 && pin == Properties.Settings.Default.Pin3)
                || (name == Properties.Settings.Default.Name4 && pin == Properties.Settings.Default.Pin4)
                || (name == Properties.Settings.Default.Name5 && pin == Properties.Settings.Default.Pin5)))
            {
                Properties.Settings.Default.AktuellerUser = name;
                Properties.Settings.Default.Save();
                Hauptmenü hauptmenü = new Hauptmenü();
                hauptmenü.lblActiveUser.Content = "Angemeldet: " + name;
                hauptmenü.Show();
                this.Close();
            }
            else
            {
                MessageBox.Show("Ihr PIN ist falsch!", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the registration, which picks the next free slot itself and answers a full house.
        /// </summary>
        private void btnNeuerBenutzer_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = new MainWindow();
            mainWindow.Show();
            this.Close();
        }
    }
}
