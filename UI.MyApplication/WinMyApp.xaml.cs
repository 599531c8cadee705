/*
 * Window code-behind that configures the shared database settings, builds the window, and forwards
 * user actions to the data provider resource found by key. The provider reads these settings when
 * it loads data.
 */
using System.Windows;
using System.Windows.Controls;

namespace UI.MyApplication
{
    /// <summary>
    /// Interaction logic for WinMyApp.xaml
    /// </summary>
    public partial class WinMyApp : Window
    {
        public WinMyApp()
        {
            var s = Singleton.Instance();
            s.DatabaseName = "TestDB";
            s.DatabaseServerName = "dbserver.example";

            // Get data from database
            InitializeComponent();
             
            
        }
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var provider = TryFindResource("WinMyAppProvider") as WinMyAppDataProvider;
            // Changing test mode to a new value clears both collections and refills them, from
            // sample rows or from the database.
            provider.IsInTestMode = (e.OriginalSource as CheckBox).IsChecked.Value;
        }
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            string Message = "";
            var provider = TryFindResource("WinMyAppProvider") as WinMyAppDataProvider;
            // Message comes back by ref. Items updated before a failure keep their changes.
            if (provider.PersistChangesToDB(ref Message) == false)
            {
                MessageBox.Show("Error: Data not persisted successfully :" + Message);
            }
            else
            {
                MessageBox.Show("Data persisted successfully");
            }
        }
    }
}
