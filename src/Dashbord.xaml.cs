using System.Windows;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für Dashbord.xaml
    /// </summary>
    public partial class Dashbord : Window
    {
        /// <summary>
        /// Window with no content or logic of its own.
        /// </summary>
        public Dashbord()
        {
            InitializeComponent();
        }
    }
}
