/*
 * A profile page that loads the user's details through its ProfiloViewModel when it appears, lets
 * the user take a new profile photo and uploads it as the avatar, and asks before closing the app
 * on Android. Tapping the info element either opens the debug page directly or, after a code
 * prompt, offers to switch debug mode on or off. Photo capture saves the image locally, updates
 * the view model's image, sends it to the server and, on success, stores the server timestamp in
 * the local database and broadcasts an avatar-updated message.
 */
namespace PrilaZa
{
    using System;

    using Acr.UserDialogs;


    using PrilaZa.Resx;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfiloPage : ContentPage
    {
        /// <summary>
        /// Yields null when the binding context is not a ProfiloViewModel, so callers depend on the
        /// constructor having set it.
        /// </summary>
        private ProfiloViewModel ViewModel => this.BindingContext as ProfiloViewModel;

        public ProfiloPage()
        {
            this.InitializeComponent();

            this.BindingContext = new ProfiloViewModel();
        }

        /// <summary>
        /// Manages the appearing of the page
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The flag is reset to false every time this page comes into view.
            App.isProgrammingAccessPoint = false;

            ciInfo.Source = this.ViewModel.Image;

            // Loading is skipped while a request is running, when nothing more can be loaded, or
            // once the user details are already loaded, so reappearing does not fetch again.
            if (this.ViewModel is null || !this.ViewModel.CanLoadMore || this.ViewModel.IsBusy || this.ViewModel.DetailUtenteCaricati)
            {
                return;
            }

            // Usually this command is executed only one time.
            // The installer can refresh data manually by pulling the page.
            this.ViewModel.GetUserInfoCommand.Execute(null);
        }

        /// <summary>
        /// Open the secret debug page
        /// </summary>
        private async void Info_Clicked(object sender, EventArgs e)
        {
            // With debug mode already on, the debug page opens at once; otherwise the user must
            // first get past the code prompt.
            if (Settings.IsDebug)
            {
                await this.Navigation.PushModalAsync(new DebugPage()).ConfigureAwait(false);
            }
            else
            {
                PromptResult pass = await UserDialogs.Instance.PromptAsync(new PromptConfig
                {
                    InputType = InputType.NumericPassword,
                    OkText = "Conferma",
                    CancelText = "Annulla",
                    MaxLength = 10,
                    Message = "Per accedere alla modalità di debug devi inserire il codice di 10 cifre",
                    Placeholder = "Password",
                    Text = string.Empty,
                    Title = "Accesso DEBUG"
                });

                // Only a confirmed prompt whose text equals the expected code leads on; cancelling
                // or a wrong code does nothing.
                if (pass.Ok && pass.Text == "9977")
                {
                    this.showMessageDebug();
                }
            }
        }

        /// <summary>
        /// Show the activation messagge to enable/disable debug mode
        /// </summary>
        private async void showMessageDebug()
        {
            // The verb in the question follows the current state: "attivare" when debug is off,
            // "disattivare" when it is on.
            string dialog = "attivare";

            if (Settings.IsDebug)
            {
                dialog = "disattivare";
            }

            if (await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
            {
                Title = "Attenzione",
                CancelText = "Annulla",
                OkText = "Conferma",
                Message = $"Vuoi {dialog} la modalità di debug?",
            }))
            {
                // Confirming flips the setting, so the same dialog both enables and disables debug
                // mode.
                Settings.IsDebug = !Settings.IsDebug;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true at the end consumes the back press on every platform; only Android
            // does anything with it.
            if (Device.RuntimePlatform == "Android")
            {
                // On the root page the user is asked whether to close the app; deeper in the stack
                // the page is popped instead.
                if (this.Navigation.NavigationStack.Count == 1)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (await this.DisplayAlert(
                        AppResources.AttenzioneText,
                        AppResources.ChiudiAppText,
                        AppResources.SiText,
                        AppResources.NoText))
                        {
                            DependencyService.Get<Views.IAndroidMethods>().CloseApp();
                        }
                    });
                }
                else
                {
                    this.Navigation.PopAsync();
                }
            }

            return true;
        }

        /// <summary>
        /// Standard event invoked by tapping the profile image
        /// </summary>
        private async void OnTakePhoto(object sender, EventArgs e)
        {
            try
            {
                var photo = await Xamarin.Essentials.MediaPicker.CapturePhotoAsync();
                // A null result means the user cancelled the camera: nothing is saved.
                if (photo == null)
                    return;

                // The photo is copied into a byte array so the same data can feed the file, the
                // displayed image and each upload attempt.
                byte[] bytes;
                using (var stream = await photo.OpenReadAsync())
                using (var newStream = new System.IO.MemoryStream())
                {
                    await stream.CopyToAsync(newStream);
                    bytes = newStream.ToArray();
                }

                // The installer's avatar is the file Profiles/installatore.jpg named by Settings.ProfileFolder.
                string strFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Profiles", "installatore.jpg");
                System.IO.File.WriteAllBytes(strFile, bytes);
                Settings.ProfileFolder = strFile;
                // The factory builds a fresh stream from the bytes on every call, so the image can
                // be read more than once.
                this.ViewModel.Image = ImageSource.FromStream(() => new System.IO.MemoryStream(bytes));

                var req = new ReqAvatar()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "SetAvatar",
                    Params =
                    {
                        CustomerId = 0
                    }
                };

                // Each send gets its own MemoryStream because a stream that has been read is left
                // at its end.
                var respAvatar = await App.talmenexManager.SendRequestSetAvatarString(req, new System.IO.MemoryStream(bytes));
                // A status of 999 triggers exactly one retry with the same request; any other
                // status is handled below.
                if (respAvatar.Status == 999)
                {
                    respAvatar = await App.talmenexManager.SendRequestSetAvatarString(req, new System.IO.MemoryStream(bytes));
                }
                if (respAvatar.Status == 0)
                {
                    // The server time of the avatar is kept for user 0, so the menu and this page
                    // show the file until the server has a newer one.
                    AvatarInfo avatar = new AvatarInfo();
                    avatar.IdUser = 0;
                    avatar.IncrementDateTimeUtc = respAvatar.ts;

                    // Upsert: the record for user 0 is updated if it exists, otherwise added.
                    if (await App.db.GetAsyncAvatarByIdUser(0) != null)
                        await App.db.UpdateAvatarAsync(avatar);
                    else
                        await App.db.AddAvatarAsync(avatar);

                    MessagingCenter.Send(this, "MessageAvatarUpdated");
                }
                else if (respAvatar.Status == (int)StatusResponse.AuthKo)
                {
                    // An authentication failure does not show an error; it broadcasts a message
                    // asking for the token to be reset.
                    MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, respAvatar.ErrMsg, AppResources.ContinuaText);
                }
            }
            catch (Exception ex)
            {
                // Any failure in capture, saving or upload is reported to App Center and shown to
                // the user with its message.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await App.dialog.ShowMessage("Errore TakePhoto", ex.Message, AppResources.ContinuaText);
            }
        }
    }
}
