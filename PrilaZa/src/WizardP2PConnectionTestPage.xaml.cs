/*
 * Shows the connection test view bound to the view model passed in, scrolls to the bottom whenever
 * the model raises its test-started event, and resets the model's parameters when a checkbox
 * becomes checked.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardP2PConnectionTestPage : ContentView
    {
        public WizardP2PConnectionTestPage(WizardP2PConnectionTestViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;

            vm.OnTestStarted += () =>
            {
                // Scrolling is UI work, so it is queued onto the main thread in case the event is
                // raised from another thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Android scrolls to a vertical offset equal to the stack's height, while
                    // other platforms wait 10 ms and then scroll to the stack's end.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        await scrollView.ScrollToAsync(0, mainStack.Height, true);
                    }
                    else
                    {
                        await Task.Delay(10);
                        await scrollView.ScrollToAsync(mainStack, ScrollToPosition.End, true);
                    }
                });
            };
        }

        WizardP2PConnectionTestViewModel ViewModel
        {
            get
            {
                return base.BindingContext as WizardP2PConnectionTestViewModel;
            }
        }

        private void OnCheckBoxCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Only checking the box resets parameters; unchecking it does nothing.
            if ((sender as CheckBox).IsChecked)
            {
                ViewModel.ResetParameters();
            }
        }
    }
}
