/*
 * Shows the wizard summary list for the given view model, drawing each row as a
 * WizardResocontoCell and clearing selection after every tap.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardResocontoProgrammazionePage : ContentView
    {
        /// <summary>
        /// The "as" cast gives null when BindingContext holds any other type.
        /// </summary>
        private WizardResocontoProgrammazioneViewModel ViewModel { get => BindingContext as WizardResocontoProgrammazioneViewModel; }        
        
        public WizardResocontoProgrammazionePage(WizardResocontoProgrammazioneViewModel vm)
        {
            InitializeComponent();
            this.BindingContext = vm;

            listView.ItemTemplate = new DataTemplate(typeof(WizardResocontoCell));

            listView.ItemTapped += (sender, args) =>
            {
                var listView = (ListView)sender;
                // Resetting SelectedItem leaves no row selected after a tap.
                listView.SelectedItem = null;
            };
        }
    }
}
