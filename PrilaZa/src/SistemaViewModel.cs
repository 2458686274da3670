/*
 * Builds the system-status screen for one alarm panel (`CentraleItem`) as a list of `SistemaItem`
 * cards, each holding key/value rows of `DettaglioSistemaItem`. `LoadItemsCommand` runs
 * `ExecuteLoadItemsSistemaCommand`. That method first checks connectivity and the shared `IsBusy`
 * flag, then calls GetDevicesExtended for the panel. From the result it adds a general card, an
 * optional network-state card and one card per matching peripheral, calling ReadItem for each of
 * those peripherals. `GetFaultsGMS` turns a fault bitmask from a ReadItem response into one
 * localized line per set bit. The bound `AlertItems` collection is cleared and refilled in place
 * on each run, so the UI sees every change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Essentials;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;


namespace PrilaZa
{
    public class SistemaViewModel : ViewModel.ViewModelBase
    {
        /// <summary>
        /// Panel the screen describes; the constructor sets it and the load method reads it
        /// throughout to build requests and card text.
        /// </summary>
        private CentraleItem _centrale;
        /// <summary>
        /// Created once and only cleared and refilled afterwards, so a view bound to it keeps
        /// receiving collection-change notifications across reloads.
        /// </summary>
        private ObservableCollection<SistemaItem> alertItems = new ObservableCollection<SistemaItem>();
        /// <summary>
        /// Backing field for `Image`; no code here reads or assigns it apart from that property.
        /// </summary>
        private string image;

        /// <summary>
        /// The page title comes from a localized resource, and the panel is stored directly without
        /// raising a property change.
        /// </summary>
        public SistemaViewModel(CentraleItem centrale) : base(null)
        {
            Title = AppResources.SistemaTitleText;
            _centrale = centrale;
        }

        public CentraleItem Centrale
        {
            get => _centrale;
            // Raises `PropertyChanged` so bindings refresh, but it does not reload `AlertItems`;
            // the load command must be run again to match a new panel.
            set
            {
                _centrale = value;
                OnPropertyChanged();
            }
        }

        public string Image
        {
            get => image;
            set
            {
                image = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<SistemaItem> AlertItems
        {
            get { return alertItems; }
            // Unlike the other properties this setter raises no change notification, so a view
            // bound to `AlertItems` keeps showing the old collection if it is replaced.
            set { alertItems = value; }
        }

        private Command loadItemsCommand;
        /// <summary>
        /// Created lazily on first access and reused afterwards, so every binding shares one
        /// command instance.
        /// </summary>
        public Command LoadItemsCommand
        {
            get
            {
                // The async lambda is fire-and-forget from the command's point of view;
                // overlapping runs are blocked by the `IsBusy` check inside the method, not by the
                // command.
                return loadItemsCommand ?? (loadItemsCommand = new Command(async () => await ExecuteLoadItemsSistemaCommand()));
            }
        }

        /// <summary>
        /// Returns one localized line per set bit among the low eight bits of `errCode`, in
        /// ascending bit order. Higher bits are ignored. For 0x0005, bits 0x0001 and 0x0004 give
        /// the LowSignal and GprsFault texts on two lines. For 0 the result is an empty string, and
        /// the caller then skips the row.
        /// </summary>
        private string GetFaultsGMS(int errCode)
        {

            StringBuilder strb = new StringBuilder();

            // `error` is a copy of `errCode`; the first test reads `errCode` and the rest read
            // `error`, but the value is the same.
            int error = errCode;

            if ((errCode & 0x0001) != 0)
            {
                strb.AppendLine(AppResources.LowSignal_Text);
            }
            if ((error & 0x0002) != 0)
            {
                strb.AppendLine(AppResources.LowBattery_Text);
            }
            if ((error & 0x0004) != 0)
            {
                strb.AppendLine(AppResources.GprsFault_Text);
            }
            if ((error & 0x0008) != 0)
            {
                strb.AppendLine(AppResources.SimError_Text);
            }
            if ((error & 0x0010) != 0)
            {
                strb.AppendLine(AppResources.NoSignal_Text);
            }
            if ((error & 0x0020) != 0)
            {
                strb.AppendLine(AppResources.NoOperator_ext);
            }
            if ((error & 0x0040) != 0)
            {
                strb.AppendLine(AppResources.GsmFault_Text);
            }
            if ((error & 0x0080) != 0)
            {
                strb.AppendLine(AppResources.Roaming_Text);
            }
            // Only non-empty when at least one bit matched, which also guarantees the builder is
            // long enough for the removal below.
            if (!string.IsNullOrEmpty(strb.ToString()))
            {
                // Strips the newline written by the last `AppendLine`, so the text ends on its
                // last message with no trailing blank line.
                strb.Remove(strb.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            }
            return strb.ToString();
        }

        /// <summary>
        /// Rebuilds `AlertItems` from two remote calls: one GetDevicesExtended for the panel, then
        /// one sequential ReadItem per listed peripheral of the handled types. Any exception is
        /// reported to App Center and shown in a dialog. `IsBusy` is always reset in `finally`,
        /// including on the early return for status 19.
        /// </summary>
        private async Task ExecuteLoadItemsSistemaCommand()
        {
            //vericare la connettività
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // This return happens before `IsBusy` is set, so nothing needs resetting and the
                // current list stays as it was.
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            // A second tap while a load is running returns at once, which prevents two runs from
            // interleaving their `Clear` and `Add` calls on the same collection.
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;
            try
            {
                // The list is cleared before the request, so on a failed response or an exception
                // the screen is left empty rather than stale.
                AlertItems.Clear();

                    // The single device id asks for the extended data of this panel only; `Info`
                    // combines the listed flags bitwise, as the existing comment shows for 1 + 16.
                    ReqGenerico requestGenerico = new ReqGenerico
                    {
                        Node = "",
                        Name = AppResources.CFBundleDisplayName,
                        ClientIP = "",
                        ClientId = Settings.ClientId,
                        Token = Settings.Token,
                        Method = "GetDevicesExtended",
                        Params = new Params
                        {
                            /*
                             * 1    DEVICE_INFO_STATUS 
                             * 2    DEVICE_INFO_NETWORK_STATUS 
                             * 4    DEVICE_INFO_KEYSCANNER 
                             * 8    DEVICE_INFO_TAMPER 
                             * 16   DEVICE_INFO_VOLTAGE 
                             * 32   DEVICE_INFO_OUTPUTS
                             */
                            Info = 17,  //1 e 16 -> status e voltage
                            DeviceIds = new int[] { _centrale.IdCentrale }
                        }
                    };
                    var respGetDevicesExtended = await App.talmenexManager.SendRequestGetDevicesExtended(requestGenerico);
                    // Status 0 is handled as success; any other status falls to the else branch,
                    // where 19 is handled separately from other errors.
                    if (respGetDevicesExtended.Status == 0)
                    {
                        SistemaItem itemSistema = null;
                        DettaglioSistemaItem itemDettSistema = null;
                        // These flags are reused across loop iterations and overwritten for each
                        // peripheral before they are read again.
                        bool tamper_b = false;
                        bool missing_b = false;
                        bool enabled_b = false;
                        bool isPercent_b = false;
                        double voltage_d = 0;

                        //GENERALE
                        itemSistema = new SistemaItem();
                        itemSistema.ColorTitle = "#000000";
                        itemSistema.ScomparsoVisible = false;
                        itemSistema.AbilitatoVisible = false;
                        itemSistema.SabotaggioVisible = false;
                        itemSistema.Title = AppResources.SistemaCentraleText + " " + _centrale.Title;
                        itemSistema.Image = "\uF1BF";
                        itemSistema.FontFamily = "MaterialOutlined";
                        itemSistema.LstDettaglioSistema = new List<DettaglioSistemaItem>();
                        // The subtitle row has an empty key, so it appears as a value-only line
                        // and is added only when a subtitle exists.
                        if (!string.IsNullOrEmpty(_centrale.Subtitle))
                        {
                            itemDettSistema = new DettaglioSistemaItem();
                            itemDettSistema.Chiave = "";
                            itemDettSistema.Valore = _centrale.Subtitle;
                            itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                        }
                        itemDettSistema = new DettaglioSistemaItem();
                        itemDettSistema.Chiave = AppResources.SistemaModelloText;
                        itemDettSistema.Valore = _centrale.ModelNumber;
                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                        itemDettSistema = new DettaglioSistemaItem();
                        itemDettSistema.Chiave = AppResources.SistemaFirmwareText;
                        // Joins the two version parts with a dot, e.g. major 5 and minor 12 give
                        // "5.12".
                        itemDettSistema.Valore = _centrale.FirmwareVersionMajor + "." + _centrale.FirmwareVersionMinor;
                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);

                        // Each family branch replaces the generic title set above with a product
                        // name plus model number. A family other than "PR", "SL" and "SO", or "SL"
                        // with no primary IP address, keeps the generic title.
                        if (_centrale.ModelFamily == "PR")
                        {
                            itemSistema.Title = AppResources.PrimeText + " " + _centrale.ModelNumber;
                            // Exactly one of the two channel rows is added for "PR" panels: the
                            // on-board row when `PrimaryChannel` equals "prime", otherwise the LAN
                            // row.
                            if (_centrale.PrimaryChannel == "prime")
                            {
                                itemDettSistema = new DettaglioSistemaItem();
                                itemDettSistema.Chiave = AppResources.SistemaPrimeOnBoardText;
                                itemDettSistema.Valore = "";
                                itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                            }
                            else
                            {
                                itemDettSistema = new DettaglioSistemaItem();
                                itemDettSistema.Chiave = AppResources.SistemaPrimePrimeLANText;
                                itemDettSistema.Valore = "";
                                itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                            }
                        }
                        else if (_centrale.ModelFamily == "SL" && !string.IsNullOrEmpty(_centrale.PrimaryIPAddress))
                        {
                            itemSistema.Title = AppResources.SmartLivingText + " " + _centrale.ModelNumber;
                            itemDettSistema = new DettaglioSistemaItem();
                            // The channel value is concatenated straight onto the localized label,
                            // so the resource text must carry its own separator.
                            itemDettSistema.Chiave = AppResources.SistemaSmartLANPrimeText + _centrale.PrimaryChannel;
                            itemDettSistema.Valore = "";
                            itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                        }
                        else if (_centrale.ModelFamily == "SO")
                        {
                            itemSistema.Title = AppResources.SolText + " " + _centrale.ModelNumber;
                        }

                        if (!string.IsNullOrWhiteSpace(_centrale.MaintEventDescription))
                        {
                            itemDettSistema = new DettaglioSistemaItem();
                            itemDettSistema.Chiave = AppResources.SistemaUltimoEventoText;
                            itemDettSistema.Valore = _centrale.MaintEventDescription;
                            itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                        }
                        // `LastCommunicationDate` is nullable. When present it is converted to
                        // local time and formatted with the "g" pattern, which gives the current
                        // culture's short date plus short time.
                        if (_centrale.LastCommunicationDate != null)
                        {
                            itemDettSistema = new DettaglioSistemaItem();
                            itemDettSistema.Chiave = AppResources.SistemaUltimaComunicazioneText;
                            itemDettSistema.Valore = _centrale.LastCommunicationDate.Value.ToLocalTime().ToString("g");
                            itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                        }

                        AlertItems.Add(itemSistema);

                        // `esci` stays true unless `NetworkStatus` is 1. It is the only thing that
                        // decides whether the peripheral cards are built below.
                        bool esci = true;
                        // For any status other than 4, an extra red card describing the panel's
                        // network state is added after the general card.
                        if (_centrale.NetworkStatus != 4)
                        {
                            itemSistema = new SistemaItem();
                            itemSistema.ColorTitle = "#ff0000";
                            itemSistema.ScomparsoVisible = false;
                            itemSistema.AbilitatoVisible = false;
                            itemSistema.SabotaggioVisible = false;
                            itemSistema.Title = AppResources.SistemaCentraleText + " " + _centrale.Title;
                            itemSistema.FontFamily = "MaterialOutlined";
                            // Statuses 0, 2 and 3 only change the title. A status outside 0 to 4
                            // keeps the generic title set just above and still leaves `esci` true.
                            switch (_centrale.NetworkStatus)
                            {
                                case 1:
                                itemSistema.Title = AppResources.PanelDisconnected;
                                esci = false;
                                break;
                                case 0:
                                itemSistema.Title = AppResources.PanelDisabled;
                                break;
                                case 3:
                                itemSistema.Title = AppResources.PanelTempNotRagg;
                                break;
                                case 2:
                                itemSistema.Title = AppResources.PanelNotRagg;
                                break;
                            }
                            itemSistema.Image = "\uE001";
                            itemSistema.LstDettaglioSistema = new List<DettaglioSistemaItem>();
                            if (_centrale.LastCommunicationDate != null)
                            {
                                itemDettSistema = new DettaglioSistemaItem();
                                itemDettSistema.Chiave = AppResources.SistemaUltimaComunicazioneText;
                                itemDettSistema.Valore = _centrale.LastCommunicationDate.Value.ToLocalTime().ToString("g");
                                itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                            }
                            AlertItems.Add(itemSistema);
                        }

                        if (esci)
                        {
                            // `missing_b` is still false from its declaration here, since it is
                            // only assigned inside the peripheral loop below.
                            if (missing_b)
                            {
                                itemDettSistema = new DettaglioSistemaItem();
                                itemDettSistema.Chiave = AppResources.SistemaMissedText;
                                itemDettSistema.Valore = AppResources.SistemaYesText;
                                itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                            }

                            // Walks every entry of the response's `Data` values and each entry's
                            // peripherals. Entries with a null `Peripherals` list are skipped.
                            foreach (DataGetDevicesExtended item in respGetDevicesExtended.Data.Values)
                            {
                                if (item.Peripherals != null)
                                {
                                    foreach (PeripheralExtended peripheral in item.Peripherals)
                                    {
                                        // On "SO" panels, peripherals of type 0x1000 are left out;
                                        // every other family lists them.
                                        if (_centrale.ModelFamily != "SO" || peripheral.Type != 0x1000)
                                        {
                                            // Type 0x10000 gets no card of its own. Instead a
                                            // presence row is appended to the first card in the
                                            // list, which is the general panel card added earlier
                                            // in this run.
                                            if (peripheral.Type == 0x10000)
                                            {//SmartLogos
                                                itemDettSistema = new DettaglioSistemaItem();
                                                itemDettSistema.Chiave = AppResources.SistemaSmartLogosPresenteText;
                                                itemDettSistema.Valore = "";
                                                if (alertItems != null && alertItems.Count() > 0)
                                                {
                                                    alertItems[0].LstDettaglioSistema.Add(itemDettSistema);
                                                }
                                            }
                                            else if (peripheral.Type == 0x08 || peripheral.Type == 0x10 || peripheral.Type == 0x1000 || peripheral.Type == 0x2000 || peripheral.Type == 0x20000 || peripheral.Type == 0x8000 || peripheral.Type == 0x40000)
                                            {
                                                // Each card's live state comes from a separate
                                                // ReadItem call for this panel's id plus the
                                                // peripheral's item id and type. The calls run one
                                                // after another, so load time grows with the number
                                                // of peripherals.
                                                ReqGenerico reqRead = new ReqGenerico
                                                {
                                                    Node = "",
                                                    Name = AppResources.CFBundleDisplayName,
                                                    ClientIP = "",
                                                    ClientId = Settings.ClientId,
                                                    Token = Settings.Token,
                                                    Method = "ReadItem",
                                                    Params = new Params
                                                    {
                                                        DeviceId = _centrale.IdCentrale
                                                    }
                                                };
                                                if (peripheral.Type == 0x40000)
                                                {
                                                    reqRead.Params.ItemId = (long)peripheral.ItemId;
                                                }
                                                else
                                                {
                                                    reqRead.Params.ItemId = (long)peripheral.ItemId;
                                                }
                                                reqRead.Params.Type = ((long)peripheral.Type);

                                                // 32768 is 0x8000, so peripherals of that type wait
                                                // two seconds before their ReadItem call.
                                                if (peripheral.Type == 32768L)
                                                {
                                                    await Task.Delay(2000);
                                                }
                                                var respRead = await App.talmenexManager.SendRequestReadItem(reqRead);
                                                // On a non-zero status or missing data, the
                                                // peripheral keeps the values it had in the
                                                // GetDevicesExtended response, and the card is built
                                                // from those.
                                                if (respRead.Status == 0 && respRead.Data != null)
                                                {
                                                    peripheral.Tamper = (respRead.Data.Tamper ? 1 : 0);
                                                    peripheral.Missing = (respRead.Data.Missing ? 1 : 0);
                                                    peripheral.Enabled = (respRead.Data.Enabled ? 1 : 0);
                                                    peripheral.Voltage = respRead.Data.Voltage;
                                                    peripheral.PeripheralType = respRead.Data.PeripheralType;
                                                    peripheral.Name = respRead.Data.Name;
                                                    peripheral.Firmware = respRead.Data.Firmware;
                                                }

                                                // Chooses a percentage display over a voltage
                                                // display for three specific pairs of type and
                                                // `PeripheralType`. `PeripheralType` is read after
                                                // the ReadItem update above, so it reflects the
                                                // fresh value when the read succeeded.
                                                isPercent_b = ((peripheral.Type == 8192L && peripheral.PeripheralType == 33L) || (peripheral.Type == 8L && peripheral.PeripheralType == 32L) || (peripheral.Type == 131072L && peripheral.PeripheralType == 57L));
                                                tamper_b = (peripheral.Tamper == 1);
                                                missing_b = (peripheral.Missing == 1);
                                                enabled_b = (peripheral.Enabled == 1);
                                                voltage_d = peripheral.Voltage;
                                                // Captured locally because the voltage-row check
                                                // below compares it against 0 and 1.
                                                var peripheralType = peripheral.PeripheralType;

                                                itemSistema = new SistemaItem();
                                                itemSistema.Title = peripheral.Name;
                                                itemSistema.MarginImage = 0;
                                                itemSistema.FontFamily = "MaterialOutlined";
                                                // Only the icon glyph and font change per type.
                                                // Types 0x10, 0x8000 and 0x20000 keep the
                                                // "MaterialOutlined" font set just above.
                                                switch (peripheral.Type)
                                                {
                                                    case 0x08:  //Tastiera
                                                    itemSistema.Image = "\uE93D";
                                                    itemSistema.FontFamily = "TalmenexFont";
                                                    break;
                                                    case 0x10:  //Scheda ingressi
                                                    itemSistema.Image = "\uE8C7";
                                                    break;
                                                    case 0x40000:   //Prime
                                                    itemSistema.Image = "\uE935";
                                                    itemSistema.FontFamily = "TalmenexFont";
                                                    break;
                                                    case 0x1000:    //Scheda uscite
                                                    itemSistema.Image = "\uE93E";
                                                    itemSistema.FontFamily = "TalmenexFont";
                                                    break;
                                                    case 0x2000:    //Scheda SBA
                                                    itemSistema.Image = "\uE930";
                                                    itemSistema.FontFamily = "TalmenexFont";
                                                    break;
                                                    case 0x8000:
                                                    itemSistema.Image = "\uE32B";
                                                    break;
                                                    case 0x20000:
                                                    itemSistema.Image = "\uF076";
                                                    break;
                                                    default:
                                                    itemSistema.Image = "";
                                                    break;
                                                }
                                                // Each peripheral card gets its own row list, and
                                                // the firmware row is shown only when a firmware
                                                // string was returned.
                                                itemSistema.LstDettaglioSistema = new List<DettaglioSistemaItem>();
                                                if (!string.IsNullOrEmpty(peripheral.Firmware))
                                                {
                                                    itemDettSistema = new DettaglioSistemaItem();
                                                    itemDettSistema.Chiave = AppResources.SistemaFirmwareText;
                                                    itemDettSistema.Valore = peripheral.Firmware;
                                                    itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                }


                                                itemSistema.ColorTitle = "#000000";
                                                // A missing peripheral shows the missing marker and
                                                // a grey title, and gets no voltage or percentage
                                                // row, since that reading would not be current.
                                                if (missing_b)
                                                {
                                                    itemSistema.ScomparsoVisible = true;
                                                    itemSistema.ColorTitle = "#bfbfbf";
                                                }
                                                else
                                                {
                                                    // The reading row is left out only for type 0x10
                                                    // with `PeripheralType` 0 or 1; every other present
                                                    // peripheral gets one.
                                                    if (peripheral.Type != 0x10 || (peripheralType != 0 && peripheralType != 1))
                                                    {//no tastierino
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        if (isPercent_b)
                                                        {
                                                            itemDettSistema.Chiave = AppResources.SistemaPercText;
                                                            // Percent values are rounded to a whole number, e.g.
                                                            // 87.6 becomes "88" plus the unit. Voltages below
                                                            // keep two decimals, e.g. 12.3 becomes "12.30" plus
                                                            // a space and the unit. Both use the current
                                                            // culture's number format.
                                                            itemDettSistema.Valore = string.Format("{0:0}", voltage_d) + AppResources.SistemaPercUMText;
                                                        }
                                                        else
                                                        {
                                                            itemDettSistema.Chiave = AppResources.SistemaVoltageText;
                                                            itemDettSistema.Valore = string.Format("{0:0.00}", voltage_d) + " " + AppResources.VoltageUMText;
                                                        }
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                    }
                                                }
                                                // Tamper and enabled only turn on their markers;
                                                // when false, the `SistemaItem` defaults apply
                                                // because a fresh item is created for each
                                                // peripheral.
                                                if (tamper_b)
                                                {
                                                    itemSistema.SabotaggioVisible = true;
                                                }
                                                if (enabled_b)
                                                {
                                                    itemSistema.AbilitatoVisible = true;
                                                }
                                                // The extra cellular rows are added only when the
                                                // ReadItem response itself reports type 32768 and
                                                // carries its nested `Data` object. This check reads
                                                // the response, not `peripheral.Type`.
                                                if (respRead.Data != null && respRead.Data.Data != null && respRead.Data.Type == 32768)
                                                {
                                                    itemDettSistema = new DettaglioSistemaItem();
                                                    itemDettSistema.Chiave = AppResources.SistemaModelloText;
                                                    // A `Model` value outside 0 to 3 leaves `Valore`
                                                    // unset, but the row is still added.
                                                    if (respRead.Data.Data.Model == 0)
                                                    {
                                                        itemDettSistema.Valore = "GMS";
                                                    }
                                                    else if (respRead.Data.Data.Model == 1)
                                                    {
                                                        itemDettSistema.Valore = "2G";
                                                    }
                                                    else if (respRead.Data.Data.Model == 2)
                                                    {
                                                        itemDettSistema.Valore = "3G";
                                                    }
                                                    else if (respRead.Data.Data.Model == 3)
                                                    {
                                                        itemDettSistema.Valore = "4G";
                                                    }
                                                    itemSistema.LstDettaglioSistema.Add(itemDettSistema);

                                                    itemDettSistema = new DettaglioSistemaItem();
                                                    itemDettSistema.Chiave = AppResources.SistemaGPRSPresenteText;
                                                    if (respRead.Data.Data.HasGPRS == 1)
                                                    {
                                                        itemDettSistema.Valore = AppResources.SiText;
                                                    }
                                                    else
                                                    {
                                                        itemDettSistema.Valore = AppResources.NoText;
                                                    }
                                                    itemSistema.LstDettaglioSistema.Add(itemDettSistema);

                                                    // `Operator` is null-checked and the `+ ""` turns it
                                                    // into a string for display.
                                                    if (respRead.Data.Data.Operator != null)
                                                    {
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.SistemaOperatoreText;
                                                        itemDettSistema.Valore = respRead.Data.Data.Operator + "";
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                    }
                                                    // A credit of 0 adds no row. 0xFF shows "-". Any
                                                    // other value is shown as its number.
                                                    if (respRead.Data.Data.Credit != 0)
                                                    {
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.SistemaCreditoText;
                                                        if (respRead.Data.Data.Credit != 0xFF)
                                                        {
                                                            itemDettSistema.Valore = respRead.Data.Data.Credit.ToString() + "";
                                                        }
                                                        else
                                                        {
                                                            itemDettSistema.Valore = "-";
                                                        }
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                    }
                                                    // A non-zero `Field` is shown as a percentage
                                                    // followed by the radio label from `RAT`, e.g.
                                                    // `Field` 70 with `RAT` 7 gives "70% 4G". A value of
                                                    // 0 shows the localized "No" text instead.
                                                    if (respRead.Data.Data.Field != 0)
                                                    {
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.SistemaFieldText;
                                                        string rat = string.Empty;
                                                        // Several `RAT` codes share a label: 0 and 1 give
                                                        // "2G", and 4 to 6 give "H". Codes above 7 give an
                                                        // empty label, which leaves a trailing space after
                                                        // the "%".
                                                        switch (respRead.Data.Data.RAT)
                                                        {
                                                            case 0:
                                                            rat = "2G";
                                                            break;
                                                            case 1:
                                                            rat = "2G";
                                                            break;
                                                            case 2:
                                                            rat = "3G";
                                                            break;
                                                            case 3:
                                                            rat = "E";
                                                            break;
                                                            case 4:
                                                            rat = "H";
                                                            break;
                                                            case 5:
                                                            rat = "H";
                                                            break;
                                                            case 6:
                                                            rat = "H";
                                                            break;
                                                            case 7:
                                                            rat = "4G";
                                                            break;
                                                            default:
                                                            rat = "";
                                                            break;
                                                        }
                                                        itemDettSistema.Valore = respRead.Data.Data.Field + "%" + " " + rat;
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                    }
                                                    else
                                                    {
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.SistemaFieldText;
                                                        itemDettSistema.Valore = AppResources.NoText;
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);

                                                    }
                                                    // The VoLTE row appears only for `Model` 3, and only
                                                    // when `VoLTEPresent` was returned; 1 shows yes and
                                                    // any other value shows no.
                                                    if (respRead.Data.Data.Model == 3 && respRead.Data.Data.VoLTEPresent != null)
                                                    {
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.VoLTEText;
                                                        if (respRead.Data.Data.VoLTEPresent == 1)
                                                        {
                                                            itemDettSistema.Valore = AppResources.SiText + "";
                                                        }
                                                        else
                                                        {
                                                            itemDettSistema.Valore = AppResources.NoText + "";
                                                        }
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                    }
                                                    // A present battery shows its charge as a
                                                    // percentage; a returned value other than 1 shows
                                                    // the localized "No" text; a null value adds no row.
                                                    if (respRead.Data.Data.BatteryPresent != null)
                                                    {
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.BatteriaText;
                                                        if (respRead.Data.Data.BatteryPresent == 1)
                                                        {
                                                            itemDettSistema.Valore = respRead.Data.Data.BatteryCharge + "%";
                                                        }
                                                        else
                                                        {
                                                            itemDettSistema.Valore = AppResources.NoText;
                                                        }
                                                        itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                    }
                                                    // Fault bits become a multi-line value through
                                                    // `GetFaultsGMS`. The row is dropped when none of
                                                    // the eight mapped bits is set, because the text
                                                    // then comes back empty.
                                                    if (respRead.Data.Data.Faults != 0)
                                                    {
                                                        var faults = GetFaultsGMS(respRead.Data.Data.Faults);
                                                        itemDettSistema = new DettaglioSistemaItem();
                                                        itemDettSistema.Chiave = AppResources.Guasto_Text;
                                                        itemDettSistema.Valore = faults;
                                                        if (!string.IsNullOrWhiteSpace(itemDettSistema.Valore))
                                                        {
                                                            itemSistema.LstDettaglioSistema.Add(itemDettSistema);
                                                        }
                                                    }
                                                }
                                                // Cards are added in the order their peripherals
                                                // come back from GetDevicesExtended, after the
                                                // general card and any network-state card.
                                                AlertItems.Add(itemSistema);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Status 19 broadcasts a `MessagingCenter` message named
                        // "MessageWShRefreshSetPrefsToResetToken" with sender "AA" and returns
                        // without an error dialog. Whatever subscribes to that message handles it;
                        // `finally` still clears `IsBusy`.
                        if (respGetDevicesExtended.Status == 19)
                        {//Need to reset token
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            return;
                        }
                        // Other non-zero statuses show the server's `ErrMsg` prefixed with
                        // "GetDeviceItems: ", leaving the list empty after the earlier `Clear`.
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDeviceItems: " + respGetDevicesExtended.ErrMsg, AppResources.ContinuaText, null);
                    }
            }
            catch (Exception ex)
            {
                // The exception is reported to App Center before the dialog is awaited, so the
                // report is sent even if the dialog call itself throws.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteLoadItemsSistemaCommand: " + ex.Message, AppResources.ContinuaText, null);
            }
            finally
            {
                // Runs after every path that got past the busy check, including the status-19
                // return and exceptions, so a failed load never leaves the screen stuck busy.
                IsBusy = false;
            }
        }

    }
}
