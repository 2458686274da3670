/*
 * Reads an alarm panel's whole programming over a direct cloud connection into a
 * ProgrammazioneContainer. It maps the panel model and terminal count to a type byte, opens the
 * connection and rebuilds the shared RAM map and _ram for that type and firmware major version. It
 * then calls the section readers in a fixed order, so the areas and scenarios are built from _ram
 * before the wireless devices and radio keys are read. Each section sets a flag in a
 * ChecksContainer, and the shared err_mess field carries a detailed error from a reader back to
 * here. The connection handle is closed in finally on every exit path.
 */
using PrilaZa.Models.Programmazione;
using PrilaZa.Program;
using PrilaZa.Resx;
using MvvmHelpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        /// <summary>
        /// Returns Status 0 with the JSON of the section flags as Data, or Status -1 with ErrMsg.
        /// Wherever a step fails, a non-empty err_mess is used as the message and then cleared.
        /// Otherwise a generic read error is used, with a suffix such as " #5" naming the step.
        /// </summary>
        internal async Task<RespBase> LeggiProgrammazioneAsync(ProgrammazioneContainer programmazione)
        {
            // Status starts at -1, so every early return reports failure; only reaching the end
            // sets it to 0.
            var respBase = new RespBase();
            respBase.Status = -1;

            // Collects one flag per section read. Some readers receive it and set their own flags
            // in it.
            var checks = new ChecksContainer();

            try
            {
                // Cleared first, so a message left by an earlier call cannot be reported for this
                // one.
                err_mess = string.Empty;

                // 255 means the model and terminal count have no type. Prime 60/120/240 give
                // 0/1/2, Sol 30/60 give 3/4. For example, a Sol with 120 terminals, or any other
                // model, keeps 255.
                byte tipoProgrammazioneSaverio = 255;

                var versioneMajor = programmazione.VersioneFirmwareMajor;

                switch (programmazione.TipoCentrale)
                {
                    case ModelloCentraleType.Prime:
                        switch (programmazione.NumeroTerminali)
                        {
                            case NumeroTerminaliCentraleType.Sessanta:
                                tipoProgrammazioneSaverio = 0;
                                break;
                            case NumeroTerminaliCentraleType.CentoVenti:
                                tipoProgrammazioneSaverio = 1;
                                break;
                            case NumeroTerminaliCentraleType.DuecentoQuaranta:
                                tipoProgrammazioneSaverio = 2;
                                break;
                        }
                        break;
                    case ModelloCentraleType.Sol:
                        switch (programmazione.NumeroTerminali)
                        {
                            case NumeroTerminaliCentraleType.Trenta:
                                tipoProgrammazioneSaverio = 3;
                                break;
                            case NumeroTerminaliCentraleType.Sessanta:
                                tipoProgrammazioneSaverio = 4;
                                break;
                        }                        
                        break;
                }

                // Stored even when it is 255, before that case is rejected just below.
                programmazione.TipoCentraleSaverio = tipoProgrammazioneSaverio;

                if (tipoProgrammazioneSaverio == 255)
                {
                    respBase.Status = -1;
                    respBase.ErrMsg = AppResources.ProgErrModello_Text;

                    return respBase;
                }

                // Opens the connection by the panel's cloud terminal id. A non-zero Status means
                // it failed, and no handle is stored.
                var retVal = await App.talmenexManager.DirectOpen($"{programmazione.IdTerminaleCloud.Value}");

                if (retVal.Status != 0)
                {
                    respBase.Status = -1;

                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text;
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }
                // Once set, this handle is closed by the finally block even if a later step
                // returns early or throws.
                programmazione.Handle = retVal.Data;

                // The readers below work on the _programmazione field, which now refers to the
                // same container as the parameter.
                _programmazione = programmazione;

                general generale = new general(tipoProgrammazioneSaverio, versioneMajor);

                // The map and _ram must be rebuilt for this type and version before any reader
                // fills _ram, since the sizes depend on both.
                mappaRam = new Map(versioneMajor, tipoProgrammazioneSaverio);
                _ram = new general.Tag_RAM_Globale(tipoProgrammazioneSaverio, versioneMajor);
                general.Inizializza(ref _ram, tipoProgrammazioneSaverio);

                // Progress text for the UI. The localized string is sent as the sender under the
                // "AggiornaMessaggioSenderMessage" key, with an empty argument.
                MessagingCenter.Send(AppResources.ProgAvvio_Text, "AggiornaMessaggioSenderMessage", "");

                // Major and minor joined with a dot, e.g. 3 and 12 give "3.12".
                var revisioneFirmwareStr = $"{_programmazione.VersioneFirmwareMajor}.{programmazione.VersioneFirmwareMinor}";

                if (!await LeggiRevisioneFirmware(revisioneFirmwareStr, programmazione.PinAttuale, tipoProgrammazioneSaverio))
                {
                    respBase.Status = -1;

                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #1";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                MessagingCenter.Send(AppResources.ProgLetturaPIN_Text, "AggiornaMessaggioSenderMessage", "");

                // The PIN read back is compared with PinAttuale after trimming both, so " 1234"
                // and "1234 " match. A mismatch is reported as a wrong PIN.
                if ((await LeggiPinCodici(general.MAX_NUM_CODICI)).Trim() != _programmazione.PinAttuale.Trim())
                {
                    respBase.Status = -1;

                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrPINErrato_Text;
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }
                checks.readOkPIN = true;
                // Reads the radio interfaces into _ram.Radiointerfaces, which the bit tests below
                // use.
                if (await FindRadioInterface30())
                {
                    bool _1wvalue = general.IsBitSet(_ram.Radiointerfaces[1], 3);
                    // Bit 1 of the first radio interface byte tells whether an external
                    // transceiver is present.
                    bool extdr = general.IsBitSet(_ram.Radiointerfaces[0], 1);

                    checks.hasExternalTransceiver = extdr;

                    // If there is no external transceiver but any configured sensor uses the EXT
                    // receiver, the read stops with a specific error. This path does not look at
                    // err_mess.
                    if (!extdr && _programmazione.ProgSensori.lstSensori.Where(f => f.TipoRicevitoreSensore == SensoriRicevitoreType.EXT).ToList().Count > 0)
                    {
                        respBase.Status = -1;
                        respBase.ErrMsg = AppResources.ProgErrNoRicEsterno_Text;

                        return respBase;
                    }
                }
                else
                {
                    respBase.Status = -1;

                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #2";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                MessagingCenter.Send(AppResources.ProgLeggiCentrale_Text, "AggiornaMessaggioSenderMessage", "");

                checks.readOkDescrizione = await LeggiDescrizioneCentrale();

                if (!checks.readOkDescrizione)
                {
                    respBase.Status = -1;

                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #3";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                if (await LeggiImpostazioniWifi())
                {
                    checks.readOkWifi = true;

                    // The SSID, like the password, ends at its NUL (written after it).
                    programmazione.ProgWifi.Ssid = _ram.WifiSettings.ssid_name.Split('\0')[0];

                    // Unlike the SSID, the password is kept only when a NUL is found. For example
                    // "abc\0\0" gives "abc", but "abcdef" gives an empty password.
                    var sIdx = string.Empty;
                    var retIdx = _ram.WifiSettings.password.IndexOf('\0');

                    if (retIdx >= 0)
                        sIdx = _ram.WifiSettings.password.Substring(0, retIdx);

                    programmazione.ProgWifi.Password = sIdx;
                }

                // readOkWifi is set only inside the branch above, so false here means the Wi-Fi
                // read failed.
                if (!checks.readOkWifi)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #4";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                MessagingCenter.Send(AppResources.ProgLeggiAree_Text, "AggiornaMessaggioSenderMessage", "");

                // Area descriptions are read only after the partitions succeed. Otherwise
                // readOkAree stays false and the step fails.
                if (await LeggiPartizioni(UInt16.MaxValue))
                {
                    checks.readOkAree = await LeggiDescrizioniAree(UInt16.MaxValue);
                }

                if (!checks.readOkAree)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #5";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                // Unlike the other steps, a failure here throws. The catch block then reports it
                // with the "Errore: " prefix.
                var rRead = await ReadTCAsyncNoEvents(programmazione);

                if (rRead.Status != 0)
                    throw new Exception(rRead.ErrMsg);

                // The area list is rebuilt from _ram.Aree, replacing whatever the container held.
                programmazione.ProgAree.LstAree.Clear();

                for (int k = 0; k < _ram.Aree.Count(); k++)
                {
                    var a = new ProgrammazioneAree.Aree();
                    // The low 7 bits hold the time value, and bit 7 chooses the unit: clear for
                    // seconds, set for minutes. If bit 7 is the 0x80 bit, 0x85 gives 5 minutes and
                    // 0x1E gives 30 seconds.
                    a.TempoUscita = (_ram.Aree[k].tempo_uscita & 127);
                    a.TempoIngresso = (_ram.Aree[k].tempo_ingresso & 127);
                    if (!general.IsBitSet(_ram.Aree[k].tempo_ingresso, 7))
                    {
                        a.UnitaMisuraIngresso = UnitaMisuraType.Secondi;
                    }
                    else if (general.IsBitSet(_ram.Aree[k].tempo_ingresso, 7))
                    {
                        a.UnitaMisuraIngresso = UnitaMisuraType.Minuti;
                    }

                    if (!general.IsBitSet(_ram.Aree[k].tempo_uscita, 7))
                    {
                        a.UnitaMisuraUscita = UnitaMisuraType.Secondi;
                    }
                    else if (general.IsBitSet(_ram.Aree[k].tempo_uscita, 7))
                    {
                        a.UnitaMisuraUscita = UnitaMisuraType.Minuti;
                    }
                    // The description uses the same index k, so Descrizioni.aree must have at
                    // least as many entries as Aree.
                    a.Descrizione = _ram.Descrizioni.aree[k].descrizione;

                    programmazione.ProgAree.LstAree.Add(a);
                }

                // Events, then TC, then phones. Each receives checks and fails the read with its
                // own numbered suffix.
                rRead = await ReadEventsAsync(_programmazione, checks);
                if (rRead.Status != 0)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #6";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                // checks.readOkTC, which is passed to the wireless reload later, is not set in
                // this method but by the readers that receive checks.
                rRead = await ReadTCAsync(_programmazione, checks);
                if (rRead.Status != 0)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #7";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                rRead = await ReadPhonesAsync(_programmazione, checks);
                if (rRead.Status != 0)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #8";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                // Scenario descriptions are read only when the insertion modes were read, both for
                // the panel's cloud terminal id.
                if (await LeggiModiInserimento(UInt16.MaxValue, _programmazione.IdTerminaleCloud.Value))
                {
                    checks.readOkScenari = await LeggiDescrizioniModins(UInt16.MaxValue, _programmazione.IdTerminaleCloud.Value);
                }

                if (!checks.readOkScenari)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #9";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                // The scenario list is rebuilt with one entry per _ram.ModoIns record, taking
                // description and icon by the same index.
                programmazione.ProgScenari.LstScenari.Clear();

                for (short j = 0; j < _ram.ModoIns.Count(); j++)
                {
                    var s = new ProgrammazioneScenari.Scenari();
                    s.Descrizione = _ram.Descrizioni.modins[j].descrizione;
                    s.IdIcona = _ram.ModoIns[j].icona;

                    // Five nibbles, two each from modo[0] and modo[1] and the low one from
                    // modo[2], give one arming state per area in order. For example, modo[0] =
                    // 0x21 gives 1 and 2, assuming nibble 0 is the low nibble. Only as many as the
                    // panel has areas are kept (a Sol 30 has two, and a modo of two bytes).
                    var _modoList = new byte[] {
                        general.RestituisciNibble(0, _ram.ModoIns[j].modo[0]),
                        general.RestituisciNibble(1, _ram.ModoIns[j].modo[0]),
                        general.RestituisciNibble(0, _ram.ModoIns[j].modo[1]),
                        general.RestituisciNibble(1, _ram.ModoIns[j].modo[1]),
                        general.RestituisciNibble(0, _ram.ModoIns[j].modo.ElementAtOrDefault(2)), }.Take(_ram.Aree.Length).ToArray();

                    // Holds the last non-zero arming state seen. It is only compared with zero.
                    byte _isVisible = 0;

                    // A scenario is shown only if at least one area has a non-zero arming state.
                    // All the states kept are added to the list whether they are zero or not.
                    foreach (var modo in _modoList)
                    {
                        if (modo != 0)
                            _isVisible = modo;

                        var a = new ProgrammazioneScenari.AreaScenario();
                        // Each nibble is cast to the area state type through Int16, so its numeric
                        // value must match a defined state.
                        a.TipoInserimento = (ScenarioAreaStatoType)Convert.ToInt16(modo);

                        s.LstAreeAssociate.Add(a);
                    }

                    s.IsVisible = _isVisible != 0;
                    programmazione.ProgScenari.LstScenari.Add(s);
                }

                MessagingCenter.Send(AppResources.ProgLeggiWireless_Text, "AggiornaMessaggioSenderMessage", "");

                // Reloads the wireless devices, starting at 0 and passing the TC read flag. A
                // false result stops the read with "#10".
                checks.readOkWireless = await RicaricaDispositivi(0, checks.readOkTC);

                if (!checks.readOkWireless)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #10";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                // The key serial result is recorded in checks, but a failure does not stop the
                // read.
                checks.readOkKeyserial = await LeggiKeySerial();

                // Key descriptions are read only if the keys were read. Both must succeed, or the
                // read stops with "#10b".
                checks.readOkRadioChiavi = await LeggiChiavi(UInt16.MaxValue);

                if (checks.readOkRadioChiavi)
                {
                    checks.readOkRadioChiavi = await LeggiDescrizioniChiavi(UInt16.MaxValue);
                }

                if (!checks.readOkRadioChiavi)
                {
                    respBase.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        respBase.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #10b";
                    else
                    {
                        respBase.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return respBase;
                }

                // The last step, reached only when every check above passed. It receives the
                // container by ref.
                MostraDispositiviRicevitore(0, ref programmazione);
            }
            catch (Exception ex)
            {
                // The exception is reported to App Center Crashes before the message is built. A
                // pending err_mess is put first, on its own line.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);

                if (string.IsNullOrEmpty(err_mess))
                    respBase.ErrMsg = "Errore: " + ex.Message;
                else
                {
                    respBase.ErrMsg = err_mess + Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }
                respBase.Status = -1;

                return respBase;
            }
            finally
            {
                // Runs after returns and exceptions too. Clearing Handle afterwards stops a later
                // close of the same handle.
                if ((programmazione != null) && (!string.IsNullOrWhiteSpace(programmazione.Handle)))
                {
                    await App.talmenexManager.DirectClose(programmazione.Handle);
                    programmazione.Handle = String.Empty;
                }
            }

            // Only reached when no step returned or threw. Data lets the caller see which sections
            // were read.
            respBase.Status = 0;
            respBase.Data = Newtonsoft.Json.JsonConvert.SerializeObject(checks);
            return respBase;
        }
    }

    /// <summary>
    /// A pair of Int16 bounds, LBound and HBound, with an empty parameterless constructor.
    /// </summary>
    public class EventiRange
    {
        public Int16 LBound { get; set; }
        public Int16 HBound { get; set; }

        public EventiRange()
        {
        }
    }
}
