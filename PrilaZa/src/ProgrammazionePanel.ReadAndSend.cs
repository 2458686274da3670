/*
 * Reads a panel's phone-number and event programming over the serial link into the shared _ram
 * image and the ProgrammazioneContainer, then writes a full programming back. Each public entry
 * point returns a RespBase whose Status starts at -1 and becomes 0 only on success; the shared
 * err_mess text, when set by a lower-level call, replaces the generic message and is then cleared.
 * ReadEventsAsync must run before ReadPhonesAsync on the same ChecksContainer, because the phone
 * read walks the event ranges that the event read appends. InviaProgrammazioneAsync stores the
 * given ChecksContainer in _checkList, rechecks firmware revision and installer PIN, writes the
 * wireless part and then the panel sections through ProgPanel.
 */
using PrilaZa.Models.Programmazione;
using PrilaZa.Program;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using static PrilaZa.Program.general;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        #region Public Methods
        /// <summary>
        /// Builds one NumeroTelefonico per entry of _ram.NumeriTel after reading numbers,
        /// descriptions and phone settings from the panel. For each phone it scans every event
        /// category range in checkList and compares the phone's bit in each event's on and off
        /// masks. On success Data holds checkList as JSON; on failure ErrMsg holds err_mess or a
        /// resource text.
        /// </summary>
        public async Task<RespBase> ReadPhonesAsync(ProgrammazioneContainer programmazione, ChecksContainer checkList)
        {
            RespBase res = new RespBase();
            res.Status = -1;

            try
            {
                // A null or empty handle returns at once with Status still -1; nothing is read
                // from the panel.
                if (programmazione.Handle == null || programmazione.Handle == string.Empty)
                {
                    res.ErrMsg = "Null or empty handle";
                    return res;
                }

                // Tells the UI which step is running; the same message key is used before each
                // long read or write in this class.
                MessagingCenter.Send(AppResources.ProgLeggiTelefoni_Text, "AggiornaMessaggioSenderMessage", "");

                // The three reads are chained: descriptions are read only if the numbers were
                // read, and phone info only if both earlier reads succeeded. 0xFFFF asks for every
                // entry.
                if (await LeggiTelefono(0xFFFF))
                {
                    checkList.readOkTelefoni = await LeggiDescrizioniNumtel(0xFFFF);
                    if (checkList.readOkTelefoni)
                    {
                        checkList.readOkTelefoni = await LeggiInfoTelefono();
                    }
                }
                // When err_mess is empty a generic text with a "#7" suffix is used; otherwise
                // err_mess is reported and cleared so a later call does not repeat it.
                if (!checkList.readOkTelefoni)
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #7";
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }

                // The list is rebuilt from scratch, so entries from an earlier read do not
                // survive.
                programmazione.ProgNumeriTelefonici.LstNumeriTelefonici.Clear();
                // NumeriTel and Descrizioni.telefono are read with the same index i, so the
                // description array must have at least as many entries as there are numbers.
                for (int i = 0; i < _ram.NumeriTel.Count(); i++)
                {
                    ProgrammazioneNumeriTelefonici.NumeroTelefonico numeroTelefonico = new ProgrammazioneNumeriTelefonici.NumeroTelefonico();
                    numeroTelefonico.Numero = _ram.NumeriTel[i].numero;
                    numeroTelefonico.Descrizione = _ram.Descrizioni.telefono[i].descrizione;
                    // Raw bytes from _ram are cast straight to the enums; a value with no matching
                    // enum member stays as that number. Polling and alternate-channel flags are
                    // true only for a value of exactly 1, while ReceivesSMS is true for any
                    // non-zero value.
                    numeroTelefonico.TipoCriptazione = (CriptazioneTipoType)(Convert.ToInt16(_ram.NumeriTel[i].data.criptazione));
                    numeroTelefonico.IsAlternaCanaliEnabled = Convert.ToInt16(_ram.NumeriTel[i].data.opzioni.nexus_polling) == 1;
                    numeroTelefonico.IsPollingEnabled = Convert.ToInt16(_ram.NumeriTel[i].data.opzioni.sia_ip_polling) == 1;
                    numeroTelefonico.TipoNumeroTelefonico = (NumeroTelefonicoTipoType)(Convert.ToInt16(_ram.NumeriTel[i].data.tipo));
                    numeroTelefonico.ReceivesSMS = Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.send_sms);
                    // For these six formats only the first four characters of the customer code
                    // are kept; a stored code shorter than four characters throws, and the catch
                    // turns that into an error result.
                    if (numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.ContactID
                        || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Ademco10
                        || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Ademco14
                        || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Radionics
                        || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Scantronic
                        || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Franklin)
                    {
                        numeroTelefonico.CodiceCliente = _ram.NumeriTel[i].data.codice_cliente.Substring(0, 4);
                    }
                    else
                    {
                        numeroTelefonico.CodiceCliente = _ram.NumeriTel[i].data.codice_cliente;
                    }


                    // Only event indexes present in this set are examined below; Convert.ToByte
                    // throws for a phone index above 255.
                    var containingIndexes = GetEventIndexesForPhone(Convert.ToByte(i));

                    // free5 takes precedence over free6; when neither is 1, TipoCanale keeps the
                    // value the new NumeroTelefonico already had.
                    if (_ram.NumeriTel[i].data.opzioni.free5 == 1)
                    {
                        numeroTelefonico.TipoCanale = CanaleTipoType.Nexus;
                    }
                    else if (_ram.NumeriTel[i].data.opzioni.free6 == 1)
                    {
                        numeroTelefonico.TipoCanale = CanaleTipoType.Lan;
                    }

                    // A phone is shown when it has a non-zero type, a non-empty number, or SMS
                    // sending switched on.
                    numeroTelefonico.IsVisible = Convert.ToInt16(_ram.NumeriTel[i].data.tipo) != 0
                        || _ram.NumeriTel[i].numero != string.Empty
                        || _ram.NumeriTel[i].data.opzioni.send_sms != 0
                        || ((Convert.ToInt16(_ram.NumeriTel[i].data.tipo) == 0) & (_ram.NumeriTel[i].data.opzioni.send_sms != 0));

                    // Each flag ends up holding the result of the last contained event checked in
                    // its category, and that is what decides the call types added after the scans.
                    bool alarmEvent = false;
                    bool tamperEvent = false;
                    bool armingEvent = false;
                    bool disarmingEvent = false;
                    bool bypassingEvent = false;
                    bool faultEvent = false;
                    bool periodicEvent = false;
                    bool emergencyEvent = false;

                    bool alarmRestoreEvent = false;
                    bool tamperRestoreEvent = false;
                    bool armingRestoreEvent = false;
                    bool disarmingRestoreEvent = false;
                    bool bypassingRestoreEvent = false;
                    bool faultRestoreEvent = false;
                    bool periodicRestoreEvent = false;
                    bool emergencyRestoreEvent = false;
                    short indLb;
                    int indUb;

                    //Eventi Allarme
                    indLb = (short)(checkList.lstAllarmi[0].LBound - 1);
                    // The ranges are 1-based and inclusive, so the loop covers zero-based indexes
                    // LBound-1 through HBound-1. For alarms, LBound 1 and HBound 480 give indLb 0
                    // and indUb 480, so j runs 0..479.
                    indUb = checkList.lstAllarmi[0].HBound - indLb;
                   
                   
                    for (short j = 0; j < indUb; j++)
                    {
                        if (containingIndexes.Contains(indLb + j))
                        {
                            // The phone's bit i in the event's numtel_on mask says whether this
                            // event triggers a call to this phone; numtel_off gives the same for
                            // the restore.
                            alarmEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);

                            if (!alarmEvent)
                            {
                                // The matching flags are only ever cleared here: a single
                                // contained event without the bit makes the whole category not
                                // matching, and nothing in this method sets them back to true.
                                numeroTelefonico.AlarmEventsMatching = false;
                            }
                            alarmRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                            if (!alarmRestoreEvent)
                            {
                                numeroTelefonico.AlarmRestoreEventsMatching = false;
                            }
                            // Every examined event index is recorded on the phone, so later code
                            // knows which events were read for it.
                            numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                        }
                    }

                    
                    //Eventi Sabotaggio
                    for (int i2 = 0; i2 < checkList.lstSabotaggi.Count; i2++)
                    {
                        // Tamper events are split across several ranges, so every range in
                        // lstSabotaggi is walked. A single-event range such as 2763..2763 gives
                        // indLb 2762 and indUb 1, so only index 2762 is checked.
                        indLb = (short)(checkList.lstSabotaggi[i2].LBound - 1);
                        indUb = checkList.lstSabotaggi[i2].HBound - indLb;
                       
                        for (short j = 0; j < indUb; j++)
                        {
                            if (containingIndexes.Contains(indLb + j))
                            {
                                tamperEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);
                                if (!tamperEvent)
                                {
                                    numeroTelefonico.TamperEventsMatching = false;
                                }
                                tamperRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                                if (!tamperRestoreEvent)
                                {
                                    numeroTelefonico.TamperRestoreEventsMatching = false;
                                }
                                numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                            }
                        }
                    }
                   

                    //Eventi Inserimento
                    indLb = (short)(checkList.lstInserimenti[0].LBound - 1);
                    // Arming spans two adjacent ranges, and this takes LBound of the first and
                    // HBound of the second. With 1861..1890 and 1891..1920 that gives indLb 1860
                    // and indUb 60, so indexes 1860..1919.
                    indUb = checkList.lstInserimenti[1].HBound - indLb;
                   
                    for (short j = 0; j < indUb; j++)
                    {
                        if (containingIndexes.Contains(indLb + j))
                        {
                            armingEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);
                            if (!armingEvent)
                            {
                                numeroTelefonico.ArmingEventsMatching = false;
                            }
                            armingRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                            if (!armingRestoreEvent)
                            {
                                numeroTelefonico.ArmingRestoreEventsMatching = false;
                            }
                            numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                        }
                    }
                    

                    //Eventi Disinserimento
                    indLb = (short)(checkList.lstDisinserimenti[0].LBound - 1);
                    // Disarming uses only the first range in lstDisinserimenti; its single range
                    // 1921..1950 maps to indexes 1920..1949.
                    indUb = checkList.lstDisinserimenti[0].HBound - indLb;

                    for (short j = 0; j < indUb; j++)
                    {
                        if (containingIndexes.Contains(indLb + j))
                        {
                            disarmingEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);

                            if (!disarmingEvent)
                            {
                                numeroTelefonico.DisarmingEventsMatching = false;
                            }
                            disarmingRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                            if (!disarmingRestoreEvent)
                            {
                                numeroTelefonico.DisarmingRestoreEventsMatching = false;
                            }
                            numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                        }
                    }


                    //Eventi Esclusione
                    indLb = (short)(checkList.lstEsclusioni[0].LBound - 1);
                    // Bypass uses only the first range, 811..1290, which maps to indexes
                    // 810..1289.
                    indUb = checkList.lstEsclusioni[0].HBound - indLb;

                    for (short j = 0; j < indUb; j++)
                    {
                        if (containingIndexes.Contains(indLb + j))
                        {
                            bypassingEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);

                            if (!bypassingEvent)
                            {
                                numeroTelefonico.BypassingEventsMatching = false;
                            }
                            bypassingRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                            if (!bypassingRestoreEvent)
                            {
                                numeroTelefonico.BypassingRestoreEventsMatching = false;
                            }
                            numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                        }
                    }
                    

                    //Eventi Guasto
                    for (int i3 = 0; i3 < checkList.lstGuasti.Count; i3++)
                    {
                        // Fault events, like tamper, sit in several separate ranges, and all
                        // ranges in lstGuasti are walked.
                        indLb = (short)(checkList.lstGuasti[i3].LBound - 1);
                        indUb = checkList.lstGuasti[i3].HBound - indLb;

                        for (short j = 0; j < indUb; j++)
                        {
                            if (containingIndexes.Contains(indLb + j))
                            {
                                faultEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);

                                if (!faultEvent)
                                {
                                    numeroTelefonico.FaultEventsMatching = false;
                                }
                                faultRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);

                                if (!faultRestoreEvent)
                                {
                                    numeroTelefonico.FaultRestoreEventsMatching = false;
                                }
                                numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                            }
                        }
                    }
                    

                    //Eventi Periodici
                    indLb = (short)(checkList.lstEventiPeriodici[0].LBound - 1);
                    // Periodic events use only the first range, 2759..2762, which maps to indexes
                    // 2758..2761.
                    indUb = checkList.lstEventiPeriodici[0].HBound - indLb;

                    for (short j = 0; j < indUb; j++)
                    {
                        if (containingIndexes.Contains(indLb + j))
                        {
                            periodicEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);

                            if (!periodicEvent)
                            {
                                numeroTelefonico.PeriodicEventsMatching = false;
                            }
                            periodicRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                            if (!periodicRestoreEvent)
                            {
                                numeroTelefonico.PeriodicRestoreEventsMatching = false;
                            }
                            numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                        }
                    }


                    //Eventi Emergenza
                    indLb = (short)(checkList.lstEmergencyCall[0].LBound - 1);
                    // Emergency calls use only the first range, 2741..2743, which maps to indexes
                    // 2740..2742.
                    indUb = checkList.lstEmergencyCall[0].HBound - indLb;

                    for (short j = 0; j < indUb; j++)
                    {
                        if (containingIndexes.Contains(indLb + j))
                        {
                            emergencyEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_on.num, (byte)i);

                            if (!emergencyEvent)
                            {
                                numeroTelefonico.EmergencyEventsMatching = false;
                            }
                            emergencyRestoreEvent = IsBitSet16(_ram.evento4[indLb + j].numtel_off.num, (byte)i);
                            if (!emergencyRestoreEvent)
                            {
                                numeroTelefonico.EmergencyRestoreEventsMatching = false;
                            }
                            numeroTelefonico.OriginalEventIndexes.Add(indLb + j);
                        }
                    }

                    // Each category adds at most one on type and one restore type, in a fixed
                    // order from alarms to emergency.
                    if (alarmEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Allarmi);
                    }
                    if (alarmRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.AllarmiRestore);
                    }

                    if (tamperEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Sabotaggi);
                    }
                    if (tamperRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.SabotaggiRestore);
                    }

                    if (armingEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Inserimenti);
                    }
                    if (armingRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.InserimentiRestore);
                    }

                    if (disarmingEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Disinserimenti);
                    }
                    if (disarmingRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore);
                    }

                    if (bypassingEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Esclusioni);
                    }
                    if (bypassingRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.EsclusioniRestore);
                    }

                    if (faultEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Guasti);
                    }
                    if (faultRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.GuastiRestore);
                    }

                    if (periodicEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Periodici);
                    }
                    if (periodicRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.PeriodiciRestore);
                    }

                    if (emergencyEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.Emergenza);
                    }
                    if (emergencyRestoreEvent)
                    {
                        numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Add(NumeroTelefonicoTipologieChiamateType.EmergenzaRestore);
                    }
                    // The phone is added even when it has no call types and IsVisible is false.
                    programmazione.ProgNumeriTelefonici.LstNumeriTelefonici.Add(numeroTelefonico);
                }

            }
            catch (Exception ex)
            {
                // The exception is reported to App Center Crashes. When err_mess holds text, that
                // text is kept ahead of the exception message and then cleared.
                Crashes.TrackError(ex);
                if (string.IsNullOrEmpty(err_mess))
                {
                    res.ErrMsg = "Errore: " + ex.Message;
                }
                else
                {
                    res.ErrMsg = err_mess + System.Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }
                res.Status = -1;
                return res;
            }
            // Success returns the ChecksContainer serialized with Json.NET, not the programming
            // object.
            res.Status = 0;
            res.Data = JsonConvert.SerializeObject(checkList);
            return res;
        }

        /// <summary>
        /// Sets or clears the uscita_on byte of one event. The element used is lb + k - 1; for
        /// example lb 10 and k 1 select element 10. A newValue of 0 clears the byte only when it
        /// currently equals i + 1, so a value that another i set is left alone; any other newValue
        /// is stored as is.
        /// </summary>
        private void SetEventiValues(int i, int newValue, int lb, int k)
        {
            if (newValue == 0)
            {
                if (_ram.evento4[lb + k - 1].uscita_on == (i + 1))
                {
                    _ram.evento4[lb + k - 1].uscita_on = 0;
                }
            }
            else
            {
                _ram.evento4[lb + k - 1].uscita_on = Convert.ToByte(newValue);
            }
        }

        /// <summary>
        /// Reads all events from the panel into _ram and fills checkList with the event-index
        /// ranges per category that ReadPhonesAsync later walks. The ranges are appended on every
        /// call, so a reused ChecksContainer keeps gaining duplicate entries.
        /// </summary>
        public async Task<RespBase> ReadEventsAsync(ProgrammazioneContainer programmazione, ChecksContainer checkList)
        {
            RespBase res = new RespBase();
            res.Status = -1;

            try
            {
                if (programmazione.Handle == null || programmazione.Handle == string.Empty)
                {
                    res.ErrMsg = "Null or empty handle";
                    return res;
                }

                MessagingCenter.Send(AppResources.ProgLeggiEventiAll_Text, "AggiornaMessaggioSenderMessage", "");
                // isAllarmiLetti records the read result, but the ranges below are added before it
                // is tested, so they are present even when the read failed.
                checkList.isAllarmiLetti = await LeggiEventi();

                // Every range is 1-based and inclusive; the readers subtract one from LBound to
                // get the first zero-based index.
                checkList.lstAllarmi.Add(new EventiRange() { LBound = 1, HBound = 480 }); //LBound = 1 - 1 = 0, HBound = 480 - 1 = 479 //concordato coi firmware, da 1 a 480-1 !!
                // Tamper events come from four separate ranges, two of them very short, which is
                // why the phone read loops over all of them.
                checkList.lstSabotaggi.Add(new EventiRange() { LBound = 481, HBound = 720 });
                checkList.lstSabotaggi.Add(new EventiRange() { LBound = 781, HBound = 810 });
                checkList.lstSabotaggi.Add(new EventiRange() { LBound = 2763, HBound = 2763 });
                checkList.lstSabotaggi.Add(new EventiRange() { LBound = 2770, HBound = 2772 });
                // The two arming ranges are adjacent; the phone read uses LBound of the first and
                // HBound of the second as one span.
                checkList.lstInserimenti.Add(new EventiRange() { LBound = 1861, HBound = 1890 });
                checkList.lstInserimenti.Add(new EventiRange() { LBound = 1891, HBound = 1920 });
                checkList.lstDisinserimenti.Add(new EventiRange() { LBound = 1921, HBound = 1950 });
                checkList.lstEsclusioni.Add(new EventiRange() { LBound = 811, HBound = 1290 });

                // Fault events come from five separate ranges, each walked in turn by the phone
                // read.
                checkList.lstGuasti.Add(new EventiRange() { LBound = 2764, HBound = 2769 });
                checkList.lstGuasti.Add(new EventiRange() { LBound = 2773, HBound = 2785 });

                checkList.lstGuasti.Add(new EventiRange() { LBound = 2789, HBound = 2791 });

                checkList.lstGuasti.Add(new EventiRange() { LBound = 2798, HBound = 2798 });

                checkList.lstGuasti.Add(new EventiRange() { LBound = 2826, HBound = 2827 });

                checkList.lstEventiPeriodici.Add(new EventiRange() { LBound = 2759, HBound = 2762 });
                checkList.lstEmergencyCall.Add(new EventiRange() { LBound = 2741, HBound = 2743 });

                // When err_mess is empty a resource text is reported; otherwise err_mess is
                // reported and cleared.
                if (!checkList.isAllarmiLetti)
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = AppResources.ProgErrLetturaEventi_Text;
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                if (string.IsNullOrEmpty(err_mess))
                {
                    res.ErrMsg = "Errore: " + ex.Message;
                }
                else
                {
                    res.ErrMsg = err_mess + System.Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }
                res.Status = -1;
                return res;
            }
            // Data is checkList as JSON, now including the ranges added above.
            res.Status = 0;
            res.Data = JsonConvert.SerializeObject(checkList);
            return res;
        }

        /// <summary>
        /// Reads the panel (LeggiProgrammazioneAsync): Data is the ChecksContainer as JSON.
        /// </summary>
        public Task<RespBase> ReadProgrammingAsync(ProgrammazioneContainer programmazione)
        {
            // Passes straight through to LeggiProgrammazioneAsync with no extra checks or error
            // handling.
            return LeggiProgrammazioneAsync(programmazione);
        }

        /// <summary>
        /// Main method for programming the panel 
        /// </summary>
        /// <param name="programmazione">The programming object</param>
        /// <returns>Resulted programming</returns>
        public async Task<RespBase> InviaProgrammazioneAsync(ProgrammazioneContainer programmazione, ChecksContainer checkList)
        {
            // Checks the panel again, writes the new installer code when it changed, writes
            // wireless devices and then every panel section. Status becomes 0 only when the final
            // panel write succeeds.
            RespBase res = new RespBase();
            res.Status = -1;
            try
            {
                // ScriviConfigurazionePanel writes with the checks of the read that the send was given.
                _checkList = checkList;
              

                // _checkList has already been set from checkList on the line above, so
                // ScriviConfigurazionePanel later writes with the caller's checks.
                MessagingCenter.Send(AppResources.ProgLeggiGestioneSirene_Text, "AggiornaMessaggioSenderMessage", "");

                // First the firmware revision is checked, then the installer PIN read from the
                // panel is compared with PinAttuale; each failure returns with its own message
                // suffix ("#8" for the PIN, "#1" for the revision).
                checkList.readOkNonWireless = await LeggiConfigurazionePanel();
                if (checkList.readOkNonWireless)
                {
                    checkList.readOkNonWireless = await LeggiConfigurazioneComuni();
                    if (!checkList.readOkNonWireless)
                    {
                        res.Status = -1;
                        if (string.IsNullOrEmpty(err_mess))
                        {
                            res.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #8";
                        }
                        else
                        {
                            res.ErrMsg = err_mess;
                            err_mess = string.Empty;
                        }
                        return res;
                    }
                }
                else
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = AppResources.ProgErrLetturaGestioneSirene_Text + " #1";
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }

                // Closes the progress dialog through the platform service before the writes start.
                DependencyService.Get<ICustomDiag>().CloseDial();

                string newCodeRaw = programmazione.ProgGestioneInstallatore.NewCodeRaw;
                // The code is right-aligned with spaces to 8 characters: "1234" becomes "
                // 1234". A raw code longer than 8 gives a negative count and throws, which the
                // catch reports.
                string newCode = new string(' ', 8 - newCodeRaw.Length) + newCodeRaw;

                // SendNewCode only starts the PIN write; its task is kept in scritturaNuovoCodice
                // and checked later in UpdateLastSavedCode.
                if (!programmazione.ProgGestioneInstallatore.SameCodeOnPanel)
                {
                    newCode = SendNewCode(newCode);
                }

                // Raises RTS on the serial line before the block of writes.
                DependencyService.Get<ICustomSerial>().SetRTS(true);

                var sb = new byte[2];
                sb[0] = 255;
                sb[1] = 255;

                // Writes the two bytes 255, 255 at exf_screen; this result is kept only until the
                // wireless result is also checked.
                checkList.readOkNonWireless = await write_d_d(sb, 2, (byte)mappaRam.exf_screen, 2, 255, 0);
                checkList.readWirelessOk = await ScriviWireless();
                // Writes four zero bytes at scr_status; the returned task is not awaited and its
                // status is not checked.
                rs232_w_d_d(general_init.scr_status, 4, 0, 4, 255, 255, PortaSeriale);

                // Either the screen write or the wireless write failing stops the send with a "#1"
                // message.
                if (!checkList.readOkNonWireless || !checkList.readWirelessOk)
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = AppResources.ProgErrScritturaGestioneSirene_Text + " #1";
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }

               
                MessagingCenter.Send(AppResources.ProgScritturaDatiAll_Text, "AggiornaMessaggioSenderMessage", "");
                // The local variable is replaced with a fresh container, while _checkList still
                // holds the caller's container that ProgPanel uses.
                checkList = new ChecksContainer();
                // The hysteresis result is overwritten by the next line, so only the panel write
                // decides whether the send failed.
                checkList.readOkNonWireless = await ScriviConfigurazioneTermoregolatori(0xFFFF);
                checkList.readOkNonWireless = await ScriviConfigurazionePanel();

                if (!checkList.readOkNonWireless)
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = AppResources.ProgErrScritturaDati_Text;
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }

                // PinAttuale is updated only once the new-code write has reported success; the
                // call is not awaited, so the update happens whenever that write completes.
                if (!programmazione.ProgGestioneInstallatore.SameCodeOnPanel)
                {
                    UpdateLastSavedCode(newCode);
                }
                res.Status = 0;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                if (string.IsNullOrEmpty(err_mess))
                {
                    res.ErrMsg = "Errore: " + ex.Message;
                }
                else
                {
                    res.ErrMsg = err_mess + System.Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }
                res.Status = -1;
                return res;
            };
            // On normal completion res carries Status 0 and no Data.
            return res;
        }

        // The panel and common configuration were read at the PIN step (LeggiProgrammazioneAsync);
        // before writing, the panel's revision and installer PIN are checked again the same way.
        private Task<bool> LeggiConfigurazionePanel() => LeggiRevisioneFirmware($"{_programmazione.VersioneFirmwareMajor}.{_programmazione.VersioneFirmwareMinor}", _programmazione.PinAttuale, _programmazione.TipoCentraleSaverio);

        /// <summary>
        /// Reads installer slot MAX_NUM_CODICI and compares it with PinAttuale, ignoring leading
        /// and trailing spaces on both sides.
        /// </summary>
        private async Task<bool> LeggiConfigurazioneComuni() => (await LeggiPinCodici(general.MAX_NUM_CODICI)).Trim() == _programmazione.PinAttuale.Trim();

        /// <summary>
        /// Set by InviaProgrammazioneAsync before any write, and read by ScriviConfigurazionePanel;
        /// a write without that step would use whatever this field held before.
        /// </summary>
        private ChecksContainer _checkList;

        // ProgPanel writes every section (PIN, name, Wi-Fi, language, areas, scenarios, terminals,
        // phones, events, wireless) on the image that the read left in _ram.
        private async Task<bool> ScriviConfigurazionePanel()
        {
            // A non-zero status copies ProgPanel's message into err_mess, so the caller's error
            // branch reports it and then clears it.
            RespBase resp = await ProgPanel(_programmazione, _checkList);
            if (resp.Status != 0) err_mess = resp.ErrMsg;
            return resp.Status == 0;
        }

        // write_d_d on the open port; true when the panel took the write.
        private async Task<bool> write_d_d(byte[] Punt, int len, int AddrStart, int Num, byte Device, byte num_dev) => await write_d_d(Punt, len, AddrStart, Num, Device, num_dev, PortaSeriale) == 0;

        // Writes len bytes of the value dato at AddrStart, on the same link as write_d_d.
        private Task<byte> rs232_w_d_d(int AddrStart, int len, byte dato, int Num, byte Device, byte num_dev, byte seriale) => write_d_d(Enumerable.Repeat(dato, len).ToArray(), len, AddrStart, Num, Device, num_dev, seriale);

        // The write of the new installer code that SendNewCode starts and UpdateLastSavedCode waits for.
        private Task<bool> scritturaNuovoCodice;

        /// <summary>
        /// Starts writing the new installer code (right-aligned in 8 characters) to the installer's
        /// PIN slot, as ModificaPinUtente does, and returns the code.
        /// </summary>
        private string SendNewCode(string newCode)
        {
            // The trimmed code goes to the slot at index MAX_NUM_CODICI, which is the slot
            // LeggiConfigurazioneComuni reads back; the padded code is returned unchanged for
            // later use.
            scritturaNuovoCodice = ModificaPinUtente(general.MAX_NUM_CODICI, newCode.Trim());
            return newCode;
        }

        // Once the panel took the new code, it is the panel's current installer code.
        private async Task UpdateLastSavedCode(string newCode)
        {
            // If the write reported failure, PinAttuale keeps its old value.
            if (await scritturaNuovoCodice) _programmazione.PinAttuale = newCode.Trim();
        }

        /// <summary>
        /// Writes the keypad thermostats' hysteresis (VettoreIsteresi, one byte a keypad) from _ram
        /// at eep_isteresi_temp, for each thermostat whose bit is set in quale; false at the first
        /// write the panel refuses.
        /// </summary>
        private async Task<bool> ScriviConfigurazioneTermoregolatori(int quale)
        {
            // Bit i of quale selects keypad i: quale 5 (binary 101) writes keypads 0 and 2, and
            // 0xFFFF selects the first sixteen. Each keypad writes its one byte at
            // eep_isteresi_temp + i.
            for (int i = 0; i < _ram.VettoreIsteresi.Length; i++)
            {
                if (((quale >> i) & 1) == 1 && await write_d_d(new[] { _ram.VettoreIsteresi[i] }, 1, mappaRam.eep_isteresi_temp + i, 1, 255, 0, PortaSeriale) != 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Converts sChiave with AsciiToHex when Ascii2Hex is true and with HexToAscii otherwise;
        /// the result comes straight from EntryHelper.
        /// </summary>
        private string ConversioneAsciiExa(string sChiave, bool Ascii2Hex)
        {
            string converted = "";
            if (Ascii2Hex)
            {
                converted = EntryHelper.AsciiToHex(sChiave);
            }
            else
            {
                converted = EntryHelper.HexToAscii(sChiave);
            }
            return converted;
        }

        /// <summary>
        /// Enrolls each sensor of the programming that is not being updated, on receiver 0
        /// (internal) or 1 (external). The first enrollment that returns -1, a sensor with any
        /// other receiver type, or any exception makes the whole result false.
        /// </summary>
        private async Task<bool> ArruolaSerie(bool readOkTC)
        {
            var bRes = true;
            try
            {
                var isDirezionale = false;
                byte TipoContatto = 0;
                bool isR0Letto = false;
                bool isR1Letto = false;
                string temp1 = string.Empty;
                byte IDRicevitore = 0;
                byte InOut = 0;
                // Contact type, input/output and direction are reset for each sensor, so a value
                // from the previous sensor cannot leak into the next one.
                foreach (var sensore in _programmazione.ProgSensori.lstSensori)
                {
                    if (!sensore.IsBeingUpdated)
                    {
                        TipoContatto = 0;
                        InOut = 0;
                        isDirezionale = false;
                        if (sensore.TipoRicevitoreSensore == SensoriRicevitoreType.INT)
                        {
                            IDRicevitore = 0;
                            // Each receiver's device and key buffers are read at most once per
                            // call; if a read returns false, the flag stays false and the next
                            // sensor on that receiver tries again.
                            if (!isR0Letto)
                            {
                                isR0Letto = await LeggiRicevitore_R0_BufferDispositivi_BufferChiavi();
                            }
                        }
                        else if (sensore.TipoRicevitoreSensore == SensoriRicevitoreType.EXT)
                        {
                            IDRicevitore = 1;
                            if (!isR1Letto)
                            {
                                isR1Letto = await LeggiRicevitore_R1_BufferDispositivi_BufferChiavi();
                            }
                        }
                        else
                        {
                            // This return ends the loop at once, so the sensors after it are not
                            // enrolled.
                            return false;
                        }

                        // The enrollment string is a plain concatenation; new-code sensors omit
                        // the firmware version and model that old-code sensors include.
                        if (sensore.IsNewCode)
                        {
                            temp1 = sensore.Codifica + sensore.Seriale + sensore.Brand + sensore.Descrizione;
                        }
                        else
                        {
                            temp1 = sensore.Codifica + sensore.Seriale + sensore.VersioneFirmwareMajor + sensore.VersioneFirmwareMinor + sensore.Modello + sensore.Brand + sensore.Descrizione;
                        }
                        var tAree1 = string.Empty;

                        // For CodiceInterno 7 and 5 no area mask is built and an empty string is
                        // passed.
                        if (sensore.CodiceInterno != 7 && sensore.CodiceInterno != 5)
                        {
                            uint tAree = 0;
                            for (int j = 0; j < sensore.LstAree.Count; j++)
                            {

                                var sens = sensore.LstAree[j];
                                tAree = general.SetBit32(tAree, (byte)j, sens.IsSelezionata);
                            }
                            if (sensore.LstAree.Count < 5)
                                for (int j = sensore.LstAree.Count; j < 5; j++)
                                {
                                    tAree = general.SetBit32(tAree, (byte)j, false);
                                }
                            // The mask goes out as decimal text: areas 0 and 2 selected give bits
                            // 1 + 4 = 5, so "5".
                            tAree1 = tAree.ToString();

                        }

                        // For CodiceInterno 3 the MC300 type sets the contact and terminal values:
                        // both magnetic-contact sides give 0 and 0, Terminale1 gives 1 and 1, and
                        // Terminale2 gives 2 and 1.
                        if (sensore.CodiceInterno == 3)
                        {
                            switch (sensore.MC300SensoreTipo)
                            {
                                case MC300TipoSensoreType.ContattoMagneticoLatoLungo:
                                    TipoContatto = 0;
                                    InOut = 0;
                                    break;
                                case MC300TipoSensoreType.ContattoMagneticoLatoCorto:
                                    TipoContatto = 0;
                                    InOut = 0;
                                    break;
                                case MC300TipoSensoreType.Terminale1:
                                    TipoContatto = 1;
                                    InOut = 1;
                                    break;
                                case MC300TipoSensoreType.Terminale2:
                                    TipoContatto = 2;
                                    InOut = 1;
                                    break;
                            }
                        }
                        else if (sensore.CodiceInterno == 9)
                        {
                            // For CodiceInterno 9 only the Direzionale type sets the direction
                            // flag; Tenda and any other type leave it false.
                            if (sensore.DT200TSensoreTipo == DT200TTipoSensoreType.Tenda)
                            {
                                isDirezionale = false;
                            }
                            else if (sensore.DT200TSensoreTipo == DT200TTipoSensoreType.Direzionale)
                            {
                                isDirezionale = true;
                            }
                        }

                        int iRes = -1;
                        if (sensore.IsNewCode)
                        {
                            // New-code and old-code sensors go through different enrollment
                            // routines, but both receive the same receiver, string, mask and
                            // contact values.
                            iRes = await ArruolamentoManualeNuovoQR(IDRicevitore, temp1, tAree1, isDirezionale, TipoContatto, InOut, sensore);
                        }
                        else
                        {
                            iRes = await ArruolamentoManuale(IDRicevitore, temp1, tAree1, isDirezionale, TipoContatto, InOut, sensore);
                        }


                        // A -1 from either routine stops enrollment, so later sensors are skipped.
                        if (iRes == -1)
                        {
                            bRes = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported only as false.
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes keypads, sirens, expanders and terminals, radio expanders and keys in a fixed
        /// order, each with 0xFFFF to select all entries. The values these calls return are not
        /// examined, so the result is false only when one of them throws.
        /// </summary>
        private async Task<bool> ScriviWireless()
        {
            var bRes = true;
            try
            {
                // Keypad configuration, data and descriptions are written before the keypads'
                // wireless device entry; sirens follow the same order.
                await ScriviConfigurazioneTastiere(0xFFFF);
                await ScriviTastiere(0xFFFF);
                await ScriviDescrizioniTastiere(0xFFFF);
                await ScriviWLSDevice_TASTIERE();

                await ScriviConfigurazioneSirene(0xFFFF);
                await ScriviDescrizioniSirene(0xFFFF);
                await ScriviWLSDevice_SIRENE();

                // Expander configuration is written before the terminals and the generic terminal
                // programming.
                await ScriviConfigurazioneExpander(0xFFFF);
                await ScriviTerminali();
                await ScriviPrgGenericTerm(0xFFFF);

                await ScriviRadioExpander(0xFFFF);

                // Keys and their descriptions are written last.
                await ScriviChiavi(0xFFFF);
                await ScriviDescrizioniChiavi(0xFFFF);


            }
            catch (Exception)
            {
                // The exception is not logged here; the caller only sees false.
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// With 0xFFFF it reads every PIN slot into _ram.Codici and returns an empty string; with a
        /// slot number it returns that slot's PIN as digits. Any failure shows an error and returns
        /// an empty string.
        /// </summary>
        public async Task<string> LeggiPinCodici(int quale)
        {
            // Six bytes per slot, one digit per byte, plus one spare slot.
            byte[] temp = new byte[PrilaZa.Program.general.MAX_NUM_CODICI * 6 + 6]; //MAX_NUM_CODICI per sei cifre
            byte res = 0xff;
            string valRes = "";

            // A port value of 0xff means no open port, so nothing is read.
            if (PortaSeriale == 0xff)
            {
                return string.Empty;
            }

            // All slots are read in one request of 6 * MAX_NUM_CODICI bytes starting at
            // exf_pin_codici.
            if (quale == 0xFFFF) //Tutti
            {
                res = await read_d_d(temp, 6 * (PrilaZa.Program.general.MAX_NUM_CODICI), mappaRam.exf_pin_codici, 6 * PrilaZa.Program.general.MAX_NUM_CODICI, 0xFF, 0, PortaSeriale);

                if (res == 0)
                {
                    // Bit 6 of the second byte is treated as a hardware error, and no PIN is
                    // stored.
                    if (PrilaZa.Program.general.IsBitSet((temp[1]), 6))
                    {
                        MessaggioErroreZenlenor(AppResources.ProgErrHW1_Text);
                        return string.Empty;
                    }
                    else
                    {
                        // Slot i occupies bytes 6*i to 6*i+5 of the buffer.
                        for (byte i = 0; i < PrilaZa.Program.general.MAX_NUM_CODICI; i++)
                        {
                            valRes = "";
                            for (byte j = 0; j < 6; j++)
                            {
                                // A byte of 255 marks an unused digit and is skipped; the others
                                // are written as decimal numbers, so {1,2,3,4,255,255} gives
                                // "1234".
                                if (temp[(6 * i) + j] != 255)
                                {
                                    valRes = valRes + temp[(6 * i) + j].ToString();
                                }
                            }
                            // The full read fills _ram.Codici; the return value carries nothing in
                            // this mode.
                            _ram.Codici[i].pin = valRes;
                        }
                        return string.Empty;
                    }
                }
                else
                {
                    //Messaggio di errore
                    MessaggioErrore("{0x0060}", res, 0);
                    return string.Empty;
                }
            }
            else//  specifico
            {
                // A single slot is read at offset quale * 6: slot 2 starts 12 bytes after
                // exf_pin_codici.
                res = await read_d_d(temp, 6, mappaRam.exf_pin_codici + (quale * 6), 6, 0xFF, 0, PortaSeriale);
                if (res == 0)
                {
                    if (PrilaZa.Program.general.IsBitSet((temp[1]), 6))
                    {
                        MessaggioErroreZenlenor(AppResources.ProgErrHW1_Text);
                        return string.Empty;
                    }
                    else
                    {
                        valRes = "";
                        for (byte j = 0; j < 6; j++)
                        {
                            if (temp[j] != 255)
                            {
                                valRes = valRes + temp[j].ToString();
                            }
                        }
                        return valRes;
                    }
                }
                else
                {
                    //Messaggio di errore
                    MessaggioErrore("{0x0061}", res, 0);
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Encodes NewPIN as six digit bytes and writes them to slot Codice at exf_pin_codici +
        /// Codice * 6. It returns true when the panel took the write, and otherwise shows an error
        /// and returns false.
        /// </summary>
        public async Task<bool> ModificaPinUtente(int Codice, string NewPIN)
        {
            byte res = 0xFF;
            byte[] temp1 = new byte[6];


            // Right-padding to six means unused trailing positions become spaces, which turn into
            // 255 below; a longer PIN keeps only its first six characters.
            NewPIN = NewPIN.PadRight(6);

            for (byte j = 0; j < 6; j++)
            {
                // A space maps to the 255 unused marker that LeggiPinCodici skips: "12" becomes
                // {1,2,255,255,255,255}.
                if (NewPIN.Substring(j, 1) == " ")
                {
                    temp1[j] = 255;
                }
                else
                {
                    // Each character is parsed as a decimal number, so any non-digit throws a
                    // FormatException.
                    temp1[j] = Convert.ToByte(NewPIN.Substring(j, 1));
                }
            }

            res = await write_d_d(temp1, 6, mappaRam.exf_pin_codici + (Codice * 6), 6, 255, 0, PortaSeriale);
            if (res == 0)
            {
                return true;
            }
            else
            {
                //Messaggio di errore
                MessaggioErrore("{0x0064}", res, 1);
                return false;
            }
        }

        /// <summary>
        /// Reads ring count, voice volume, gain, retry and repeat counts, and the two SIA-IP test
        /// periods into _ram.Centrale. It returns false and shows an error at the first failing
        /// stage.
        /// </summary>
        public async Task<bool> LeggiInfoTelefono()
        {

            byte res = 0xFF;
            byte res1 = 0xFF;
            byte res2 = 0xFF;
            byte res3 = 0xFF;
            byte[] temp = new byte[1];
            byte[] temp1 = new byte[1];
            byte[] temp2 = new byte[1];
            byte[] temp3 = new byte[4 * 2];

            if (PortaSeriale == 0xff)
            {
                return false;
            }
            // These four reads always all run; their results are checked together afterwards.
            res = await read_d_d(temp, 1, mappaRam.exf_n_squilli, 1, 0xFF, 0, PortaSeriale);
            res1 = await read_d_d(temp1, 1, mappaRam.exf_voice_vol, 1, 0xFF, 0, PortaSeriale);
            res2 = await read_d_d(temp2, 1, mappaRam.exf_guadagno_telefonico, 1, 0xFF, 0, PortaSeriale);
            // Eight bytes hold two 32-bit periods, four bytes each.
            res3 = await read_d_d(temp3, (byte)(4 * 2), mappaRam.exf_periodo_test_sia_ip, 4 * 2, 0xFF, 0, PortaSeriale);

            // All four reads must return 0 before anything is stored in _ram.
            if (((res == 0) & (res1 == 0)) & ((res2 == 0) & (res3 == 0)))
            {
                _ram.Centrale.TelSquilli = temp[0];
                _ram.Centrale.VolumeTelefono = temp1[0];
                _ram.Centrale.VolumeINTelefono = temp2[0];

                temp = new byte[1];
                // Attempts and message count are read one after the other, and each must succeed
                // before the next is read.
                res = await read_d_d(temp, 1, mappaRam.exf_n_attempts, 1, 0xFF, 0, PortaSeriale);
                if (res == 0)
                {
                    _ram.Centrale.TelTentativi = temp[0];

                    temp = new byte[1];
                    res = await read_d_d(temp, 1, mappaRam.exf_n_messages, 1, 0xFF, 0, PortaSeriale);
                    if (res == 0)
                    {
                        _ram.Centrale.TelRipetizione = temp[0];
                        // The bytes are little-endian: {0x3C,0,0,0} gives 60.
                        _ram.Centrale.PeriodoTestSiaIP_1 = (uint)((temp3[0]) + (temp3[1] << 8) + (temp3[2] << 16) + (temp3[3] << 24));
                        // An all-ones value (0xFFFFFFFF) is stored as 0; the second period is
                        // handled the same way.
                        if (_ram.Centrale.PeriodoTestSiaIP_1 == uint.MaxValue)
                        {
                            _ram.Centrale.PeriodoTestSiaIP_1 = 0;
                        }
                        _ram.Centrale.PeriodoTestSiaIP_2 = (uint)((temp3[4]) + (temp3[5] << 8) + (temp3[6] << 16) + (temp3[7] << 24));
                        if (_ram.Centrale.PeriodoTestSiaIP_2 == uint.MaxValue)
                        {
                            _ram.Centrale.PeriodoTestSiaIP_2 = 0;
                        }
                    }
                    else
                    {
                        //Messaggio di errore
                        MessaggioErrore("{0x0200}", res, 0);
                        return false;
                    }
                }
                else
                {
                    //Messaggio di errore
                    MessaggioErrore("{0x0201}", res, 0);
                    return false;
                }

            }
            else
            {
                //Messaggio di errore
                MessaggioErrore("{0x0202}", res, 0);
                return false;
            }
           
            // True only when every read above succeeded and all values are stored.
            return true;
        }
        #endregion

    }
}
