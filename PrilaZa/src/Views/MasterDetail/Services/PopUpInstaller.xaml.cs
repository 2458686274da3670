/*
 * Shows a confirmation popup whose title and two text lines come from localized resources, chosen
 * either by an info type or, for a customer, built around that customer's name. Each text property
 * raises a change notification so bindings refresh when it is set. Both constructors fill the
 * texts, create the command and then load the XAML. Running the command closes the popup and
 * returns the command's string argument as the popup's result.
 */
using System;
using System.Windows.Input;
using PrilaZa.Models;
using PrilaZa.Resx;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpInstaller : Popup
    {
        private string text1;
        public string Text1
        {
            get => text1;
            set
            {
                text1 = value;
                OnPropertyChanged(nameof(Text1));
            }
        }
        private string text2;
        public string Text2
        {
            get => text2;
            set
            {
                text2 = value;
                OnPropertyChanged(nameof(Text2));
            }
        }
        private string titlePopUp;
        public string TitlePopUp
        {
            get => titlePopUp;
            set
            {
                titlePopUp = value;
                OnPropertyChanged(nameof(TitlePopUp));
            }
        }

        public ICommand BindOwnerCommand { get; private set; }

        public PopUpInstaller(PopUpInfoType  infoType)
        {
            // An info type outside the three listed cases matches nothing, so all three texts keep
            // their default null.
            switch (infoType)
            {

                case PopUpInfoType.Intestazione:
                    {
                        Text1 = AppResources.PopUp_Sim_Text_9;
                        Text2 = AppResources.PopUp_Sim_Text_10;
                        TitlePopUp = AppResources.PopUp_Sim_Title_1;
                        break;
                    }
                case PopUpInfoType.RevocaInvito:
                    {
                        Text1 = AppResources.PopUp_Sim_Text_11;
                        Text2 = "";
                        TitlePopUp = AppResources.PopUp_Sim_Title_2;
                        break;
                    }
                case PopUpInfoType.RevocaContratto:
                    {
                        Text1 = AppResources.PopUp_Sim_Text_12;
                        Text2 = "";
                        TitlePopUp = AppResources.PopUp_Sim_Title_3;
                        break;
                    }
            }

            // The command's string parameter is passed on to OnExecuteAsync, where it becomes the
            // popup's result.
            BindOwnerCommand = new Command<string>(async (arg) =>
            {
                await OnExecuteAsync(arg);
            });

            InitializeComponent();
        }

        public PopUpInstaller(DataGetCustomers client)
        {
            // With first name A and last name B, Text1 becomes the resource text followed by " A B
            // ?".
            Text1 = AppResources.PopUp_Sim_Text_13 + " "  + client.Firstname + " " + client.Lastname + " ?";
            Text2 = AppResources.PopUp_Sim_Text_14;
            TitlePopUp = AppResources.PopUp_Sim_Title_1;


            BindOwnerCommand = new Command<string>(async (arg) =>
            {
                await OnExecuteAsync(arg);
            });

            InitializeComponent();

        }

        private async System.Threading.Tasks.Task OnExecuteAsync(string choice)
        {
          // Dismiss closes the popup and hands choice to whoever awaits its result, so the caller
          // can tell which option was picked.
          Dismiss(choice);
        }

    }


}
