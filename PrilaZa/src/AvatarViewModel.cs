/*
 * Shows a customer's avatar popup and backs its two actions: editing the customer and deleting the
 * avatar. Editing closes all popups and opens the customer form in edit mode on the root page's
 * detail navigation. Deleting asks for confirmation and calls the DeleteAvatar service method. On
 * success it swaps the customer's images for font glyphs, then removes the cached avatar files and
 * the database record. SizeImageAvatar picks a pixel size from App.dpi.
 */
using System;
using System.Windows.Input;
using System.IO;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;
using PrilaZa.Resx;
using PrilaZa.Views;

namespace PrilaZa
{
    /// <summary>
    /// Cliente, Navigation and IsBusy used here come from the inherited DettaglioClienteViewModel.
    /// </summary>
    public class AvatarViewModel : DettaglioClienteViewModel
    {
        private Command deleteAvatarCommand;
        /// <summary>
        /// Written only by the SizeImageAvatar getter, which recomputes it on every read.
        /// </summary>
        int sizeImageAvatar;
        public AvatarViewModel()
        {
            ModificaUtenteCommand = new Command(async () =>
            {
                try
                {
                    // Popups are removed first so the edit page is not left underneath them.
                    await Navigation.PopAllPopupAsync(true);
                    CreaClientePage addPage = new CreaClientePage(ClientiTipoOperazione.Modifica, null, Cliente);
                    // The cast throws if MainPage is not a RootPage; the catch below reports it.
                    await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(addPage);
                }
                catch (Exception ex)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    await App.dialog.ShowMessage(AppResources.AttenzioneText,
                                                    ex.Message, AppResources.ContinuaText);
                }
            });
        }
        public Command DeleteAvatarCommand
        {
            get
            {
                return deleteAvatarCommand ??
                  (deleteAvatarCommand = new Command(async () => await ExecuteDeleteAvatarCommand()));
            }
        }
        public ICommand ModificaUtenteCommand { private set; get; }

        async Task ExecuteDeleteAvatarCommand()
        {
            // Offline is reported before the busy check, so the message shows even while a request
            // is running.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            if (IsBusy)
                return;
            // The busy flag is set only inside the confirmation callback, after the user answers
            // yes; answering no leaves the model untouched.
            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.RimuoviImmagineText, AppResources.SiText, AppResources.NoText, async (obj) =>
            {
                if (obj)
                {
                    IsBusy = true;

                    try
                    {
                        ReqGenerico requesta = new ReqGenerico();
                        requesta.Node = "";
                        requesta.Name = AppResources.CFBundleDisplayName;
                        requesta.ClientIP = "";
                        requesta.ClientId = Settings.ClientId;
                        requesta.Token = Settings.Token;
                        requesta.Method = "DeleteAvatar";
                        requesta.Params = new Params();
                        requesta.Params.CustomerId = Cliente.Id;

                        // A status of 999 triggers exactly one identical resend; whatever the
                        // second call returns is what the checks below see.
                        RespBase a = await App.talmenexManager.SendMetodoGenerico("DeleteAvatar", requesta);
                        if (a.Status == 999)
                        {
                            a = await App.talmenexManager.SendMetodoGenerico("DeleteAvatar", requesta);
                        }

                        if (a.Status == 0)
                        {
                            // The two placeholders share glyph, font and colour and differ only in
                            // size: 48 for ImageHiRes and 88 for Image.
                            Cliente.ImageHiRes = new FontImageSource { Glyph = "\ue92e", FontFamily = "TalmenexFont", Color = Color.FromHex("#FFFFFF"), Size = 48 };
                            Cliente.Image = new FontImageSource { Glyph = "\ue92e", FontFamily = "TalmenexFont", Color = Color.FromHex("#FFFFFF"), Size = 88 };

                            //Set directory for the images
                            string myPicturesDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Profiles");
                            // Cached files are named by customer id, so id 42 gives 42_thumb.jpg
                            // and 42_full.jpg under Profiles, each deleted only if present.
                            // Id.Value throws on a null id, which the catch reports.
                            string filePath = myPicturesDirectory + "//" + Cliente.Id.Value.ToString() + "_thumb.jpg";
                            if (File.Exists(filePath)) { File.Delete(filePath); }
                            string filePathFull = myPicturesDirectory + "//" + Cliente.Id.Value.ToString() + "_full.jpg";
                            if (File.Exists(filePathFull)) { File.Delete(filePathFull); }
                            Cliente.AvatarTimestamp = null;
                            Cliente.ShowButtonElimina = false;
                            App.db.DeleteAvatarSync(Cliente.Id.Value);
                        }
                        else
                        {
                            // Status 19 sends only the named message and shows no dialog; every
                            // other non-zero status shows the server's ErrMsg.
                            if (a.Status == 19)
                            {
                                MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            }
                            else
                                await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "DeleteAvatar: " + a.ErrMsg, AppResources.ContinuaText, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        await App.dialog.ShowMessage("Errore DeleteAvatar", ex.Message, AppResources.ContinuaText, null);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            });
        }
        public int SizeImageAvatar
        {
            get
            {
                int sommatore = 20;
                // The thresholds are 240 and 320, each raised by sommatore. A dpi of 0.1 or less
                // gives 150, below 260 gives 100, below 340 gives 125, and anything higher gives
                // 150. For example, dpi 300 gives 125.
                if (App.dpi <= 0.1f)//non riesco a leggere la grandezza device //Tablet
                {
                    sizeImageAvatar = 150;
                }
                else if (App.dpi < (240 + sommatore))
                { sizeImageAvatar = 100; }
                else if (App.dpi < (320 + sommatore))
                { sizeImageAvatar = 125; }
                else { sizeImageAvatar = 150; }
                return sizeImageAvatar;
            }
        }
    }
}
