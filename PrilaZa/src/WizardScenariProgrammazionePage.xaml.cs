/*
 * Edits one scenario item. The constructor adds one settings section per area, each with a
 * single-choice picker whose selections go into that area's backup list. On appearing, the page
 * draws the chosen icon's bytes as black cells on a 20-column by 16-row grid. Tapping opens an
 * icon page, and the confirm handler copies the backup values into the live ones, picks the
 * outline colour and navigates back. The bit helpers share the static inversion flag, so they
 * affect every instance.
 */
using AiForms.Renderers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZa.Resx;
using PrilaZa.Views;
using Xamarin.Forms.Internals;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardScenariProgrammazionePage : ContentPage
    {
        /// <summary>
        /// Cleared by the constructor and set to true only by the confirm handler.
        /// </summary>
        public bool isConfermato = false;
        /// <summary>
        /// Static, so it is shared by all pages and by both bit helpers. When true, bit position p
        /// is read and written as 8 - p.
        /// </summary>
        public static bool BitPositionInverted = false;

        private ScenarioItem ViewModel
        {
            // Returns null when the binding context is not a scenario item.
            get => BindingContext as ScenarioItem;
        }

        public WizardScenariProgrammazionePage()
        {
            InitializeComponent();
        }

        public WizardScenariProgrammazionePage(ScenarioItem vm)
        {
            InitializeComponent();

            BindingContext = vm;

            isConfermato = false;

            this.Title = AppResources.ScenarioText;

            foreach(var area in vm.LstAreeItems)
            {
                var sec = new Section() { Title = area.Etichetta };

                // SelectedItems is the area's backup list, so the picker's choice lands there. The
                // confirm handler later copies it into the live list. MaxSelectedNumber limits
                // each area to one type.
                var pc = new PickerCell() { DisplayMember = "Descrizione", Title = AppResources.WizScenarioTipoInserimento, KeepSelectedUntilBack = true, PageTitle = AppResources.SelezionaText, ItemsSource = this.ViewModel.LstTipoInserimentoItems, SelectedItems = area.BackupSelectedTipoInserimentoItems, MaxSelectedNumber = 1 };
                sec.Add(pc);

                svSettings.Root.Add(sec);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (ViewModel.LstIcone != null)
            {
                // Only queues the drawing on the main thread, so the grid is filled after
                // OnAppearing returns.
                SetupAsync(this.ViewModel.LstIcone, ViewModel.IdIcona);

            }
            else
            {
                // With no icon list there is nothing to draw, so the spinner is hidden at once.
                loadSpin.IsRunning = false;
                loadSpin.IsVisible = false;

            }

        }

        private async void OnTapGestureReconizerTapped(object sender, EventArgs e)
        {
            if (ViewModel.LstIcone != null)
            {
                IconeWrappingPage iconePage = new IconeWrappingPage(ViewModel);

                // The cast throws if the main page is not a RootPage.
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(iconePage);
            }
        }

        /// <summary>
        /// Pulisce la griglia da cio che c'è e inserisce nuove informazioni, per evitare l'uso di troppi pc ho inserito uno spinner che parta quando il programma è occupato.//13/01/2020 inverted display bit
        /// </summary>
        /// <param name="lstIcone"></param>
        /// <param name="quale"></param>
        public void SetupAsync(List<byte[]> lstIcone, int quale)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                loadSpin.IsRunning = true;
                loadSpin.IsVisible = true;

                var quantiColonne = 20;
                var quantiRighe = 16;

                byte[] icona = null;
                // A negative or out-of-range index leaves icona null, which is handled below.
                if (quale >= 0 && quale <= lstIcone.Count - 1)
                {
                    icona = lstIcone[quale];

                }

                //controllo caso di errore icona null
                if (icona == null)
                {
                    // Returns before the grid is cleared, so the cells drawn earlier stay on
                    // screen.
                    return;

                }

                BoxView quadrato = null;


                // Old cells are removed first. Only lit cells get a BoxView, so unlit cells stay
                // empty.
                grdDisplay.Children.Clear();
                for (byte colonna = 0; colonna < quantiColonne; colonna++)
                {
                    for (byte riga = 0; riga < quantiRighe; riga++)
                    {
                        quadrato = new BoxView();


                        Grid.SetColumn(quadrato, colonna);
                        Grid.SetRow(quadrato, riga);

                        // For example, column 3, row 10 reads icona[25] and tests bit 2.
                        if (verificaCella(icona, riga, colonna))
                        {
                            quadrato.BackgroundColor = Color.Black;

                            grdDisplay.Children.Add(quadrato);
                        }
                    }
                }

                loadSpin.IsRunning = false;
                loadSpin.IsVisible = false;

            });
        }

        /// <summary>
        /// Determina se all'interno della cella specificata c'è un'icona
        /// </summary>
        /// <param name="icona"></param>
        /// <param name="riga"></param>
        /// <param name="colonna"></param>
        /// <returns></returns>
        private bool verificaCella(byte[] icona, byte riga, byte colonna)
        {

            var dispari = 20;

            byte colonnaRiga = 0;
            if (riga < 8)
            {
                // Rows 0–7 come from bytes 2 to 21, one byte per column; the first two bytes are
                // skipped. Each row is a bit of that byte.
                colonnaRiga = icona[colonna + 2];
                return IsBitSet(colonnaRiga, riga);

            }
            else
            {
                // The offset of 20 moves to the second band of bytes, 22 to 41, for rows 8–15. The
                // row is reduced by 8 to get the bit.
                colonnaRiga = icona[colonna + 2 + dispari];
                return IsBitSet(colonnaRiga, Convert.ToByte(riga - 8));

            }

        }

        /// <summary>
        /// Crea la maschera del bit in componente. Si lasciano slittare i bit, se True si accende il bit 0 quando la sequenza richiesta è la stessa 
        /// Vars: 9, 4if, (9 And B(2)) = B(2)Then -> True 
        /// </summary>
        /// <param name="thebyte"></param>
        /// <param name="quale"></param>
        /// <returns></returns>
        public static bool IsBitSet(Byte thebyte, Byte quale)
        {
            // With BitPositionInverted, position p becomes 8 - p.
            if (BitPositionInverted)
                quale = Convert.ToByte(8 - quale);

            // creo il byte con il bit acceso
            byte significa = 0;
            // For example, quale 3 gives 0x08. With the inversion flag set, 3 becomes 5 and gives
            // 0x20.
            significa = (byte)(0x01 << quale);

            // verifico se il bit è acceso
            if ((significa & thebyte) == significa)
                return true;

            return false;
        }

        /// <summary>
        /// Crea un byte nuovo, dove alla posizione stabilita inserire un True o un false
        /// </summary>
        /// <param name="thebyte"></param>
        /// <param name="quale"></param>
        /// <param name="On"></param>
        /// <returns></returns>
        public static byte SetBit(byte thebyte, byte quale, bool On)
        {
            // Uses the same position mapping as IsBitSet, so a bit written here reads back at the
            // same position.
            if (BitPositionInverted)
                quale = Convert.ToByte(8 - quale);

            byte posizione = 0x01;
            posizione = (byte)(posizione << quale);
            if (On)
                return (byte)(thebyte | posizione);

            // The complement clears only the chosen bit. For example, 0x0F with quale 1 gives mask
            // 0xFD and result 0x0D.
            posizione = (byte)~posizione;
            return (byte)(thebyte & posizione);
        }

        private async void OnClick(object sender, EventArgs e)
        {

            isConfermato = true;

            // Commits the edited label from its backup copy.
            ViewModel.Etichetta = ViewModel.BackupEtichetta;


            var checkInserimento = true;
            foreach (var item in ViewModel.LstAreeItems)
            {

                // An area with no backup selection marks the scenario incomplete. Its live
                // selection is then copied into the backup, which restores the previous choice.
                if (item.BackupSelectedTipoInserimentoItems.Count == 0)
                {

                    checkInserimento = false;

                    foreach (var selez in item.SelectedTipoInserimentoItems)
                    {
                        item.BackupSelectedTipoInserimentoItems.Add(selez);
                    }



                }

                // The live list is rebuilt from the backup, so after confirming both lists hold
                // the same items.
                item.SelectedTipoInserimentoItems.Clear();
                foreach (var backup in item.BackupSelectedTipoInserimentoItems)
                {

                    item.SelectedTipoInserimentoItems.Add(backup);
                }


            }


            // The outline turns red when the label is empty or any area had no backup selection,
            // even if one was restored above.
            if (string.IsNullOrEmpty(ViewModel.Etichetta) == true || checkInserimento == false)
            {
                ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }
            else
            {
                ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }


            // Pops this page from the detail navigation stack, with animation.
            await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
            
        }

    }
}
