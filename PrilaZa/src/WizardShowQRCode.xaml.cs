/*
 * Turns the sensor list of a programming container into QR code pages and lets the user share
 * them. Each time the page appears, OnAppearing joins one fixed-layout record per sensor, cuts the
 * text into blocks of about 450 characters, renders each block with QRCodePng, and fills the view
 * model's PageImage collection that the carousel shows. It then saves each sensor's non-empty
 * description in the background, as the label for that sensor's serial in the app database. The
 * toolbar item passes the sources of the current pages to the platform share service, and OnClose
 * asks for confirmation before going back to the programming menu.
 */
using PrilaZa.Resx;
using PrilaZa.Views;
using static PrilaZa.ProgrammazioneSensori;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PrilaZa
{
    public partial class WizardShowQRCode : ContentPage
    {
        private const int MAX_SENSORI = 15;
        private const int CHAR_SENSORE = 30;
        private ProgrammazioneContainer _programmazione;
        WizardShowQRViewModel ViewModel => BindingContext as WizardShowQRViewModel;
        public WizardShowQRCode(ProgrammazioneContainer programmazione)
        {
            InitializeComponent();
            BindingContext = new WizardShowQRViewModel();
            // The carousel reads the view model's PageImage collection directly, so OnAppearing
            // only has to refill that collection to change the pages.
            myCarousel.ItemsSource = ViewModel.PageImage;
            myCarousel.ItemTemplate = new DataTemplate(typeof(Image));
            _programmazione = programmazione;
            var oClose = new ToolbarItem("", "", new Action(async () => {
                try
                {
                    
                    // IsBusy stays true while the sources are gathered and shared, and the finally
                    // block resets it even when Share throws.
                    ViewModel.IsBusy = true;
                    int i = 0;
                    // Sized from the current page count, so sharing sends exactly the pages built
                    // by the last OnAppearing.
                    ImageSource[] arrayImage = new ImageSource[ViewModel.PageImage.Count];
                    foreach (Image img in ViewModel.PageImage)
                    {
                        arrayImage[i] = img.Source;
                        i++;
                    }
                    DependencyService.Get<IShare>().Share("Oggetto", "Messaggio", arrayImage);


                }
                catch 
                {
                }
                finally
                {
                    ViewModel.IsBusy = false;
                }
            }), ToolbarItemOrder.Default, 0) { IconImageSource = new FontImageSource() { Glyph = "\uE80D", Size = 24, Color = Color.Black, FontFamily = "MaterialOutlined" } };
            ToolbarItems.Add(oClose);

        }

        public async void OnClose(object sender, EventArgs e)
        {
            // DisplayAlert returns true only for the Ok button, so No leaves the user on this
            // page.
            if (await DisplayAlert(AppResources.AttenzioneText, AppResources.TerminaProgrammazioneText, AppResources.OkText, AppResources.NoText))
            {
                // The cast requires the application's MainPage to be a RootPage and throws
                // otherwise.
                await ((RootPage)Application.Current.MainPage).NavigateAsync(MenuType.Programmazione);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Cleared first because OnAppearing runs on each return to the page, and without this
            // the new pages would be added after the old ones.
            ViewModel.PageImage.Clear();
            int maxChar = 450;

            List<string> listBase64Sensori = new List<string>();

            StringBuilder sbBase64 = new StringBuilder();


            foreach (ProgrammazioneSensori.Sensore sensore in _programmazione.ProgSensori.lstSensori)
            {
                // Each record holds the sensor fields in fixed order, then the description padded
                // with spaces to MaxLenght (a longer description is kept whole), then a "£"
                // terminator.
                sbBase64.Append(sensore.Codifica).Append(sensore.Seriale).Append(sensore.VersioneFirmwareMajor).Append(sensore.VersioneFirmwareMinor)
                        .Append(sensore.Brand).Append(sensore.Modello).Append(sensore.Descrizione.PadRight(sensore.MaxLenght)).Append("£");
               
                // The check runs after appending, so a block can pass 450 by up to one record:
                // with 100-character records, 12 sensors give blocks of 500, 500 and 200
                // characters.
                if (sbBase64.Length >= maxChar)
                {
                    listBase64Sensori.Add(sbBase64.ToString());
                    sbBase64.Clear();
                }
            }

            // Keeps the last partial block; with no sensors nothing is added and the carousel
            // stays empty.
            if (sbBase64.Length > 0)
                listBase64Sensori.Add(sbBase64.ToString());

            // The smaller screen side in device-independent units, so a square code fits in either
            // orientation.
            var dim = Math.Min(DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density, DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density);
            // One Image per block shows the block encoded as a QR code (PNG), so the page count
            // always equals the block count.
            foreach (string QR in listBase64Sensori)
            {
                var png = QRCodePng(QR, (int)dim);
                // The factory opens a new MemoryStream over the same bytes on each call, so the
                // image can be loaded more than once.
                var img = new Image { Source = ImageSource.FromStream(() => new MemoryStream(png)) };
                ViewModel.PageImage.Add(img);
            }
            myCarousel.Position = 0;
            // Not awaited, so the QR pages show at once while the database writes run on the
            // thread pool; a failure is only reported to App Center and the console.
            Task.Run(async () =>
            {
                try
                {
                    foreach (ProgrammazioneSensori.Sensore sensore in _programmazione.ProgSensori.lstSensori)
                    {
                        if (!string.IsNullOrEmpty(sensore.Descrizione))
                        {
                            WirelessInfo info = new WirelessInfo();
                            info.Seriale = sensore.Seriale;
                            info.Etichetta = sensore.Descrizione;
                            // Updates the stored label when the serial is already known and adds a
                            // new entry otherwise.
                            if (await App.db.GetAsyncSensoreBySeriale(sensore.Seriale) != null)
                                await App.db.UpdateWirelessAsync(info);
                            else
                                await App.db.AddWirelessAsync(info);
                        }
                    }
                }
                catch (OperationCanceledException x)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(x);
                    System.Console.WriteLine("op su db cancellata: " + x.Message);
                }
                catch (Exception ex)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    System.Console.WriteLine(ex.Message);
                }
            });
        }
        /// <summary>
        /// The text as a QR code, size by size pixels at least, black on white, as PNG bytes.
        /// </summary>
        static byte[] QRCodePng(string text, int size)
        {
            var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, ZXing.BarcodeFormat.QR_CODE, size, size);
            // Each true matrix cell becomes one black pixel, so the bitmap has exactly the matrix
            // dimensions with no further scaling.
            using (var bitmap = new SkiaSharp.SKBitmap(matrix.Width, matrix.Height))
            {
                for (int y = 0; y < matrix.Height; y++)
                    for (int x = 0; x < matrix.Width; x++)
                        bitmap.SetPixel(x, y, matrix[x, y] ? SkiaSharp.SKColors.Black : SkiaSharp.SKColors.White);
                // ToArray copies the encoded bytes out before the using block disposes the bitmap.
                return bitmap.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100).ToArray();
            }
        }

        protected override void OnDisappearing()
        {
            
            base.OnDisappearing();
        }
    }
}
