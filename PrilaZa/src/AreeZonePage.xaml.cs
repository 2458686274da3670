using Acr.UserDialogs;
using System;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreeZonePage : ContentPage
    {
        AreeZoneViewModel ViewModel => BindingContext as AreeZoneViewModel;
        private int _index = -1; // Da l'indice dell'elemento cliccato precedentemente
        private bool firstClick;

        public AreeZonePage(CentraleItem centrale)
        {
            InitializeComponent();
            firstClick = true;

            int circuits = 0;
            // Unknown model numbers fall back to 5 circuits, as most listed models do.
            switch (centrale.ModelNumber)
            {
                case "30":
                    circuits = 5; break;
                case "60":
                    circuits = 5; break;
                case "1050":
                    circuits = 10; break;
                case "10100":
                    circuits = 15; break;
                case "505":
                    circuits = 5; break;
                case "515":
                    circuits = 5; break;
                default:
                    circuits = 5; break;
            }

            BindingContext = new AreeZoneViewModel(UserDialogs.Instance, centrale.IdCentrale, circuits);

            listView.HasUnevenRows = true; // can be true or false depends on your choice
            listView.ItemTemplate = new DataTemplate(typeof(AreeZoneTrimCell));
            listView.ItemSelected += OnItemClickGuasti; // Tap o click 1 volta per espandere un elemento
            listView.ItemTapped += (sender, args) => 
            {
                // The first ItemTapped after a selection comes from that same tap, so it is
                // skipped; only a later tap on the same row counts as a repeat.
                if (firstClick)
                {
                    firstClick = false;
                    return;
                }
                // The second tap on the row already selected fires no ItemSelected, so clearing
                // SelectedItem here collapses nothing by itself but lets the next tap on it select
                // again.
                if (ViewModel.AreeZoneItems.IndexOf(args.Item as AreeZoneItem) == _index) // Controllo se è un doppio tap cosi non lo seleziono
                {
                    listView.SelectedItem = null;
                }
            };
        }

        void OnItemClickGuasti(object sender, SelectedItemChangedEventArgs e)
        {
            ViewModel.IsBusy = true;
            firstClick = true;

            AreeZoneItem data;
            // Collapse the row expanded before; -1 means none is open yet, or the selection was
            // cleared.
            if (_index != -1) // Non gestisco l'indice -1
            {
                data = ViewModel.AreeZoneItems[_index]; // Prendo l'elemento dalla lista
                data.IsExpanded = false; // Lo imposto false
                ViewModel.AreeZoneItems[_index] = data; // LO aggiorno nella lista
            }

            _index = ViewModel.AreeZoneItems.IndexOf(e.SelectedItem as AreeZoneItem); // Prendo il nuovo index
            if (_index != -1) // Non gestisco l'indice -1
            {
                data = ViewModel.AreeZoneItems[_index]; // L'oggetto selezionato in questo momento
                data.IsExpanded = true; // Gli application l'expanded

                // The write-back is queued onto the main thread; it reads _index when it runs, so
                // a newer selection in between would be the index written.
                new Thread(()=>
                {
                    Device.BeginInvokeOnMainThread(() => //metodo asincrono
                    {
                        ViewModel.AreeZoneItems[_index] = data;
                    });

                }).Start();
                
            }
            ViewModel.IsBusy = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Load only once: skip when a load is running, nothing more can load, or items are
            // already shown.
            if (ViewModel == null || !ViewModel.CanLoadMore || ViewModel.IsBusy || ViewModel.AreeZoneItems.Count > 0)//Comando per caricare piu dati dal server se necessario
            {
                return;
            }
            ViewModel.LoadItemsCommand.Execute(null);
        }

    }
}
