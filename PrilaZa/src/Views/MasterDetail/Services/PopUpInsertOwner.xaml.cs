/*
 * Shows a Xamarin Community Toolkit popup that hands an owner name back to its caller as the
 * dismiss result. The command takes a choice string: "1" closes the popup with the current Name,
 * and any other value closes it with null.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpInsertOwner : Popup
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ICommand InsertOwnerCommand { get; private set; }

        public PopUpInsertOwner()
        {
            // Set before InitializeComponent because the property raises no change notification,
            // so anything reading it during initialization needs it already assigned.
            InsertOwnerCommand = new Command<string>(async (arg) => await OnExecuteAsync(arg));
            InitializeComponent();
        }

        private async System.Threading.Tasks.Task OnExecuteAsync(string choice)
        {
            switch (choice)
            {
                case "1":
                    Dismiss(Name);
                    break;
                case "0":
                    Dismiss(null);
                    break;
                // A null or unrecognised argument such as "2" falls through here and gives the
                // same null result as "0".
                default:
                    Dismiss(null);
                    break;
            }
            return;
        }
    }
}
