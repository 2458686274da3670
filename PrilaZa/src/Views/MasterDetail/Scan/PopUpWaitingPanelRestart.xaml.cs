/*
 * Popup whose ForwardCommand closes it, returning the string "ok" as the popup's result.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;

namespace PrilaZa.Views.MasterDetail.Scan
{
public partial class PopUpWaitingPanelRestart : Xamarin.CommunityToolkit.UI.Views.Popup
{
		public ICommand ForwardCommand { get; }

    public PopUpWaitingPanelRestart()
    {
        // Assigned only here, since the get-only property can't be set elsewhere.
        ForwardCommand = new Xamarin.Forms.Command(async () => await OnExecuteAsync());
         InitializeComponent();
    }

    async Task OnExecuteAsync()
    {
        Dismiss("ok");
    }
}
}
