/*
 * Hosts a bind flow for one serial number through its view model, and works only while the model
 * is at the serial-verification step. OnAppearing registers two MessagingCenter handlers, once
 * thanks to a flag, then starts the bind. Websocket messages that match this control unit and
 * cloud agent advance the bind step. The CSS-result message opens a result page. OnDisappearing
 * unloads the model and removes both handlers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstallerBindCountDownPage : ContentPage
    {
        /// <summary>
        /// Set while both handlers are registered, so a repeated appearance adds no duplicate
        /// handlers.
        /// </summary>
        private bool isSottoscritto = false;
        private InstallerBindCountDownViewModel ViewModel => BindingContext as InstallerBindCountDownViewModel;
        private TimeSpan timer = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Time of the last accepted websocket message; starting at construction, messages within
        /// two seconds of creation are also ignored.
        /// </summary>
        private DateTime datetimeArrived = DateTime.Now;
        public InstallerBindCountDownPage(string codice)
        {
            InitializeComponent();
            BindingContext = new InstallerBindCountDownViewModel();
            ViewModel.SerialNumber = codice;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (ViewModel.StepBind == BindStepEnum.VerificaSeriale)
            {
                if (!isSottoscritto)
                {//sottoscrivo il messaggio per il ricevimento della websocket
                    isSottoscritto = true;
                    MessagingCenter.Subscribe<string, DataWebSocket>(
                        "UPDATE", "ReceiveWSMessage", (sender, arg) => {
                            // Drops null messages, other devices, other agents, nonzero locations,
                            // and everything while IdCentrale or IDCloud is still zero.
                            if (arg == null || ViewModel.IdCentrale == 0
                            || arg.Device_Id != ViewModel.IdCentrale
                            || (Settings.IDCloud == 0 || arg.Payload.Agent != Settings.IDCloud)
                            || (arg.Payload.Location != 0))
                                return;
                            // A match 1.5 seconds after the last accepted one is dropped; at 2
                            // seconds it advances the step and restarts the window.
                            if ((DateTime.Now - datetimeArrived) >= timer)
                            {
                                datetimeArrived = DateTime.Now;
                                ViewModel.ChangeStepBindCommand.Execute(null);
                            }
                        });
                    MessagingCenter.Subscribe<string>(this, "MessageEsitoCSS",
                        async sender => {
                            if (!string.IsNullOrEmpty(ViewModel.EsitoCSS))
                            {
                                EsitoCSSPage esito = new EsitoCSSPage(ViewModel.EsitoCSS, ViewModel.IdCentraleCloud, ViewModel.ModelloCentrale);
                                await Navigation.PushAsync(esito);
                            }
                        });
                }
                ViewModel?.SendBindInstallerBeginCommand.Execute(null);
            }
        }
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            // Unloading and unsubscribing happen only if the step is still VerificaSeriale.
            if (ViewModel.StepBind == BindStepEnum.VerificaSeriale)
            {
                await ViewModel?.UnloadAsync();
                if (isSottoscritto)
                {
                    MessagingCenter.Unsubscribe<string>(this, "MessageEsitoCSS");
                    MessagingCenter.Unsubscribe<string, DataWebSocket>("UPDATE", "ReceiveWSMessage");
                    isSottoscritto = false;
                }
            }
        }
        private void OnRichiediCodice(object sender, EventArgs e)
        {
            ViewModel.SendSerialCommand.Execute(null);
        }
    }
}
