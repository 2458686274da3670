/*
 * Loads the outputs and blinds for the id given as idCentrale into SmartHomeItems for display.
 * LoadItemsCommand runs ExecuteLoadItemsCommand, which does nothing useful unless the device is
 * online and not busy. It then clears the collection, sends one GetDevicesExtended request for
 * that id and turns the returned zones and blinds into SmartHomeItem objects. Each item carries a
 * Status text, a TextColor and a list of DettaglioSmartHomeItem key/value rows. Only zones of Type
 * 3 to 8 with Special 0 or 2 are added, and only blinds whose action is neither NotEnabled nor
 * NotPresent. Status 19 sends MessageWShRefreshSetPrefsToResetToken; other failures and exceptions
 * are shown in a dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Xamarin.Essentials;
using PrilaZa.Views;
using System.Collections.Generic;
using Xamarin.Forms.Internals;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class SmartHomeViewModel : ViewModel.ViewModelBase
    {
        /// <summary>
        /// Fixed at construction and the only id placed in DeviceIds.
        /// </summary>
        private int _idCentrale;
        private string image;
        private Command loadItemsCommand;

        /// <summary>
        /// Filled in place by ExecuteLoadItemsCommand (Clear, then Add), so views bound to this
        /// instance see each change. Items are added through this field rather than the property.
        /// </summary>
        private ObservableCollection<SmartHomeItem> smartHomeItems = new ObservableCollection<SmartHomeItem>();

        public SmartHomeViewModel(int idCentrale) : base()
        {
            Title = AppResources.SmartHomeTitleText;

            _idCentrale = idCentrale;
        }



        public string Image { get { return image; } set { image = value; OnPropertyChanged("Image"); } }


        public ObservableCollection<SmartHomeItem> SmartHomeItems
        {
            get { return smartHomeItems; }
            set { smartHomeItems = value; }
        }

        public Command LoadItemsCommand
        {
            get
            {
                return loadItemsCommand ??
                    (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));
            }
        }

        /// <summary>
        /// There is no offline fallback: without internet it only shows a dialog and leaves the
        /// list as it was.
        /// </summary>
        private async Task ExecuteLoadItemsCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // The busy guard comes after the connectivity check. IsBusy is cleared at the end of
            // the method and also on the status 19 path, because that path returns before the last
            // line.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // Cleared before the request, so a failed request or an early exception leaves the
                // list empty rather than showing older items.
                SmartHomeItems.Clear();
                ReqGenerico req = new ReqGenerico();
                req.Node = string.Empty;
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = string.Empty;

                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "GetDevicesExtended";
                req.Params = new Params();
                // Info is sent as the fixed value 24, and DeviceIds holds only _idCentrale.
                req.Params.Info = 24;
                req.Params.DeviceIds = new int[1] { _idCentrale };

                RespGetDevicesExtended resp = await App.talmenexManager.SendRequestGetDevicesExtended(req);

                if (resp.Status == 0)
                {
                    // Each value in resp.Data contributes its zones first and then its blinds, so
                    // within one entry the zone items come before the blind items in the list.
                    foreach (DataGetDevicesExtended item in resp.Data.Values)
                    {
                        if (item.Zones != null)
                        {
                            string statoDomotica = string.Empty;
                            string statoZonaOutput = string.Empty;

                            foreach (ZoneExtended zoneExtended in item.Zones)
                            {
                                statoDomotica = string.Empty;

                                // Working values for the zone being processed; each one restarts
                                // at 0 for every zone.
                                int valPercName = 0;
                                int tensioneVolt = 0;
                                int potenza = 0;
                                int cosPhi = 0;

                                // Only zone types 3 through 8 become items, and all others are
                                // skipped. OutputCategory is cast directly to TipoUscitaDomotica.
                                if (zoneExtended.Type == 3 || zoneExtended.Type == 4 || zoneExtended.Type == 5 || zoneExtended.Type == 6 ||
                                    zoneExtended.Type == 7 || zoneExtended.Type == 8)
                                {
                                    TipoUscitaDomotica tipoOutput = (TipoUscitaDomotica)zoneExtended.OutputCategory;
                                    // Of those zones, only Special 0 or 2 are kept, and Special is
                                    // copied into SpecialTappa.
                                    if (zoneExtended.Special == 0 || zoneExtended.Special == 2)
                                    {
                                        valPercName = 0;
                                        SmartHomeItem smartHomeItem = new SmartHomeItem();
                                        smartHomeItem.TipoUscitaDomotica = tipoOutput;
                                        smartHomeItem.SpecialTappa = zoneExtended.Special;

                                        smartHomeItem.Type = zoneExtended.Type;

                                        smartHomeItem.Title = zoneExtended.Name;
                                        smartHomeItem.LstDettaglioSmartHome = new List<DettaglioSmartHomeItem>();
                                        if (zoneExtended.Type != 0)
                                        {
                                            if (zoneExtended.Type == 1 || zoneExtended.Type == 2)
                                            {
                                                statoDomotica = zoneExtended.Status == 1 ? AppResources.SmartHomeAttivoText : AppResources.SmartHomeNonAttivoText;
                                                DettaglioSmartHomeItem p = new DettaglioSmartHomeItem();
                                                p.Chiave = AppResources.SmartHomeStatoText;
                                                p.Valore = statoDomotica;
                                                smartHomeItem.LstDettaglioSmartHome.Add(p);
                                                statoZonaOutput = zoneExtended.Bypassed == 0 ? AppResources.SmartHomeNormaleText : AppResources.SmartHomeEsclusaText;
                                                p = new DettaglioSmartHomeItem();
                                                p.Chiave = AppResources.SmartHomeBypassedText;
                                                p.Valore = statoZonaOutput;
                                                smartHomeItem.LstDettaglioSmartHome.Add(p);

                                            }
                                            else
                                            {
                                                // Adds one row keyed SmartHomeOutputOnText, holding
                                                // SmartHomeSpentaText when OutputOn is 0 and
                                                // SmartHomeAccesaText otherwise.
                                                if (zoneExtended.Type <= 8)
                                                {
                                                    statoZonaOutput = zoneExtended.OutputOn == 0 ? AppResources.SmartHomeSpentaText : AppResources.SmartHomeAccesaText;
                                                    DettaglioSmartHomeItem p = new DettaglioSmartHomeItem();
                                                    p.Chiave = AppResources.SmartHomeOutputOnText;
                                                    p.Valore = statoZonaOutput;
                                                    smartHomeItem.LstDettaglioSmartHome.Add(p);

                                                }
                                            }
                                        }

                                        // Types 5 and 7 add a row with an empty key and ShowInfo
                                        // set, built from OutputValue. Type 5 shows it as a
                                        // percentage: 40 gives "40" plus SistemaPercUMText. Type 7
                                        // divides it by 10 and formats one decimal in the current
                                        // culture: 231 gives 23.1, or 23,1 where comma is the
                                        // separator, plus SmartHomeVText.
                                        if (zoneExtended.Type == 5 || zoneExtended.Type == 7)
                                        {
                                            valPercName = zoneExtended.OutputValue;
                                            DettaglioSmartHomeItem p = new DettaglioSmartHomeItem();
                                            p.ShowInfo = true;
                                            p.Chiave = "";
                                            if (zoneExtended.Type == 5)
                                                p.Valore = valPercName.ToString() + AppResources.SistemaPercUMText;
                                            else if (zoneExtended.Type == 7)
                                            {
                                                float fattoreConvA = ((float)valPercName) / 10;
                                                p.Valore = fattoreConvA.ToString("0.0") + AppResources.SmartHomeVText;
                                            }

                                            smartHomeItem.LstDettaglioSmartHome.Add(p);
                                        }

                                        // Type 6 adds three rows, in order, for Voltage, Power and
                                        // CosPhi, each shown as the plain integer with no scaling.
                                        if (zoneExtended.Type == 6)
                                        {
                                            tensioneVolt = zoneExtended.Voltage;
                                            potenza = zoneExtended.Power;
                                            cosPhi = zoneExtended.CosPhi;

                                            DettaglioSmartHomeItem p = new DettaglioSmartHomeItem();
                                            p.Chiave = AppResources.SmartHomeVoltageText;
                                            p.Valore = tensioneVolt.ToString() ?? "";
                                            smartHomeItem.LstDettaglioSmartHome.Add(p);

                                            p = new DettaglioSmartHomeItem();
                                            p.Chiave = AppResources.SmartHomePowerText;
                                            p.Valore = potenza.ToString() ?? "";
                                            smartHomeItem.LstDettaglioSmartHome.Add(p);

                                            p = new DettaglioSmartHomeItem();
                                            p.Chiave = AppResources.SmartHomeCosPhiText;
                                            p.Valore = cosPhi.ToString() ?? "";
                                            smartHomeItem.LstDettaglioSmartHome.Add(p);
                                        }

                                        // Status and TextColor follow OutputOn: 0 gives "Off" in
                                        // gray, and any other value gives "On" in black.
                                        if (zoneExtended.OutputOn == 0)
                                        {
                                            smartHomeItem.Image = "\uE92F";
                                            smartHomeItem.Status = "Off";
                                            smartHomeItem.TextColor = Color.Gray;
                                        }
                                        else
                                        {
                                            smartHomeItem.Image = "\uE92F";
                                            smartHomeItem.Status = "On";
                                            smartHomeItem.TextColor = Color.Black;
                                        }

                                        smartHomeItems.Add(smartHomeItem);
                                    }
                                }
                            }
                        }

                        // Every blind is typed TIPIZZAZIONE_USCITA_AVVOLGIBILI and gets an empty
                        // detail list.
                        if (item.Blinds != null)
                        {
                            foreach (BlindsExtended blind in item.Blinds)
                            {
                                SmartHomeItem smartHomeItem = new SmartHomeItem();
                                smartHomeItem.Title = blind.Name;
                                smartHomeItem.TipoUscitaDomotica = TipoUscitaDomotica.TIPIZZAZIONE_USCITA_AVVOLGIBILI;

                                TapparellaActions action = (TapparellaActions)blind.Action;

                                // Blinds whose Action is NotEnabled or NotPresent are left out
                                // entirely.
                                if (action != TapparellaActions.NotEnabled && action != TapparellaActions.NotPresent)
                                {
                                    int positionName = 0;
                                    // A reported Position takes precedence. Otherwise the action
                                    // maps to a percentage: Closed 0, OneQuarter 25, Half 50,
                                    // ThreeQuarters 75 and Open 100, while any other action stays
                                    // at 0. Example: no Position and Half gives Status "50%" in
                                    // black.
                                    if (blind.Position.HasValue)
                                    {
                                        positionName = blind.Position.Value;
                                    }
                                    else
                                    {
                                        switch (action)
                                        {
                                            case TapparellaActions.Closed:
                                                positionName = 0;
                                                break;
                                            case TapparellaActions.OneQuarter:
                                                positionName = 25;
                                                break;
                                            case TapparellaActions.Half:
                                                positionName = 50;
                                                break;
                                            case TapparellaActions.ThreeQuarters:
                                                positionName = 75;
                                                break;
                                            case TapparellaActions.Open:
                                                positionName = 100;
                                                break;
                                        }
                                    }
                                    smartHomeItem.Status = positionName.ToString() + "%";
                                    // Only a position of 0 is shown in gray.
                                    if (positionName == 0)
                                    {
                                        smartHomeItem.Image = "\uE92F";
                                        smartHomeItem.TextColor = Color.Gray;
                                    }
                                    else
                                    {
                                        smartHomeItem.Image = "\uE92F";
                                        smartHomeItem.TextColor = Color.Black;
                                    }
                                    smartHomeItem.LstDettaglioSmartHome = new List<DettaglioSmartHomeItem>();
                                    smartHomeItems.Add(smartHomeItem);
                                }
                            }
                        }
                    }
                }
                else if (resp.Status == 19)
                {
                    // Status 19 sends MessageWShRefreshSetPrefsToResetToken and leaves the list
                    // empty. IsBusy is reset here because the return skips the reset at the end of
                    // the method.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    IsBusy = false;
                    return;
                }
                else
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDeviceZones: " + resp.ErrMsg, AppResources.ContinuaText, null);
            }
            catch (Exception ex)
            {
                // Exceptions, including any thrown while building items, are reported to App
                // Center Crashes and shown in a dialog. Items added before the exception stay in
                // the list.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "SmartHome ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText, null);
            }

            // Runs after a success, a failed status or a caught exception alike.
            IsBusy = false;
        }
    }
}
