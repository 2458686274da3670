/*
 * Shows each icon of a scenario as a tappable miniature, and writes the tapped icon's index back
 * to the scenario before returning to the previous page. Each icon is a byte array read as a
 * bitmap of 20 columns by 16 rows, with one byte per column: rows 0–7 come from bytes 2–21 and
 * rows 8–15 from bytes 22–41. On the first appearance, SetupAsync builds the cells one at a time
 * through CreaCella, which groups set bits into black BoxViews on the main thread. The static
 * BitPositionInverted flag changes the bit numbering used by IsBitSet and SetBit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Newtonsoft.Json;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconeWrappingPage : ContentPage
    {
        private ScenarioItem _vmScenario;
        /// <summary>
        /// Icon bitmaps taken from the scenario's LstIcone, where a position in this list is the
        /// icon id.
        /// </summary>
        private List<byte[]> _lstIcone;
        /// <summary>
        /// Index of the currently selected icon, which is drawn with a gray background.
        /// </summary>
        private int _quale;
        private bool _iconeCreate = false;
        /// <summary>
        /// Static, so it changes the bit numbering for every caller of IsBitSet and SetBit, not
        /// only this page.
        /// </summary>
        public static bool BitPositionInverted = false;
    
    
        public IconeWrappingPage(ScenarioItem vmScenario)
        {
            InitializeComponent();

            _lstIcone = vmScenario.LstIcone;
            _quale = vmScenario.IdIcona;
            _vmScenario = vmScenario;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
          
            // The icon cells are built only the first time the page appears.
            if (!_iconeCreate)
            {
                _iconeCreate = true;
                SetupAsync(_lstIcone, _quale);
            }
           
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private void CreaCella(int idico, int quale)
        {
            // Views are created and added on the main thread, because SetupAsync calls this method
            // from a worker task.
            Device.BeginInvokeOnMainThread(() =>
            {
                int colonne = 20;

                const int RIGHE = 16;
                IconaView myIcona = new IconaView();
                myIcona.WidthRequest = 50;
                myIcona.HeightRequest = 40;
                myIcona.MyId = idico;

                byte[] myImage = _lstIcone[idico];
                myIcona.Children.Clear();

                if (quale == idico)
                {
                    myIcona.BackgroundColor = Color.Gray;
                }

                BoxView myBV = null;
                bool primaVolta = false;
                int conta = 0;
                // Each run of consecutive set pixels in a column becomes one BoxView that spans
                // it. For example, bits set at rows 3, 4 and 5 give one box at row 3 with RowSpan
                // 3.
                for (byte colonna = 0; colonna < colonne; colonna++)
                {
                    primaVolta = true;
                    conta = 0;
                    for (byte riga = 0; riga < RIGHE; riga++)
                    {
                        if (verificaCella(myImage, riga, colonna))
                        {
                            conta++;
                            if (primaVolta)
                            {
                                myBV = new BoxView();
                                primaVolta = false;

                                myBV.SetValue(Grid.ColumnProperty, colonna);
                                myBV.SetValue(Grid.RowProperty, riga);
                            }
                        }
                        else
                        {
                            // A clear pixel ends the current run, so the pending box is finished
                            // and added.
                            if (conta > 0)
                            {
                                myBV.BackgroundColor = Color.Black;
                                myBV.SetValue(Grid.RowSpanProperty, conta);
                                myIcona.Children.Add(myBV);

                                conta = 0;
                                primaVolta = true;
                            }
                        }
                    }
                    // Closes a run that reaches the bottom row.
                    if (conta > 0)
                    {
                        myBV.BackgroundColor = Color.Black;
                        myBV.SetValue(Grid.RowSpanProperty, conta);
                        myIcona.Children.Add(myBV);

                        conta = 0;
                        primaVolta = true;

                    }
                }

                var tapGesture = new TapGestureRecognizer();
                tapGesture.Tapped += (sender, e) =>
                {
                    // The caller sees the choice through the shared ScenarioItem instance.
                    _vmScenario.IdIcona = myIcona.MyId;
                    Navigation.PopAsync();
                };
                myIcona.GestureRecognizers.Add(tapGesture);
     
                container.Children.Add(myIcona);

                // The spinner is hidden once the cell for the last icon in the list has been
                // queued and runs.
                if (_lstIcone.Count - 1 == idico)
                {
                    stackSpin.IsVisible = false;
                    loadSpin.IsRunning = false;
                }
             });

        }

        private async void SetupAsync(List<byte[]> lstIcone, int quale)
        {
            // Each task is awaited before the next one starts, so the cells are queued in list
            // order.
            for (int idico = 0; idico < _lstIcone.Count; idico++)
            {
                await Task.Run(() =>
                {
                    CreaCella(idico, quale);
                });
            }

            // If the container holds more children than there are icons, its last child is
            // removed.
            if (container.Children.Count > _lstIcone.Count)
            {
                container.Children.RemoveAt(container.Children.Count - 1);
            }
        }

        private bool verificaCella(byte[] icona, byte riga, byte colonna)
        {
            // Rows 8–15 read the byte block 20 bytes further on, with the bit index lowered by 8.
            if (riga < 8)
            {
                return IsBitSet(icona[colonna + 2], riga);
            }

            int ROWS = 20;
            return IsBitSet(icona[colonna + 2 + ROWS], Convert.ToByte(riga - 8));
        }

        public static bool IsBitSet(byte thebyte, byte quale)
        {
            if (BitPositionInverted)
            {
                quale = Convert.ToByte(8 - quale);
            }

            byte message = 0;

            // For example, quale 3 gives mask 0x08. With BitPositionInverted set, it becomes 8 - 3
            // = 5 and mask 0x20.
            message = (byte)(0x01 << quale);
            if ((message & thebyte) == message)
            {
                return true;
            }
            return false;
        }

        public static byte SetBit(byte thebyte, byte quale, bool On)
        {
            if (BitPositionInverted)
            {
                quale = Convert.ToByte(8 - quale);
            }

            byte Mask;
            Mask = 1;
            Mask <<= quale;
            if (On)
            {
                return (byte)(thebyte | Mask);
            }
            else
            {
                // Inverting the mask keeps every bit except the chosen one, so the AND clears only
                // that bit.
                Mask = (byte)~Mask;
                return (byte)(thebyte & Mask);
            }

        }

        [DataContract]
        private class ImageList
        {
            /// <summary>
            /// Serializers that honor DataMember read and write this field under the name photos.
            /// </summary>
            [DataMember(Name = "photos")]
            public List<string> Photos;
        }
    }
}
