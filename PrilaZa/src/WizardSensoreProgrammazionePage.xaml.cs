/*
 * Builds a settings form for one wireless sensor inside a wizard, then commits the edits back to
 * that sensor item. The constructor adds sections to svSettings based on the sensor's
 * CodiceInterno and the wizard summary's IsOnCloud flag. Every control binds to a Backup* property
 * or Backup* collection on the item, so editing changes only that working copy. OnClick copies
 * each Backup* value to its committed counterpart, moves sensors that share the same Seriale to
 * the chosen receiver, sets OutlineColor from a completeness check and pops the page. isConfermato
 * is cleared whenever the page appears and is set only by OnClick.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using AiForms.Renderers;
using Acr.UserDialogs;
using PrilaZa.Resx;
using Xamarin.Forms.Xaml;
using EntryCell = AiForms.Renderers.EntryCell;

namespace PrilaZa
{
    public partial class WizardSensoreProgrammazionePage : ContentPage
	{
        /// <summary>
        /// Confirmation flag that the page's holder can read. OnAppearing resets it to false and
        /// OnClick sets it to true just before the page is popped, so after the pop it tells
        /// whether the user confirmed during the last visit.
        /// </summary>
        public bool isConfermato;
        /// <summary>
        /// Typed view of the page's BindingContext, which the constructor sets to vm. The `as` cast
        /// yields null rather than throwing if the context is ever replaced by an object that is
        /// not a SensoreItem.
        /// </summary>
        SensoreItem ViewModel
        {
            get
            {
                return this.BindingContext as SensoreItem;
            }
        }
        /// <summary>
        /// Copy of riassuntoVM.IsOnCloud, taken once in the constructor. It decides both which
        /// sections are built and which completeness rules OnClick applies, so a later change to
        /// the summary's flag does not affect a page that is already open.
        /// </summary>
        public bool _isOnCloud;

        /// <summary>
        /// Description cell, two-way bound to the item's BackupEtichetta.
        /// </summary>
        EntryCell entryDescrizione;
        /// <summary>
        /// Wizard summary passed in. OnClick searches its WizardSectionSensoriWirelessItems for
        /// sensors with the same Seriale so it can pass the receiver choice on to them.
        /// </summary>
        WizardSensoreRiassuntoViewModel RiassuntoVM;
        /// <summary>
        /// Sections are appended to svSettings.Root in code order, so on screen they appear as:
        /// receiver, description, zone type, area, keyboard options, then either sensitivity
        /// sliders or the MC300 type, then options, then the Dual block. Outside cloud mode only
        /// the description section is built. vm and riassuntoVM are dereferenced straight away, so
        /// neither may be null.
        /// </summary>
        public WizardSensoreProgrammazionePage(SensoreItem vm, WizardSensoreRiassuntoViewModel riassuntoVM)
		{

			// Must run first: it creates the XAML-named elements, including svSettings, which
			// every Root.Add below uses.
			InitializeComponent ();
            // Once BindingContext is set here, ViewModel returns vm for the rest of the
            // constructor, and children without their own context inherit it.
            BindingContext = vm;

            RiassuntoVM = riassuntoVM;
            isConfermato = false;
            // Read once here; the cloud-only sections below and the rules in OnClick both depend
            // on this value.
            _isOnCloud = riassuntoVM.IsOnCloud;


            Title = AppResources.SensoriText;

            // The receiver picker exists only in cloud mode, and OnClick then treats an empty
            // receiver selection as incomplete.
            if (_isOnCloud)
            {
                var sectionRicevitore = new Section
                {
                    Title = AppResources.RicevitoreText,
                };

                // Picker that writes straight into BackupSelectedTransreceiverItems.
                // MaxSelectedNumber = 1 makes it a single choice, and KeepSelectedUntilBack keeps
                // the tapped row highlighted until the user comes back from the picker page.
                var cell = new PickerCell
                {
                    DisplayMember = "Descrizione",
                    Title = AppResources.RicevitoreText,
                    KeepSelectedUntilBack = true,
                    PageTitle = AppResources.SelezionaText,
                    ItemsSource = ViewModel.LstTransreceiverItems,
                    SelectedItems = ViewModel.BackupSelectedTransreceiverItems,
                    MaxSelectedNumber = 1,
                };
                // The receiver choice is locked when the item reports IsBeingUpdated or
                // IsExtraMC300. The section is still shown, with its current selection, but it
                // cannot be changed.
                if (vm.IsBeingUpdated == true || vm.IsExtraMC300 == true)
                {
                    cell.IsEnabled = false;
                }
                sectionRicevitore.Add(cell);
                svSettings.Root.Add(sectionRicevitore);
            }

            var sectionDescrizione = new Section
            {
                Title = AppResources.DescrizioneText,
            };

            // This is the AiForms EntryCell, through the alias at the top, not
            // Xamarin.Forms.EntryCell. ValueTextProperty, Placeholder and MaxLength below belong
            // to the AiForms cell.
            entryDescrizione = new EntryCell();



            // Two-way binding with an explicit Source = vm, so typing writes straight into
            // BackupEtichetta. Etichetta itself changes only when OnClick copies the value across.
            var binding3 = new Binding
            {
                Source = vm,
                Path = "BackupEtichetta",
                Mode = BindingMode.TwoWay
            };
            entryDescrizione.SetBinding(EntryCell.ValueTextProperty, binding3);
            entryDescrizione.Placeholder = ViewModel.PlaceHolder;
            // The length limit comes from the item first. The override just below must follow this
            // assignment, or it would be overwritten.
            entryDescrizione.MaxLength = ViewModel.MaxLenght;
            // For Beam, Dual and OpzAuxSens the limit is fixed at 14 regardless of MaxLenght. For
            // example, an item whose MaxLenght is 16 still allows only 14 characters here.
            if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessBeam ||
                ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessDual ||
                ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessOpzAuxSens)
            {
                entryDescrizione.MaxLength = 14;
            }
            entryDescrizione.Keyboard = Keyboard.Default;
            entryDescrizione.TextAlignment = TextAlignment.Start;

            sectionDescrizione.Add(entryDescrizione);
            svSettings.Root.Add(sectionDescrizione);


            // Everything from here on is cloud-only. Outside cloud mode the form ends with the
            // description.
            if (_isOnCloud)
            {
                // Zone type is offered for every code except CtrlPrivocy, IRIS, Magn300 and Keyb.
                // The options section further down skips the same four codes.
                if (ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessCtrlPrivocy &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessIRIS &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessMagn300 &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessKeyb)
                {
                    var sectionTipoZona = new Section
                    {
                        Title = AppResources.TipoZonaText,
                    };

                    // Single-choice picker over LstTipoZonaItems that writes into
                    // BackupSelectedTipoZonaItems. OnClick requires a non-empty selection for Pir,
                    // Beam, OpzAuxSens, Axion and Dual.
                    var cell2 = new PickerCell
                    {
                        DisplayMember = "Descrizione",
                        Title = AppResources.TipoZonaText,
                        KeepSelectedUntilBack = true,
                        PageTitle = AppResources.SelezionaText,
                        ItemsSource = ViewModel.LstTipoZonaItems,
                        SelectedItems = ViewModel.BackupSelectedTipoZonaItems,
                        MaxSelectedNumber = 1,
                    };
                    sectionTipoZona.Add(cell2);
                    svSettings.Root.Add(sectionTipoZona);
                }

                // Area is hidden only for IRIS and Magn300, so CtrlPrivocy and Keyb still get it.
                if (ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessIRIS &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessMagn300)
                {
                    var sectionAreaAppartenenza = new Section
                    {
                        Title = AppResources.AreaAppartenenzaText,
                    };

                    // MaxSelectedNumber equals the number of areas, so any subset, up to all of
                    // them, can be chosen. Unlike the other pickers, rows show each item's
                    // Etichetta rather than its Descrizione.
                    var cell3 = new PickerCell
                    {
                        DisplayMember = "Etichetta",
                        Title = AppResources.AreaText,
                        KeepSelectedUntilBack = true,
                        PageTitle = AppResources.SelezionaText,
                        ItemsSource = ViewModel.LstAreaAppartenenzaItems,
                        SelectedItems = ViewModel.BackupSelectedAreaAppartenenzaItems,
                        MaxSelectedNumber = ViewModel.LstAreaAppartenenzaItems.Count(),
                    };
                    sectionAreaAppartenenza.Add(cell3);
                    svSettings.Root.Add(sectionAreaAppartenenza);
                }
                // Keyboard sensors get their option checkboxes here instead of the options picker,
                // which is skipped for their code further down.
                if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessKeyb)
                {
                    var sectionAreaAppartenenza = new Section
                    {
                        Title = "Opzioni tastiera",
                    };

                    // Each checkbox gets the item as its explicit BindingContext before
                    // SetBinding, so the string path resolves on the sensor. OnClick later copies
                    // BackupBypassTamper and BackupBypassSupervision into BypassTamper and
                    // BypassSupervision.
                    CheckboxCell cell33 = new CheckboxCell { Title = AppResources.WirelessBypassTamperText };
                    cell33.BindingContext = ViewModel;
                    cell33.SetBinding(CheckboxCell.CheckedProperty, "BackupBypassTamper");
                    CheckboxCell cell44 = new CheckboxCell { Title = AppResources.WirelessBypassSupervText };
                    cell44.BindingContext = ViewModel;
                    cell44.SetBinding(CheckboxCell.CheckedProperty, "BackupBypassSupervision");
                    sectionAreaAppartenenza.Add(cell33);
                    sectionAreaAppartenenza.Add(cell44);
                    svSettings.Root.Add(sectionAreaAppartenenza);
                }

                // Pir, Beam, OpzAuxSens and Axion get a sensitivity slider. Magnetic is handled in
                // the else branch of this same if, so no code can get both the slider block and
                // the MC300 type picker.
                if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessPir ||
                    ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessBeam ||
                    ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessOpzAuxSens ||
                    ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessAxion)
                {
                    // This title is the default for all four codes; only Pir swaps in
                    // SensibilitaText.
                    string sensibilitaTitle = AppResources.ProgWirelessSensInfra;
                    if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessPir)
                    {
                        sensibilitaTitle = AppResources.SensibilitaText;
                    }

                    var sectionSensibilita = new Section
                    {
                        Title = sensibilitaTitle,
                    };


                    // Range 1 to 10, on vm.BackupSensitivity. Slider coerces Value into
                    // Minimum..Maximum, so a stored value outside that range is shown at the
                    // nearest end.
                    var slider = new Slider()
                    {
                        Maximum = 10,
                        Minimum = 1,
                        MaximumTrackColor = Color.FromHex("#CFD8DC"),
                        MinimumTrackColor = Color.FromHex("#3885eb"),
                        BindingContext = vm,
                        Margin = new Thickness(0, 0, 16, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };

                    // iOS-only platform setting: a tap on the track moves the thumb to that point
                    // instead of requiring a drag. It has no effect on other platforms.
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Slider.SetUpdateOnTap(slider, true);

                    // The read-out label is bound to the slider, not to the sensor, so it follows
                    // the thumb live. Its text is Value converted to a string, with no
                    // StringFormat or step applied on this page.
                    var label2 = new Label()
                    {
                        WidthRequest = 50,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["PaleTextColor"],
                        HorizontalTextAlignment = TextAlignment.End,
                        HorizontalOptions = LayoutOptions.End,
                        FontSize = 22,
                        BindingContext = slider
                    };


                    // Slider.ValueProperty binds two-way by default, so dragging writes
                    // BackupSensitivity on vm. The label's "Value" path resolves on the slider
                    // because the slider is the label's BindingContext.
                    slider.SetBinding(Slider.ValueProperty, "BackupSensitivity");
                    label2.SetBinding(Label.TextProperty, "Value");

                    // A plain ViewCell holds the slider and the label side by side. A padded,
                    // 44-high outer stack with BackgroundGrayColor wraps a horizontal stack in
                    // which the slider fills the space and the 50-wide label sits at the end.
                    var cell = new ViewCell();
                    cell.View = new StackLayout
                    {
                        Padding = new Thickness(8, 8, 8, 8),
                        HeightRequest = 44,
                        BackgroundColor = (Color)Application.Current.Resources["BackgroundGrayColor"],
                        Children =
                        {
                            new StackLayout
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                slider,
                                 label2
                             }
                            }
                        }
                    };
                    sectionSensibilita.Add(cell);
                    svSettings.Root.Add(sectionSensibilita);


                    // A second slider for microwave sensitivity, only for OpzAuxSens and Beam. It
                    // is built like the one above but bound to BackupMicrowave, which OnClick
                    // copies to Microwave.
                    if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessOpzAuxSens ||
                        ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessBeam)
                    {
                        var sectionMicrowaveSensibilita = new Section
                        {
                            Title = AppResources.ProgWirelessMicrowaveSens,
                        };


                        var sliderMicrowave = new Slider()
                        {
                            Maximum = 10,
                            Minimum = 1,
                            MaximumTrackColor = Color.FromHex("#CFD8DC"),
                            MinimumTrackColor = Color.FromHex("#3885eb"),
                            BindingContext = vm,
                            Margin = new Thickness(0, 0, 16, 0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                        };

                        Xamarin.Forms.PlatformConfiguration.iOSSpecific.Slider.SetUpdateOnTap(sliderMicrowave, true);

                        var labelMicrowave = new Label()
                        {
                            WidthRequest = 50,
                            VerticalTextAlignment = TextAlignment.Center,
                            TextColor = (Color)Application.Current.Resources["PaleTextColor"],
                            HorizontalTextAlignment = TextAlignment.End,
                            HorizontalOptions = LayoutOptions.End,
                            FontSize = 22,
                            BindingContext = sliderMicrowave
                        };


                        // Two-way by default, like the sensitivity slider, so dragging it edits
                        // BackupMicrowave on vm.
                        sliderMicrowave.SetBinding(Slider.ValueProperty, "BackupMicrowave");
                        labelMicrowave.SetBinding(Label.TextProperty, "Value");

                        var cellMicrowave = new ViewCell();
                        cellMicrowave.View = new StackLayout
                        {
                            Padding = new Thickness(8, 8, 8, 8),
                            HeightRequest = 44,
                            BackgroundColor = (Color)Application.Current.Resources["BackgroundGrayColor"],
                            Children =
                            {
                                new StackLayout
                            {
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    sliderMicrowave,
                                     labelMicrowave
                                 }
                                }
                            }
                        };
                        sectionMicrowaveSensibilita.Add(cellMicrowave);
                        svSettings.Root.Add(sectionMicrowaveSensibilita);
                    }
                }
                else if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessMagnetic)
                {
                    // Collects every wizard sensor with the same Seriale, including this one when
                    // it is in the summary list. The query is deferred, so each Count() below runs
                    // it again.
                    var contattiMagnetici = riassuntoVM.WizardSectionSensoriWirelessItems.Where(senso => senso.Seriale == vm.Seriale);
                    // When no sensor matches the serial, LstMC300Tipo is left untouched and the
                    // picker shows whatever it already held.
                    if (contattiMagnetici != null && contattiMagnetici.Count() > 0)
                    {
                        // The list is rebuilt from scratch each time the page is constructed. It
                        // starts from this sensor's committed role in SelectedMC300TipoItems, not
                        // from the Backup copy.
                        ViewModel.LstMC300Tipo.Clear();

                        if (ViewModel.SelectedMC300TipoItems != null && ViewModel.SelectedMC300TipoItems.Count() > 0)
                        {
                            // Holding ContattoMagneticoLatoLungo also offers a new
                            // ContattoMagneticoLatoCorto item after it, and the branch below does
                            // the reverse. This way the sensor can always switch between those two
                            // types.
                            if (ViewModel.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoLungo)
                            {
                                // The committed item instance itself is put into the list, so the
                                // list holds the same object that SelectedMC300TipoItems holds,
                                // not a copy.
                                ViewModel.LstMC300Tipo.Add(ViewModel.SelectedMC300TipoItems[0]);

                                ProgrammazioneCheckboxItem newItem2 = new ProgrammazioneCheckboxItem();
                                newItem2.Descrizione = AppResources.CMLatoCortoText;
                                newItem2.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                                newItem2.Info_SenWls.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoCorto;

                                ViewModel.LstMC300Tipo.Add(newItem2);
                            }
                            else if (ViewModel.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoCorto)
                            {
                                ViewModel.LstMC300Tipo.Add(ViewModel.SelectedMC300TipoItems[0]);

                                ProgrammazioneCheckboxItem newItem1 = new ProgrammazioneCheckboxItem();
                                newItem1.Descrizione = AppResources.CMLatoLungoText;
                                newItem1.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                                newItem1.Info_SenWls.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoLungo;

                                ViewModel.LstMC300Tipo.Add(newItem1);
                            }
                            else
                            {
                                // Any other held type, such as a terminal, is offered only as the
                                // one already held. The free-role checks below add whatever else
                                // is still available.
                                ViewModel.LstMC300Tipo.Add(ViewModel.SelectedMC300TipoItems[0]);
                            }
                        }


                        // Each query finds sensors on this serial that are already committed to
                        // one role. Sensors with an empty selection are filtered out by the
                        // Count() > 0 test before [0] is read.
                        var cmsCorto = contattiMagnetici.Where(senso => senso.SelectedMC300TipoItems.Count() > 0 && senso.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoCorto);
                        var cmsLungo = contattiMagnetici.Where(senso => senso.SelectedMC300TipoItems.Count() > 0 && senso.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoLungo);
                        var terminali1 = contattiMagnetici.Where(senso => senso.SelectedMC300TipoItems.Count() > 0 && senso.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.Terminale1);
                        var terminali2 = contattiMagnetici.Where(senso => senso.SelectedMC300TipoItems.Count() > 0 && senso.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.Terminale2);


                        // The two contact types are offered as a pair only while neither is held
                        // on this serial. Example, with this sensor in the summary list and
                        // holding LatoLungo while a sibling holds Terminale1: the list gets
                        // LatoLungo, then LatoCorto from the branch above; no pair here because
                        // cmsLungo counts 1; no Terminale1; then Terminale2. That makes three
                        // entries.
                        if (cmsCorto.Count() == 0 && cmsLungo.Count() == 0)
                        {
                            ProgrammazioneCheckboxItem newItem1 = new ProgrammazioneCheckboxItem();
                            newItem1.Descrizione = AppResources.CMLatoCortoText;
                            newItem1.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            newItem1.Info_SenWls.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoCorto;

                            ViewModel.LstMC300Tipo.Add(newItem1);


                            ProgrammazioneCheckboxItem newItem2 = new ProgrammazioneCheckboxItem();
                            newItem2.Descrizione = AppResources.CMLatoLungoText;
                            newItem2.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            newItem2.Info_SenWls.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoLungo;

                            ViewModel.LstMC300Tipo.Add(newItem2);
                        }
                        // Terminale1 is offered only if no sensor on this serial holds it. When
                        // this sensor is in the summary list it counts too, so a role it already
                        // holds is never added a second time.
                        if (terminali1.Count() == 0)
                        {
                            ProgrammazioneCheckboxItem newItem3 = new ProgrammazioneCheckboxItem();
                            newItem3.Descrizione = AppResources.TerminaleT1Text;
                            newItem3.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            newItem3.Info_SenWls.MC300SensoreTipo = MC300TipoSensoreType.Terminale1;

                            ViewModel.LstMC300Tipo.Add(newItem3);
                        }
                        if (terminali2.Count() == 0)
                        {
                            ProgrammazioneCheckboxItem newItem4 = new ProgrammazioneCheckboxItem();
                            newItem4.Descrizione = AppResources.TerminaleT2Text;
                            newItem4.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            newItem4.Info_SenWls.MC300SensoreTipo = MC300TipoSensoreType.Terminale2;

                            ViewModel.LstMC300Tipo.Add(newItem4);
                        }

                    }

                    var sectionMC300Tipo = new Section
                    {
                        Title = AppResources.TipoMC300TText,
                    };

                    // Single-choice picker over the rebuilt LstMC300Tipo that writes into
                    // BackupSelectedMC300TipoItems. In cloud mode OnClick requires a selection for
                    // Magnetic sensors.
                    var cellMC300 = new PickerCell
                    {
                        DisplayMember = "Descrizione",
                        Title = AppResources.TipoText,
                        KeepSelectedUntilBack = true,
                        PageTitle = AppResources.SelezionaText,
                        ItemsSource = ViewModel.LstMC300Tipo,
                        SelectedItems = ViewModel.BackupSelectedMC300TipoItems,
                        MaxSelectedNumber = 1,
                    };
                    sectionMC300Tipo.Add(cellMC300);
                    svSettings.Root.Add(sectionMC300Tipo);
                }


                // The options picker is skipped for the same four codes as the zone type. Any
                // number of options, up to the whole list, can be chosen.
                if (ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessCtrlPrivocy &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessIRIS &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessMagn300 &&
                    ViewModel.CodiceInterno != (int)CodiciEspansioni.SensoriWirelessKeyb)
                {
                    var sectionOpzioni = new Section
                    {
                        Title = AppResources.OpzioniText,
                    };

                    var cell       = new PickerCell
                    {
                        DisplayMember = "Descrizione",
                        Title = AppResources.OpzioniText,
                        KeepSelectedUntilBack = true,
                        PageTitle = AppResources.SelezionaText,
                        ItemsSource = ViewModel.Lst_IN_OpzioniItems,
                        SelectedItems = ViewModel.BackupSelected_IN_OpzioniItems,
                        MaxSelectedNumber = ViewModel.Lst_IN_OpzioniItems.Count,
                    };
                    sectionOpzioni.Add(cell);

                    // Beam also gets a tamper-bypass checkbox inside the options section. It is
                    // bound to the same BackupBypassTamper flag as the keyboard's cell.
                    if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessBeam)
                    {
                        CheckboxCell cell3 = new CheckboxCell { Title = AppResources.WirelessBypassTamperText };
                        cell3.BindingContext = ViewModel;
                        cell3.SetBinding(CheckboxCell.CheckedProperty, "BackupBypassTamper");
                        sectionOpzioni.Add(cell3);
                    }

                    svSettings.Root.Add(sectionOpzioni);
                }

                // Dual sensors get an operating-mode radio group, followed by four sections whose
                // visibility follows the item's IsMC200Vibration and IsMC200Inclination
                // properties.
                if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessDual)
                {
                    var sectionMC200Tipo = new Section
                    {
                        Title = AppResources.OperatingModeText,
                    };
                    // Each RadioCell carries one MC200Type value, and the cell whose value matches
                    // the group's selection is shown as checked.
                    var radioCell      = new RadioCell
                    {
                        Title = AppResources.InclinationText,
                        Value = MC200Type.Inclinazione,
                    };
                    var radioCell1      = new RadioCell
                    {
                        Title = AppResources.VibrationText,
                        Value = MC200Type.Vibrazione,
                    };
                    var radioCell2      = new RadioCell
                    {
                        Title = AppResources.DisabledText,
                        Value = MC200Type.Disabilitato,
                    };
                    sectionMC200Tipo.Add(radioCell);
                    sectionMC200Tipo.Add(radioCell1);
                    sectionMC200Tipo.Add(radioCell2);

                    // SelectedValue is an attached property set on the section, so the three cells
                    // share a single selection bound to BackupSelectedMC200Type. This section gets
                    // no explicit BindingContext, so the path resolves against the context it
                    // inherits.
                    sectionMC200Tipo.SetBinding(RadioCell.SelectedValueProperty, "BackupSelectedMC200Type");

                    svSettings.Root.Add(sectionMC200Tipo);


                    var sectionSensibilita = new Section
                    {
                        Title = AppResources.SensibilitaText,
                    };


                    // Same 1 to 10 sensitivity slider as in the motion block, also bound to
                    // BackupSensitivity. Here its look is set by property assignments rather than
                    // in the initializer.
                    var slider = new Slider()
                    {
                        Maximum = 10,
                        Minimum = 1,
                        BindingContext = vm,
                    };
                    slider.MaximumTrackColor = Color.FromHex("#CFD8DC");
                    slider.MinimumTrackColor = Color.FromHex("#3885eb");
                    slider.Margin = new Thickness(0, 0, 16, 0);
                    slider.HorizontalOptions = LayoutOptions.FillAndExpand;
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Slider.SetUpdateOnTap(slider, true);

                    var label2 = new Label()
                    {
                        WidthRequest = 50,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["PaleTextColor"],
                        HorizontalTextAlignment = TextAlignment.End,
                        HorizontalOptions = LayoutOptions.End,
                        FontSize = 22,
                        BindingContext = slider
                    };


                    slider.SetBinding(Slider.ValueProperty, "BackupSensitivity");
                    label2.SetBinding(Label.TextProperty, "Value");

                    var cell = new ViewCell();
                    cell.View = new StackLayout
                    {
                        Padding = new Thickness(8, 8, 8, 8),
                        HeightRequest = 44,
                        BackgroundColor = (Color)Application.Current.Resources["BackgroundGrayColor"],
                        Children =
                        {
                            new StackLayout
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                slider,
                                 label2
                             }
                            }
                        }
                    };
                    sectionSensibilita.Add(cell);
                    // The section needs the item as its context for the IsVisible binding. It is
                    // shown only while the item's IsMC200Vibration is true.
                    sectionSensibilita.BindingContext = ViewModel;
                    sectionSensibilita.SetBinding(Section.IsVisibleProperty, "IsMC200Vibration");
                    svSettings.Root.Add(sectionSensibilita);


                    var sectionInclinazione = new Section
                    {
                        Title = AppResources.InclinationText,
                    };

                    // Inclination level, 1 to 10, bound to BackupInclination. Its section is
                    // visible only while IsMC200Inclination is true.
                    var slider1 = new Slider()
                    {
                        Maximum = 10,
                        Minimum = 1,
                        MaximumTrackColor = Color.FromHex("#CFD8DC"),
                        MinimumTrackColor = Color.FromHex("#3885eb"),
                        BindingContext = vm,
                        Margin = new Thickness(0, 0, 16, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Slider.SetUpdateOnTap(slider1, true);

                    var label22 = new Label()
                    {
                        WidthRequest = 50,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["PaleTextColor"],
                        HorizontalTextAlignment = TextAlignment.End,
                        HorizontalOptions = LayoutOptions.End,
                        FontSize = 22,
                        BindingContext = slider1
                    };


                    slider1.SetBinding(Slider.ValueProperty, "BackupInclination");
                    label22.SetBinding(Label.TextProperty, "Value");

                    var cell1 = new ViewCell();
                    cell1.View = new StackLayout
                    {
                        Padding = new Thickness(8, 8, 8, 8),
                        HeightRequest = 44,
                        BackgroundColor = (Color)Application.Current.Resources["BackgroundGrayColor"],
                        Children =
                        {
                            new StackLayout
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                slider1,
                                 label22
                             }
                            }
                        }
                    };
                    sectionInclinazione.Add(cell1);
                    sectionInclinazione.BindingContext = ViewModel;
                    sectionInclinazione.SetBinding(Section.IsVisibleProperty, "IsMC200Inclination");
                    svSettings.Root.Add(sectionInclinazione);



                    // Vibration time: a 0 to 125 slider on BackupDurationSensitivity, plus a unit
                    // picker, visible only while IsMC200Vibration is true.
                    var sectionAntimask = new Section
                    {
                        Title = AppResources.ProgWirelessTempoVibr,
                    };


                    var slider2 = new Slider()
                    {
                        Maximum = 125,
                        Minimum = 0,
                        MaximumTrackColor = Color.FromHex("#CFD8DC"),
                        MinimumTrackColor = Color.FromHex("#3885eb"),
                        BindingContext = vm,
                        Margin = new Thickness(0, 0, 16, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Slider.SetUpdateOnTap(slider2, true);

                    var label21 = new Label()
                    {
                        WidthRequest = 50,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["PaleTextColor"],
                        HorizontalTextAlignment = TextAlignment.End,
                        HorizontalOptions = LayoutOptions.End,
                        FontSize = 18,
                        BindingContext = slider2
                    };


                    slider2.SetBinding(Slider.ValueProperty, "BackupDurationSensitivity");
                    label21.SetBinding(Label.TextProperty, "Value");

                    var cell21 = new ViewCell();
                    cell21.View = new StackLayout
                    {
                        Padding = new Thickness(8, 8, 8, 8),
                        HeightRequest = 44,
                        BackgroundColor = (Color)Application.Current.Resources["BackgroundGrayColor"],
                        Children =
                        {
                            new StackLayout
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                slider2,
                                 label21
                             }
                            }
                        }
                    };
                    sectionAntimask.Add(cell21);
                    sectionAntimask.BindingContext = ViewModel;
                    sectionAntimask.SetBinding(Section.IsVisibleProperty, "IsMC200Vibration");

                    // Single-choice unit picker on BackupSelectedUnitaMisuraItems. The
                    // inclination-time section uses the same list and the same selection
                    // collection, so a unit chosen in one section also shows in the other.
                    var cellA = new PickerCell
                    {
                        DisplayMember = "Descrizione",
                        Title = AppResources.UnitaMisuraText,
                        KeepSelectedUntilBack = true,
                        PageTitle = AppResources.SelezionaText,
                        ItemsSource = ViewModel.LstUnitaMisuraItems,
                        SelectedItems = ViewModel.BackupSelectedUnitaMisuraItems,
                        MaxSelectedNumber = 1,
                    };
                    sectionAntimask.Add(cellA);

                    svSettings.Root.Add(sectionAntimask);



                    // Inclination time: the same 0 to 125 slider layout and unit picker, visible
                    // only while IsMC200Inclination is true.
                    var sectionInclinationTime = new Section
                    {
                        Title = AppResources.ProgWirelessInclTime,
                    };


                    var slider3 = new Slider()
                    {
                        Maximum = 125,
                        Minimum = 0,
                        MaximumTrackColor = Color.FromHex("#CFD8DC"),
                        MinimumTrackColor = Color.FromHex("#3885eb"),
                        BindingContext = vm,
                        Margin = new Thickness(0, 0, 16, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Slider.SetUpdateOnTap(slider3, true);

                    var label31 = new Label()
                    {
                        WidthRequest = 50,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["PaleTextColor"],
                        HorizontalTextAlignment = TextAlignment.End,
                        HorizontalOptions = LayoutOptions.End,
                        FontSize = 18,
                        BindingContext = slider3
                    };


                    slider3.SetBinding(Slider.ValueProperty, "BackupDurationSensitivity");
                    label31.SetBinding(Label.TextProperty, "Value");

                    var cell31 = new ViewCell();
                    cell31.View = new StackLayout
                    {
                        Padding = new Thickness(8, 8, 8, 8),
                        HeightRequest = 44,
                        BackgroundColor = (Color)Application.Current.Resources["BackgroundGrayColor"],
                        Children =
                        {
                            new StackLayout
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                slider3,
                                 label31
                             }
                            }
                        }
                    };
                    sectionInclinationTime.Add(cell31);
                    sectionInclinationTime.BindingContext = ViewModel;
                    sectionInclinationTime.SetBinding(Section.IsVisibleProperty, "IsMC200Inclination");
                    var cellB = new PickerCell
                    {
                        DisplayMember = "Descrizione",
                        Title = AppResources.UnitaMisuraText,
                        KeepSelectedUntilBack = true,
                        PageTitle = AppResources.SelezionaText,
                        ItemsSource = ViewModel.LstUnitaMisuraItems,
                        SelectedItems = ViewModel.BackupSelectedUnitaMisuraItems,
                        MaxSelectedNumber = 1,
                    };
                    sectionInclinationTime.Add(cellB);
                    svSettings.Root.Add(sectionInclinationTime);
                }
            }
        }

        /// <summary>
        /// Confirm handler. It commits the working copies, passes the receiver on to sensors on the
        /// same serial, grades completeness and then pops the page. Because it is async void, an
        /// exception thrown after the await reaches no caller.
        /// </summary>
        private async void OnClick(object sender, EventArgs e)
        {
            // Set before anything else, so the flag is already true by the time the page is popped
            // at the end.
            isConfermato = true;

            ViewModel.Etichetta = ViewModel.BackupEtichetta;
            // Collections are cleared and refilled rather than replaced, so anything already
            // holding SelectedTipoZonaItems keeps the same collection object and sees the new
            // contents.
            ViewModel.SelectedTipoZonaItems.Clear();
            foreach (var sel in ViewModel.BackupSelectedTipoZonaItems)
            {
                ViewModel.SelectedTipoZonaItems.Add(sel);
            }
            // The receiver is committed before the sibling loop below, which reads the Backup
            // selection rather than this committed copy.
            ViewModel.SelectedTransreceiverItems.Clear();
            foreach (var sel in ViewModel.BackupSelectedTransreceiverItems)
            {
                ViewModel.SelectedTransreceiverItems.Add(sel);
            }

            // Sensors with the same Seriale. When this sensor is in the summary list it matches
            // too, and the loop skips it by reference.
            var magneticiCollegati = RiassuntoVM.WizardSectionSensoriWirelessItems.Where(arg => arg.Seriale == ViewModel.Seriale);

            if (magneticiCollegati.Count() > 0)
            {
                foreach (var magPiuAuxCollegati in magneticiCollegati)
                {
                    // Each sibling's committed and Backup selections are both overwritten, so a
                    // sibling's page opened later starts from the new receiver instead of its
                    // earlier edit.
                    if (magPiuAuxCollegati != ViewModel && ViewModel.BackupSelectedTransreceiverItems.Any())
                    {
                        magPiuAuxCollegati.SelectedTransreceiverItems.Clear();
                        // Every other sensor sharing this serial is moved to the receiver just
                        // confirmed here. The match is on TipoRicevitoreSensore, looked up in that
                        // sensor's own LstTransreceiverItems, because each sensor holds its own
                        // item instances. Nothing is pushed while BackupSelectedTransreceiverItems is
                        // empty. FirstOrDefault adds null when no item of that sensor matches.
                        magPiuAuxCollegati.SelectedTransreceiverItems.Add(magPiuAuxCollegati.LstTransreceiverItems.FirstOrDefault(s => s.Info_SenWls.TipoRicevitoreSensore == ViewModel.BackupSelectedTransreceiverItems.First().Info_SenWls.TipoRicevitoreSensore));

                        magPiuAuxCollegati.BackupSelectedTransreceiverItems.Clear();
                        magPiuAuxCollegati.BackupSelectedTransreceiverItems.Add(magPiuAuxCollegati.LstTransreceiverItems.FirstOrDefault(s => s.Info_SenWls.TipoRicevitoreSensore == ViewModel.BackupSelectedTransreceiverItems.First().Info_SenWls.TipoRicevitoreSensore));
                    }
                }
            }
            // The remaining collections use the same clear-and-refill pattern. They are copied
            // even for codes whose pickers were never built; in that case the Backup collections
            // still hold what they held on entry.
            ViewModel.Selected_IN_OpzioniItems.Clear();
            foreach (var sel in ViewModel.BackupSelected_IN_OpzioniItems)
            {
                ViewModel.Selected_IN_OpzioniItems.Add(sel);
            }
            ViewModel.SelectedAreaAppartenenzaItems.Clear();
            foreach (var sel in ViewModel.BackupSelectedAreaAppartenenzaItems)
            {
                ViewModel.SelectedAreaAppartenenzaItems.Add(sel);
            }
            ViewModel.SelectedMC300TipoItems.Clear();
            foreach (var sel in ViewModel.BackupSelectedMC300TipoItems)
            {
                ViewModel.SelectedMC300TipoItems.Add(sel);
            }
            ViewModel.SelectedUnitaMisuraItems.Clear();
            foreach (var sel in ViewModel.BackupSelectedUnitaMisuraItems)
            {
                ViewModel.SelectedUnitaMisuraItems.Add(sel);
            }

            // All scalar settings are committed, whether or not a control for them was shown for
            // this code.
            ViewModel.BypassTamper = ViewModel.BackupBypassTamper;
            ViewModel.BypassSupervision = ViewModel.BackupBypassSupervision;
            ViewModel.SelectedMC200Type = ViewModel.BackupSelectedMC200Type;
            ViewModel.Microwave = ViewModel.BackupMicrowave;
            ViewModel.Sensitivity = ViewModel.BackupSensitivity;
            ViewModel.Antimask = ViewModel.BackupAntimask;
            ViewModel.DurationSensitivity = ViewModel.BackupDurationSensitivity;
            ViewModel.Inclination = ViewModel.BackupInclination;


            // OutlineColor marks the sensor as incomplete (RedErrorBoxColor) or complete
            // (TitleTextColor). These rules read the committed values copied above, so the copy
            // must come before the check.
            if (!_isOnCloud)
            {
                // Outside cloud mode only the label is checked.
                if (String.IsNullOrEmpty(ViewModel.Etichetta))
                {
                    ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                }
                else
                {
                    ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                }
            }
            else
            {

                // In cloud mode every code needs a receiver and a label. Some codes then also need
                // an area and one further selection.
                if (ViewModel.SelectedTransreceiverItems.Count == 0 || String.IsNullOrEmpty(ViewModel.Etichetta))
                {
                    ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                }
                else
                {
                    // Example: a Pir with a label, a receiver and an area but no zone type ends up
                    // red. Adding a zone type turns it TitleTextColor.
                    if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessPir ||
                        ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessBeam ||
                        ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessOpzAuxSens ||
                        ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessAxion)
                    {
                        if (ViewModel.SelectedAreaAppartenenzaItems.Count == 0)
                        {
                            ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                        }
                        else
                        {
                            if (ViewModel.SelectedTipoZonaItems.Count == 0)
                            {
                                ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                            }
                            else
                            {
                                ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                            }
                        }
                    }
                    else if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessMagnetic)
                    {
                        // Magnetic sensors need an area and an MC300 type in place of a zone type.
                        if (ViewModel.SelectedAreaAppartenenzaItems.Count == 0)
                        {
                            ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                        }
                        else
                        {
                            if (ViewModel.SelectedMC300TipoItems.Count == 0)
                            {
                                ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                            }
                            else
                            {
                                ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                            }
                        }
                    }
                    else if (ViewModel.CodiceInterno == (int)CodiciEspansioni.SensoriWirelessDual)
                    {
                        // Dual follows the same area and zone-type rule as the motion codes.
                        if (ViewModel.SelectedAreaAppartenenzaItems.Count == 0)
                        {
                            ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                        }
                        else
                        {
                            if (ViewModel.SelectedTipoZonaItems.Count == 0)
                            {
                                ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                            }
                            else
                            {
                                ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                            }
                        }
                    }
                    else
                    {
                        // Any other code, such as Keyb or IRIS, counts as complete once it has a
                        // receiver and a label.
                        ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    }
                }
            }



            // Pops this page from the Detail navigation of the app's root page. The cast throws
            // InvalidCastException if MainPage is not a Views.RootPage.
            await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync();
        }

        /// <summary>
        /// Clears the confirmation flag each time the page becomes visible, including when the user
        /// returns from a picker's selection page. isConfermato therefore reflects only a confirm
        /// pressed during the current visit.
        /// </summary>
        protected override void OnAppearing()
        {
            isConfermato = false;
            base.OnAppearing();
        }

        /// <summary>
        /// Only calls the base implementation. The flag is left untouched, so the holder can still
        /// read it after the pop.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
