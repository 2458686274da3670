/*
 * Rebuilds the wired-terminal list of a programming container from the panel image held in _ram,
 * after LeggiTerminali has read the terminals. Both public entry points walk every terminal slot
 * and skip slots flagged in the wireless enable mask. Each remaining slot becomes one entry per
 * role: ReadZone for inputs, ReadOutput or ReadOutputNoEvents for outputs, and both for combined
 * terminals. ReadOutput also groups the output's event indexes into categories and clears a
 * matching flag when an available event of an activating category is missing from the activation
 * list. Failures come back in a RespBase whose Status stays -1 unless the scan completes, with
 * text taken from the shared err_mess field, which is cleared once used.
 */
using PrilaZa.Models.Programmazione;
using static PrilaZa.Program.general;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        /// <summary>
        /// Same terminal scan as ReadTCAsync, failing as it does when the read fails, but without
        /// the handle check and without event grouping, so no checklist is filled and Data is
        /// left empty.
        /// </summary>
        public async Task<RespBase> ReadTCAsyncNoEvents(ProgrammazioneContainer programmazione)
        {
            // Status starts at -1, so every early return and every caught exception reports
            // failure; it becomes 0 only after the loop finishes.
            RespBase res = new RespBase();
            res.Status = -1;
            try
            {
                // Unlike ReadTCAsync, this method stores the container in the _programmazione
                // field before reading. The loop below uses both the field and the parameter,
                // which refer to the same object.
                _programmazione = programmazione;

                // Publishes the ProgLeggiTerminali_Text resource on the
                // AggiornaMessaggioSenderMessage channel, with an empty argument, before the read
                // starts.
                MessagingCenter.Send(AppResources.ProgLeggiTerminali_Text, "AggiornaMessaggioSenderMessage", "");
                // LeggiTerminali fills _ram, and a false result ends the call. A pending err_mess
                // is preferred over the generic message ending in "#5", and is cleared so it is
                // not reported again by a later call.
                if (!await LeggiTerminali())
                {
                    if (string.IsNullOrEmpty(err_mess))
                        res.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #5";
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }
                // Cleared only after a successful read, so a failed read keeps the list from the
                // earlier read.
                _programmazione.ProgTerminaliCablati.LstTerminaliCablati.Clear();
                // The same index i selects the terminal, its Zone entry, its Descrizioni entries
                // and its bit in the wireless mask, and it is stored as PhysicalIndex on every
                // entry built from it.
                for (int i = 0; i < _ram.Terminali.Count(); i++)
                {
                    // Slots whose bit is set in exp_wireless.abilitati are skipped. For example,
                    // with bit 3 set, slot 3 produces no entry at all, whatever its tipo_term.
                    if (IsBitSet64(_ram.exp_wireless.abilitati, Convert.ToByte(i))) continue;
                    // Only the Zona, Uscita and Entrambi types produce entries; a slot with any
                    // other tipo_term adds nothing to the list.
                    if (_ram.Terminali[i].tipo_term == (uint)TerminaleInputOutputType.Zona)
                    {
                        var term = ReadZone(i, programmazione);
                        term.PhysicalIndex = i;
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(term);
                    }
                    else if (_ram.Terminali[i].tipo_term == (uint)TerminaleInputOutputType.Uscita)
                    {
                        // The output is read without event grouping, so no checklist is needed and
                        // the entry's event lists stay as constructed.
                        var term = ReadOutputNoEvents(i, programmazione);
                        term.PhysicalIndex = i;
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(term);
                    }
                    else if (_ram.Terminali[i].tipo_term == (uint)TerminaleInputOutputType.Entrambi)
                    {
                        // A combined terminal yields two list entries, the zone first and then the
                        // output. Both are flagged isInputOutput and share the same PhysicalIndex,
                        // so the list can hold more entries than there are slots.
                        var Tzona = ReadZone(i, programmazione);
                        var Tuscita = ReadOutputNoEvents(i, programmazione);
                        Tzona.isInputOutput = true;
                        Tzona.PhysicalIndex = i;
                        Tuscita.isInputOutput = true;
                        Tuscita.PhysicalIndex = i;
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(Tzona);
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(Tuscita);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception lands here, including one thrown inside the loop after the list
                // was cleared, and the list is then left partly rebuilt. A pending err_mess is
                // placed before the exception text and then cleared.
                Crashes.TrackError(ex);
                if (string.IsNullOrEmpty(err_mess))
                    res.ErrMsg = "Errore: " + ex.Message;
                else
                {
                    res.ErrMsg = err_mess + Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }
                res.Status = -1;
                return res;
            }
            res.Status = 0;
            return res;
        }
        /// <summary>
        /// Full terminal scan. It requires a non-empty Handle, records the read result in
        /// checkList.readOkTC and reads outputs with event grouping. On success it returns the
        /// checklist serialized to JSON in Data.
        /// </summary>
        public async Task<RespBase> ReadTCAsync(ProgrammazioneContainer programmazione, ChecksContainer checkList)
        {
            RespBase res = new RespBase();
            res.Status = -1;
            try
            {
                // Checked before the progress message and the read, so an empty handle fails
                // without calling LeggiTerminali or changing checkList.
                if (programmazione.Handle == null || programmazione.Handle == string.Empty)
                {
                    res.ErrMsg = "Null or empty handle";
                    return res;
                }

                MessagingCenter.Send(AppResources.ProgLeggiTerminali_Text, "AggiornaMessaggioSenderMessage", "");
                // readOkTC is written even when the read fails, so the caller's checkList holds
                // false as well as the failed Status.
                checkList.readOkTC = await LeggiTerminali();
                if (!checkList.readOkTC)
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                        res.ErrMsg = AppResources.ProgErrLetturaKO_Text + " #5";
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }
                    return res;
                }
                // As in ReadTCAsyncNoEvents, a failed read returns before this line and keeps the
                // earlier entries, while an exception inside the loop leaves the list partly
                // rebuilt.
                programmazione.ProgTerminaliCablati.LstTerminaliCablati.Clear();
                for (int i = 0; i < _ram.Terminali.Count(); i++)
                {
                    if (IsBitSet64(_ram.exp_wireless.abilitati, Convert.ToByte(i))) continue;
                    if (_ram.Terminali[i].tipo_term == (uint)TerminaleInputOutputType.Zona)
                    {
                        var term = ReadZone(i, programmazione);
                        term.PhysicalIndex = i;
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(term);
                    }
                    else if (_ram.Terminali[i].tipo_term == (uint)TerminaleInputOutputType.Uscita)
                    {
                        // ReadOutput also fills the event categories, OriginalEventIndexes and the
                        // matching flags of the entry.
                        var term = ReadOutput(i, programmazione, checkList);
                        term.PhysicalIndex = i;
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(term);
                    }
                    else if (_ram.Terminali[i].tipo_term == (uint)TerminaleInputOutputType.Entrambi)
                    {
                        var Tzona = ReadZone(i, programmazione);
                        var Tuscita = ReadOutput(i, programmazione, checkList);
                        Tzona.isInputOutput = true;
                        Tzona.PhysicalIndex = i;
                        Tuscita.isInputOutput = true;
                        Tuscita.PhysicalIndex = i;
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(Tzona);
                        programmazione.ProgTerminaliCablati.LstTerminaliCablati.Add(Tuscita);
                    }
                }
            }
            catch (Exception ex)
            {
                // Same message handling as in ReadTCAsyncNoEvents. checkList.readOkTC keeps the
                // value already written, which is true when the exception came after a successful
                // read.
                Crashes.TrackError(ex);
                if (string.IsNullOrEmpty(err_mess))
                    res.ErrMsg = "Errore: " + ex.Message;
                else
                {
                    res.ErrMsg = err_mess + Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }
                res.Status = -1;
                return res;
            }
            res.Status = 0;
            // Data is set only on this success path, and no failure path in this method assigns
            // it.
            res.Data = JsonConvert.SerializeObject(checkList);
            return res;
        }
        /// <summary>
        /// Builds an input entry from _ram.Zone[i] and the slot's balancing, plus one area entry
        /// for each area already present in programmazione.ProgAree.
        /// </summary>
        private ProgrammazioneTerminaliCablati.TerminaleCablato ReadZone(int i, ProgrammazioneContainer programmazione)
        {
            var termCablato = new ProgrammazioneTerminaliCablati.TerminaleCablato();
            termCablato.TipoTeminaleCablato = TerminaleCablatoTipoType.In;
            termCablato.Descrizione = _ram.Descrizioni.fisici[i].descrizione;
            termCablato.Descrizione = _ram.Descrizioni.logici[i].descrizione;
            //opzioni autoescludibile; campanello; interna; rapina
            bool AUTOESCLUDIBILE = IsBitSet(_ram.Zone[i].opzioni, Convert.ToByte(1));
            bool CAMPANELLO = IsBitSet(_ram.Zone[i].opzioni, Convert.ToByte(3));
            bool INTERNA = IsBitSet(_ram.Zone[i].opzioni, Convert.ToByte(0));
            // The bit position evaluates to 10 - 5 = 5, so RAPINA is bit 5 of opzioni1, while the
            // other three flags come from opzioni.
            bool RAPINA = IsBitSet(_ram.Zone[i].opzioni1, Convert.ToByte(Convert.ToByte(10) - 5));

            // Options are appended in a fixed order, Autoescludibile, Campanello, Interna and then
            // Rapina, whatever their bit positions.
            if (AUTOESCLUDIBILE)
            {
                termCablato.LstIN_OpzioniTerminaleCablato.Add(TerminaleCablatoOpzioni.Autoescludibile);
            }
            if (CAMPANELLO)
            {
                termCablato.LstIN_OpzioniTerminaleCablato.Add(TerminaleCablatoOpzioni.Campanello);
            }
            if (INTERNA)
            {
                termCablato.LstIN_OpzioniTerminaleCablato.Add(TerminaleCablatoOpzioni.Interna);
            }
            if (RAPINA)
            {
                termCablato.LstIN_OpzioniTerminaleCablato.Add(TerminaleCablatoOpzioni.Rapina);
            }
            //tipo zona
            termCablato.IN_TipoInserimentoTerminaleCablato = (TerminaleCablatoTipoInserimentoType)Convert.ToInt32(_ram.Zone[i].tipo_zona);
            //bilanciamento
            termCablato.IN_TipoBilanciamento = (TerminaleCablatoTipoBilanciamento)Convert.ToInt32(_ram.Terminali[i].bilanciamento);
            //aree associate alla zona
            for (int d = 0; d < programmazione.ProgAree.LstAree.Count; d++)
            {
                // The area list must already be filled in programmazione; with an empty ProgAree
                // the zone gets no area entries. Each area is a fresh Aree that copies only the
                // description and the entry and exit times and units, and area d is selected when
                // bit d of the zone's Aree mask is set. For example, mask 5 selects areas 0 and 2.
                ProgrammazioneAree.Aree area = programmazione.ProgAree.LstAree[d];
                ProgrammazioneAree.Aree areaLoop = new ProgrammazioneAree.Aree();

                areaLoop.Descrizione = area.Descrizione;
                areaLoop.TempoIngresso = area.TempoIngresso;
                areaLoop.TempoUscita = area.TempoUscita;
                areaLoop.UnitaMisuraIngresso = area.UnitaMisuraIngresso;
                areaLoop.UnitaMisuraUscita = area.UnitaMisuraUscita;

                areaLoop.IsSelezionata = IsBitSet(Convert.ToByte(_ram.Zone[i].Aree), Convert.ToByte(d));
                termCablato.LstIN_AreeAssociate.Add(areaLoop);

            }
            return termCablato;

        }

        /// <summary>
        /// Builds an output entry. It groups the output's event indexes into categories and records
        /// which categories activate the output and whether each of those covers all its available
        /// events, then reads stability as ReadOutputNoEvents does.
        /// </summary>
        private ProgrammazioneTerminaliCablati.TerminaleCablato ReadOutput(int i, ProgrammazioneContainer programmazione, ChecksContainer checkList)
        {
            var termCablato = new ProgrammazioneTerminaliCablati.TerminaleCablato();
            termCablato.TipoTeminaleCablato = TerminaleCablatoTipoType.Out;
            termCablato.Descrizione = _ram.Descrizioni.logici[i].descrizione;

            //leggi gli eventi di attivazione e il tipo di stabilità

            var tempEvents = GetEventIndexesForOutput(i);
            // Item1 is treated as the events available to the output and Item2 as the events that
            // activate it.
            List<int> eventiDisponibili = tempEvents.Item1;
            List<int> eventiAttivazione = tempEvents.Item2;

            // One flag per category and list keeps each category from being added more than once,
            // however many indexes fall into it.
            bool foundAllarmi = false;
            bool foundSabotaggi = false;
            bool foundInserimenti = false;
            bool foundDisinserimenti = false;
            bool foundGuasti = false;
            bool foundEsclusioni = false;

            bool foundAllarmiAttivazione = false;
            bool foundSabotaggiAttivazione = false;
            bool foundInserimentiAttivazione = false;
            bool foundDisinserimentiAttivazione = false;
            bool foundGuastiAttivazione = false;
            bool foundEsclusioniAttivazione = false;

            // Indexes outside every listed range, such as 0, 721 to 780 or 1291 to 1860, are
            // ignored. The ranges do not overlap, so the order of the tests does not change the
            // result.
            foreach (int ev in eventiDisponibili)
            {
                if (ev > 0 && ev <= 480) //eventi allarmi
                {
                    if (!foundAllarmi)
                    {
                        termCablato.OUT_LstEventiDisponibiliTerminaleCablato.Add(TerminaleCablatoTipoEventi.Allarmi);
                        foundAllarmi = true;
                    }
                }
                else if ((ev > 480 && ev <= 720) || (ev > 780 && ev <= 810) || ev == 2763 || (ev > 2769 && ev <= 2772)) //eventi sabotaggi
                {
                    if (!foundSabotaggi)
                    {
                        termCablato.OUT_LstEventiDisponibiliTerminaleCablato.Add(TerminaleCablatoTipoEventi.Sabotaggi);
                        foundSabotaggi = true;
                    }
                }
                else if ((ev > 1860 && ev <= 1890) || (ev > 1890 && ev <= 1920)) //eventi inserimenti
                {
                    if (!foundInserimenti)
                    {
                        termCablato.OUT_LstEventiDisponibiliTerminaleCablato.Add(TerminaleCablatoTipoEventi.Inserimenti);
                        foundInserimenti = true;
                    }
                }
                else if ((ev > 1920 && ev <= 1950)) //eventi disinserimenti
                {
                    if (!foundDisinserimenti)
                    {
                        termCablato.OUT_LstEventiDisponibiliTerminaleCablato.Add(TerminaleCablatoTipoEventi.Disinserimenti);
                        foundDisinserimenti = true;
                    }
                }
                else if ((ev > 2763 && ev <= 2769) || (ev > 2772 && ev <= 2785) || (ev > 2788 && ev <= 2791) || ev == 2798 || (ev > 2825 && ev <= 2827)) //eventi guasti
                {
                    if (!foundGuasti)
                    {
                        termCablato.OUT_LstEventiDisponibiliTerminaleCablato.Add(TerminaleCablatoTipoEventi.Guasti);
                        foundGuasti = true;
                    }
                }
                else if ((ev > 810 && ev <= 1290))
                {
                    if (!foundEsclusioni)
                    {
                        termCablato.OUT_LstEventiDisponibiliTerminaleCablato.Add(TerminaleCablatoTipoEventi.Esclusioni);
                        foundEsclusioni = true;
                    }
                }
            }

            // Uses the same ranges as above. For each category only the first activation index met
            // is also stored in OriginalEventIndexes, so that list lines up entry by entry with
            // OUT_LstEventiAttivazioneTerminaleCablato. For example, activation indexes 5, 12 and
            // 500 give Allarmi and Sabotaggi, with OriginalEventIndexes 5 and 500.
            foreach (int id in eventiAttivazione)
            {
                if (id > 0 && id <= 480) //eventi allarmi
                {
                    if (!foundAllarmiAttivazione)
                    {
                        termCablato.OUT_LstEventiAttivazioneTerminaleCablato.Add(TerminaleCablatoTipoEventi.Allarmi);
                        termCablato.OriginalEventIndexes.Add(id);
                        foundAllarmiAttivazione = true;
                    }
                }
                else if ((id > 480 && id <= 720) || (id > 780 && id <= 810) || id == 2763 || (id > 2769 && id <= 2772)) //eventi sabotaggi
                {
                    if (!foundSabotaggiAttivazione)
                    {
                        termCablato.OUT_LstEventiAttivazioneTerminaleCablato.Add(TerminaleCablatoTipoEventi.Sabotaggi);
                        termCablato.OriginalEventIndexes.Add(id);
                        foundSabotaggiAttivazione = true;
                    }
                }
                else if ((id > 1860 && id <= 1890) || (id > 1890 && id <= 1920)) //eventi inserimenti
                {
                    if (!foundInserimentiAttivazione)
                    {
                        termCablato.OUT_LstEventiAttivazioneTerminaleCablato.Add(TerminaleCablatoTipoEventi.Inserimenti);
                        termCablato.OriginalEventIndexes.Add(id);
                        foundInserimentiAttivazione = true;
                    }
                }
                else if ((id > 1920 && id <= 1950)) //eventi disinserimenti
                {
                    if (!foundDisinserimentiAttivazione)
                    {
                        termCablato.OUT_LstEventiAttivazioneTerminaleCablato.Add(TerminaleCablatoTipoEventi.Disinserimenti);
                        termCablato.OriginalEventIndexes.Add(id);
                        foundDisinserimentiAttivazione = true;
                    }
                }
                else if ((id > 2763 && id <= 2769) || (id > 2772 && id <= 2785) || (id > 2788 && id <= 2791) || id == 2798 || (id > 2825 && id <= 2827)) //eventi guasti
                {
                    if (!foundGuastiAttivazione)
                    {
                        termCablato.OUT_LstEventiAttivazioneTerminaleCablato.Add(TerminaleCablatoTipoEventi.Guasti);
                        termCablato.OriginalEventIndexes.Add(id);
                        foundGuastiAttivazione = true;
                    }
                }
                else if ((id > 810 && id <= 1290))
                {
                    if (!foundEsclusioniAttivazione)
                    {
                        termCablato.OUT_LstEventiAttivazioneTerminaleCablato.Add(TerminaleCablatoTipoEventi.Esclusioni);
                        termCablato.OriginalEventIndexes.Add(id);
                        foundEsclusioniAttivazione = true;
                    }
                }
            }


            //check matching events

            if (foundAllarmiAttivazione)
            {
                // These checks only ever set a flag to false, and only for categories that
                // activate the output. Any index in the category's ranges that is available but
                // absent from the activation list clears the flag. For example, available 1, 2 and
                // 3 with activation 1 and 2 clears alarmEventsMatching at index 3.
                for (int e = 1; e <= 480; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.alarmEventsMatching = false;
                        break;
                    }
                }
            }

            if (foundSabotaggiAttivazione)
            {
                // The sabotaggi check covers all four sabotaggi ranges used in grouping. break
                // leaves only the current loop, and a later loop setting the same flag to false
                // again changes nothing.
                for (int e = 481; e <= 720; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.tamperEventsMatching = false;
                        break;
                    }
                }
                for (int e = 781; e <= 810; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.tamperEventsMatching = false;
                        break;
                    }
                }
                if (eventiDisponibili.Contains(2763) && !eventiAttivazione.Contains(2763))
                {
                    termCablato.tamperEventsMatching = false;
                }
                for (int e = 2770; e <= 2772; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.tamperEventsMatching = false;
                        break;
                    }
                }
            }

            if (foundGuastiAttivazione)
            {
                // Same pattern over the five guasti ranges used in grouping, with the single
                // indexes 2763 and 2798 checked without a loop.
                for (int e = 2764; e <= 2769; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.faultEventsMatching = false;
                        break;
                    }
                }
                for (int e = 2773; e <= 2785; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.faultEventsMatching = false;
                        break;
                    }
                }
                for (int e = 2789; e <= 2791; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.faultEventsMatching = false;
                        break;
                    }
                }
                if (eventiDisponibili.Contains(2798) && !eventiAttivazione.Contains(2798))
                {
                    termCablato.faultEventsMatching = false;
                }
                for (int e = 2826; e <= 2827; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.faultEventsMatching = false;
                        break;
                    }
                }
            }

            if (foundInserimentiAttivazione)
            {
                // Both halves of the joined 1861 to 1920 inserimenti span are checked, matching
                // the grouping above.
                for (int e = 1861; e <= 1890; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.armingEventsMatching = false;
                        break;
                    }
                }
                for (int e = 1891; e <= 1920; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.armingEventsMatching = false;
                        break;
                    }
                }
            }

            if (foundDisinserimentiAttivazione)
            {
                for (int e = 1921; e <= 1950; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.disarmingEventsMatching = false;
                        break;
                    }
                }
            }

            if (foundEsclusioniAttivazione)
            {
                // The Esclusioni check scans 811 to 1290, the same span that puts an index into
                // that category above.
                for (int e = 811; e <= 1290; e++)
                {
                    if (eventiDisponibili.Contains(e) && !eventiAttivazione.Contains(e))
                    {
                        termCablato.bypassingEventsMatching = false;
                        break;
                    }
                }
            }

            //leggi stabilità
            if (IsBitSet(_ram.Terminali[i].opt_out.opzioni, 1))
            {
                // Bit 1 of opt_out.opzioni set means monostable, with time and unit read from
                // tempo_mono. When the bit is clear the output is bistable, and
                // OUT_TempoMonostabile and OUT_UnitaMisura are not assigned.
                termCablato.OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Monostabile;
                // For example, tempo_mono 0x85 gives 0x85 & 0x7F = 5, and bit 7 is set, so the
                // time is 5 minutes; 0x05 gives 5 seconds.
                termCablato.OUT_TempoMonostabile = Convert.ToInt32(_ram.Terminali[i].tempo_mono) & 0x7F;
                // Bit 7 of tempo_mono picks minutes instead of seconds. OUT_TempoMonostabile is
                // taken from the low seven bits of the same byte.
                if (IsBitSet(_ram.Terminali[i].tempo_mono, 7))
                    termCablato.OUT_UnitaMisura = UnitaMisuraType.Minuti;
                else
                    termCablato.OUT_UnitaMisura = UnitaMisuraType.Secondi;
            }
            else
            {
                termCablato.OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Bistabile;
            }

            return termCablato;
        }
        /// <summary>
        /// Builds the same output entry as ReadOutput without event lists, matching flags or
        /// OriginalEventIndexes. Only the type, description and stability are filled.
        /// </summary>
        private ProgrammazioneTerminaliCablati.TerminaleCablato ReadOutputNoEvents(int i, ProgrammazioneContainer programmazione)
        {
            var termCablato = new ProgrammazioneTerminaliCablati.TerminaleCablato();
            termCablato.TipoTeminaleCablato = TerminaleCablatoTipoType.Out;
            termCablato.Descrizione = _ram.Descrizioni.logici[i].descrizione;

            //leggi stabilità
            if (IsBitSet(_ram.Terminali[i].opt_out.opzioni, 1))
            {
                termCablato.OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Monostabile;
                // Same decoding as in ReadOutput. The low seven bits hold the time, so the largest
                // value is 127 in either unit.
                termCablato.OUT_TempoMonostabile = Convert.ToInt32(_ram.Terminali[i].tempo_mono) & 0x7F;
                if (IsBitSet(_ram.Terminali[i].tempo_mono, 7))
                    termCablato.OUT_UnitaMisura = UnitaMisuraType.Minuti;
                else
                    termCablato.OUT_UnitaMisura = UnitaMisuraType.Secondi;
            }
            else
            {
                termCablato.OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Bistabile;
            }
            return termCablato;
        }
    }

}
