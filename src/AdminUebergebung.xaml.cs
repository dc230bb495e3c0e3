/*
 * Handles a user leaving: it clears that user's slot among five stored user profiles in the
 * application settings and either hands the admin right to another user or, when no other user is
 * left, clears the admin and the first-registration flag. The constructor uses LastAdmin to decide
 * whether the departing user is the last one. A one-shot timer fills the combo box of successors
 * once the caller has set the hidden label. The confirm handler finds the slot whose name matches
 * that label, wipes it, saves the settings, closes every other window and opens MainWindow or
 * MainWindow2.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für AdminUebergebung.xaml
    /// </summary>
    public partial class AdminUebergebung : Window
    {
        bool FirstTick = false;
        /// <summary>
        /// True when at most one of the five name slots holds a name, and set only by LastAdmin. It
        /// hides the successor choice, lets confirm go ahead without a selection, and makes confirm
        /// clear the admin instead of passing it on.
        /// </summary>
        bool last = false;
        public AdminUebergebung()
        {
            InitializeComponent();

            // The combo box is filled on the first tick, about 100 ms after construction and not
            // in the constructor. By then the caller has set lblAktuellerUser, so the departing
            // user can be filtered out. That tick also stops the timer.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = TimeSpan.FromMilliseconds(100);
            timer.Start();

            // The label only carries the departing user's name for the handlers and is never
            // shown.
            lblAktuellerUser.Visibility = Visibility.Hidden;
            // This runs directly in the constructor because it reads only the settings and not the
            // label, so it does not need to wait for the timer.
            LastAdmin();
        }
        /// <summary>
        /// Counts the empty name slots among the five. With four or five empty, at most one user
        /// remains, and that user is taken to be the departing one. Example: only Name3 is set, so
        /// four checks add one and i becomes 4. The combo box is then hidden, the notice explains
        /// the handover to the next registrant, and last is set.
        /// </summary>
        private void LastAdmin()
        {
            int i = 0;
            // An empty string marks a free slot, the same test the timer uses when it lists
            // successors.
            if (Properties.Settings.Default.Name == "")
            {
                i = i + 1;
            }

            if (Properties.Settings.Default.Name2 == "")
            {
                i = i + 1;
            }
            if (Properties.Settings.Default.Name3 == "")
            {
                i = i + 1;
            }
            if (Properties.Settings.Default.Name4 == "")
            {
                i = i + 1;
            }
            if (Properties.Settings.Default.Name5 == "")
            {
                i = i + 1;
            }

            if (i >= 4)
            {
                cbNamen.Visibility = Visibility.Hidden;
                lblText.Content = "Da Sie sie der letzte Benutzer sind, wird das\nAdmin Recht an den nächsten Benutzer\nabgegeben, der sich regristriert.";
                last = true;
            }
        }

        /// <summary>
        /// Finds the slot whose name equals the departing user, checking Name to Name5 in that
        /// order. Only the first match is cleared. If no slot matches, nothing is changed or saved.
        /// While other users are left, one of them must be picked first.
        /// </summary>
        private void btnBestaetigen_Click(object sender, RoutedEventArgs e)
        {
            // When last is false, the Admin setting is taken from the selection further down, so a
            // choice is required unless this is the last user.
            if (last == false && cbNamen.SelectedItem == null)
            {
                MessageBox.Show("Bitte wählen Sie den Benutzer aus, der das Admin Recht erhalten soll.", "ACHTUNG", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // Each of the five branches runs the same steps on its own numbered set of settings:
            // no suffix here, then 2 to 5. A change to one branch has to be repeated in the other
            // four to keep them alike.
            if (lblAktuellerUser.Content.ToString() == Properties.Settings.Default.Name)
            {
                // The slot's mail account fields are emptied, and the signature is reset to the
                // default text rather than emptied.
                Properties.Settings.Default.GMAdresse = "";
                Properties.Settings.Default.GMHost = "";
                Properties.Settings.Default.GMimap = "";
                Properties.Settings.Default.GMpw = "";
                Properties.Settings.Default.GMSig = "Gesendet mit Valsanex Mails";
                Properties.Settings.Default.Name = "";
                // Pin is numeric, so 0 is its cleared value.
                Properties.Settings.Default.Pin = 0;
                Properties.Settings.Default.Passwort = "";
                Properties.Settings.Default.EMailAdresse = "";
                // With no user left, the admin is cleared and FirstRegristration is set to false.
                // This matches the notice from LastAdmin that the next user to register receives
                // the admin right.
                if (last == true)
                {
                    Properties.Settings.Default.Admin = "";
                    Properties.Settings.Default.FirstRegristration = false;
                }
                else
                {
                    // The check at the top guarantees a selection here whenever last is false. The
                    // admin is stored by name, not by slot.
                    Properties.Settings.Default.Admin = cbNamen.SelectedItem.ToString();
                }

                // Save is called once, after all changes, so the cleared slot and the new admin
                // are written together.
                Properties.Settings.Default.Save();
                // restart app
                if (last == true)
                {
                    // Every window other than this one is closed before the next main window is
                    // shown.
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    // With no user left, the app goes back to MainWindow. The new window is
                    // created before this one closes.
                    MainWindow mainWindow = new MainWindow();
                    this.Close();
                    mainWindow.Show();
                }
                else
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    // When another user remains, MainWindow2 is opened instead.
                    MainWindow2 mainWindow2 = new MainWindow2();
                    mainWindow2.Show();
                    this.Close();
                }
            }
            else if (lblAktuellerUser.Content.ToString() == Properties.Settings.Default.Name2)
            {
                // Same steps as the first branch, applied to the settings ending in 2.
                Properties.Settings.Default.GMAdresse2 = "";
                Properties.Settings.Default.GMHost2 = "";
                Properties.Settings.Default.GMimap2 = "";
                Properties.Settings.Default.GMpw2 = "";
                Properties.Settings.Default.GMSig2 = "Gesendet mit Valsanex Mails";
                Properties.Settings.Default.Name2 = "";
                Properties.Settings.Default.Pin2 = 0;
                Properties.Settings.Default.Passwort2 = "";
                Properties.Settings.Default.EMailAdresse2 = "";
                if (last == true)
                {
                    Properties.Settings.Default.Admin = "";
                    Properties.Settings.Default.FirstRegristration = false;
                }
                else
                {
                    Properties.Settings.Default.Admin = cbNamen.SelectedItem.ToString();
                }
                Properties.Settings.Default.Save();
                // restart app
                if (last == true)
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow mainWindow = new MainWindow();
                    this.Close();
                    mainWindow.Show();
                }
                else
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow2 mainWindow2 = new MainWindow2();
                    mainWindow2.Show();
                    this.Close();
                }
            }
            else if (lblAktuellerUser.Content.ToString() == Properties.Settings.Default.Name3)
            {
                // Same steps, applied to the settings ending in 3.
                Properties.Settings.Default.GMAdresse3 = "";
                Properties.Settings.Default.GMHost3 = "";
                Properties.Settings.Default.GMimap3 = "";
                Properties.Settings.Default.GMpw3 = "";
                Properties.Settings.Default.GMSig3 = "Gesendet mit Valsanex Mails";
                Properties.Settings.Default.Name3 = "";
                Properties.Settings.Default.Pin3 = 0;
                Properties.Settings.Default.Passwort3 = "";
                Properties.Settings.Default.EMailAdresse3 = "";
                if (last == true)
                {
                    Properties.Settings.Default.Admin = "";
                    Properties.Settings.Default.FirstRegristration = false;
                }
                else
                {
                    Properties.Settings.Default.Admin = cbNamen.SelectedItem.ToString();
                }
                Properties.Settings.Default.Save();
                // restart app
                if (last == true)
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow mainWindow = new MainWindow();
                    this.Close();
                    mainWindow.Show();
                }
                else
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow2 mainWindow2 = new MainWindow2();
                    mainWindow2.Show();
                    this.Close();
                }
            }
            else if (lblAktuellerUser.Content.ToString() == Properties.Settings.Default.Name4)
            {
                // Same steps, applied to the settings ending in 4.
                Properties.Settings.Default.GMAdresse4 = "";
                Properties.Settings.Default.GMHost4 = "";
                Properties.Settings.Default.GMimap4 = "";
                Properties.Settings.Default.GMpw4 = "";
                Properties.Settings.Default.GMSig4 = "Gesendet mit Valsanex Mails";
                Properties.Settings.Default.Name4 = "";
                Properties.Settings.Default.Pin4 = 0;
                Properties.Settings.Default.Passwort4 = "";
                Properties.Settings.Default.EMailAdresse4 = "";
                if (last == true)
                {
                    Properties.Settings.Default.Admin = "";
                    Properties.Settings.Default.FirstRegristration = false;
                }
                else
                {
                    Properties.Settings.Default.Admin = cbNamen.SelectedItem.ToString();
                }
                Properties.Settings.Default.Save();
                // restart app
                if (last == true)
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow mainWindow = new MainWindow();
                    this.Close();
                    mainWindow.Show();
                }
                else
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow2 mainWindow2 = new MainWindow2();
                    mainWindow2.Show();
                    this.Close();
                }
            }
            else if (lblAktuellerUser.Content.ToString() == Properties.Settings.Default.Name5)
            {
                // Same steps, applied to the settings ending in 5. This is the final branch of the
                // chain.
                Properties.Settings.Default.GMAdresse5 = "";
                Properties.Settings.Default.GMHost5 = "";
                Properties.Settings.Default.GMimap5 = "";
                Properties.Settings.Default.GMpw5 = "";
                Properties.Settings.Default.GMSig5 = "Gesendet mit Valsanex Mails";
                Properties.Settings.Default.Name5 = "";
                Properties.Settings.Default.Pin5 = 0;
                Properties.Settings.Default.Passwort5 = "";
                Properties.Settings.Default.EMailAdresse5 = "";
                if (last == true)
                {
                    Properties.Settings.Default.Admin = "";
                    Properties.Settings.Default.FirstRegristration = false;
                }
                else
                {
                    Properties.Settings.Default.Admin = cbNamen.SelectedItem.ToString();
                }
                Properties.Settings.Default.Save();
                // restart app
                if (last == true)
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow mainWindow = new MainWindow();
                    this.Close();
                    mainWindow.Show();
                }
                else
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window != this)
                        {
                            window.Close();
                        }
                    }
                    MainWindow2 mainWindow2 = new MainWindow2();
                    mainWindow2.Show();
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs only once, guarded by FirstTick, and stops the timer. It adds every non-empty name
        /// except the departing user, in slot order. Duplicate names are added once per slot.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();
            if (FirstTick == false)
            {
                // Each comparison reads the label at tick time, after the caller has had the
                // chance to set it following construction.
                if (Properties.Settings.Default.Name != "" && Properties.Settings.Default.Name != lblAktuellerUser.Content.ToString())
                {
                    cbNamen.Items.Add(Properties.Settings.Default.Name);
                }
                if (Properties.Settings.Default.Name2 != "" && Properties.Settings.Default.Name2 != lblAktuellerUser.Content.ToString())
                {
                    cbNamen.Items.Add(Properties.Settings.Default.Name2);
                }
                if (Properties.Settings.Default.Name3 != "" && Properties.Settings.Default.Name3 != lblAktuellerUser.Content.ToString())
                {
                    cbNamen.Items.Add(Properties.Settings.Default.Name3);
                }
                if (Properties.Settings.Default.Name4 != "" && Properties.Settings.Default.Name4 != lblAktuellerUser.Content.ToString())
                {
                    cbNamen.Items.Add(Properties.Settings.Default.Name4);
                }
                if (Properties.Settings.Default.Name5 != "" && Properties.Settings.Default.Name5 != lblAktuellerUser.Content.ToString())
                {
                    cbNamen.Items.Add(Properties.Settings.Default.Name5);
                }
                // Set only after all five slots are checked, so any later tick adds nothing.
                FirstTick = true;
            }
        }
    }
}
