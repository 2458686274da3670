/*
 * Registers one radio device in the in-memory panel image `_ram` and returns the slot it took. For
 * the zone detector models, the code asks DeterminaPrimoTerminaleLibero for the first free
 * terminal on the given receiver. It then asks TrovaDeviceCorrispondente what that slot maps to,
 * and only when that reports type 2 does it enable and mark the transmitter, register the terminal
 * and write the zone fields from the Sensore. Some models also fill a companion zone at slot +
 * MAX_NUM_TERMINALI_LOGICI. Keyboards and sirens instead take the first clear bit in their own
 * presence masks. All writes go into shared `_ram` state, so each call sees what earlier calls
 * have already occupied.
 */
using MvvmHelpers;
using System;
using System.Threading.Tasks;
using static PrilaZa.Program.general;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        

        #region START METODI AGGIUNGI DISPOSITIVO IN CONF

        /// <summary>
        /// Aggiunge i dispositivi configurati di volta in volta
        /// </summary>
        public async Task<short> AggiungiDispositivoInConf(byte IDRicevitore, byte TipoDisp, bool isDirezionale, byte TipoContatto, byte InOut, string Descrizione, string sAree, ProgrammazioneSensori.Sensore sensore)
        {
            // TrovaDeviceCorrispondente fills these three values through ref. Only iTipoDisp (the
            // gate for writing the zone) and iTipoTrasmettitore (the bit position for the three
            // 64-bit masks) are read afterwards. Convert.ToByte on iTipoTrasmettitore throws
            // OverflowException if it is negative or above 255.
            short iTipoDisp = 0;
            short iTipoTrasmettitore = 0;
            short iModulo = 0;

            // numDisp is both the working slot index and the method's result. It starts at 0, so a
            // TipoDisp that matches no case returns 0 with nothing written. Every handled branch
            // overwrites it, and -1 means no free slot was found.
            short numDisp = 0;
            // This is the index of the second zone paired with the slot, numDisp +
            // MAX_NUM_TERMINALI_LOGICI. It stays 0 in the keyboard and siren branches, which never
            // read it.
            short CodInternoPrimoTerminaleLibero = 0;

            // checkbox opzioni
            bool is_autoesclusione = false;
            bool is_campanello = false;
            bool is_interna = false;
            bool is_rapina = false;

            // checkbox opzioni avanzate
            bool is_prova_avanzato = sensore.IsProva;
            // The advanced flags are copied straight from the Sensore. They reach `_ram` only in
            // the branches that write the full option set (MC780V2, MC200, MC701, MC710, MC301,
            // MC301V2). MC780 and MC300 write just the four basic options.
            bool is_autoesclusione_norein_avanzato = sensore.IsAutoEscNoReinc;
            bool is_nonescludibile_avanzato = sensore.IsNonEscludibile;
            bool is_ultima_di_uscita_avanzato = sensore.IsUltimaDiUscita;
            bool is_no_ins_se_non_pronta_avanzato = sensore.IsNoInsSeNonPronta;
            bool is_reinc_al_disinsert_avanzato = sensore.IsReincAlDisins;
            bool is_zona_guasto_avanzato = sensore.IsZonaGuasto;

            // The four basic option flags start false and become true only for matching entries in
            // OpzioniSensori. A repeated entry sets the same flag again, and any other enum value
            // falls through the switch without effect, so an empty list leaves all four false.
            foreach (TerminaleCablatoOpzioni opzione in sensore.OpzioniSensori)
            {
                switch(opzione)
                {
                    case TerminaleCablatoOpzioni.Autoescludibile: is_autoesclusione = true; break;
                    case TerminaleCablatoOpzioni.Campanello: is_campanello = true; break;
                    case TerminaleCablatoOpzioni.Interna: is_interna = true; break;
                    case TerminaleCablatoOpzioni.Rapina: is_rapina = true; break;
                }
            }

            // Each case handles one device model. The zone cases repeat one skeleton: find slot,
            // map it, enable the transmitter, set the enrollment nibble, mark present, register,
            // then write options and timings. They differ only in which fields come from the
            // Sensore and whether a companion zone is filled.
            switch (TipoDisp)
            {
                // MC780 uses the keypad enrollment type and fixed timing values, and it reads none
                // of the Sensore's timing fields.
                case (byte)TipoApparecchi.MC780:
                    // Convert.ToInt16 throws OverflowException if the free-terminal result lies
                    // outside the short range. A value of -1 is the signal that the receiver has
                    // no free terminal.
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    // With no free terminal, nothing in `_ram` is touched and -1 is returned to
                    // the caller.
                    if (numDisp != -1)
                    {
                        // The companion zone sits a fixed distance above the primary one. For
                        // example, slot 5 pairs with zone 5 + MAX_NUM_TERMINALI_LOGICI, and the
                        // companion description index below is computed the same way.
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        // The panel type and slot go in, and the three ref locals come out. Only
                        // the values written by this call decide whether the branch goes on.
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);

                        // Only a slot that maps to iTipoDisp 2 is configured. For any other value
                        // the slot index is still returned, but `_ram` is left exactly as it was.
                        if (iTipoDisp == 2)
                        {
                            // This bit position is the same one used for expander.presenti and
                            // DevPresenti.Expander below, so the enabled, present and installed
                            // masks stay in step for this transmitter.
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // Nibble 0 of type_amp carries the enrollment type chosen per model.
                            // Nibble 1 is not written in this branch, so it keeps its previous
                            // content.
                            ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_KEYPAD_SW));
                           
                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 0);

                            // Opzioni
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, true);
                            // MC780 fixes the sensitivity here instead of reading
                            // sensore.Sensitivity.
                            _ram.prg_generic_term[numDisp].sensitivity = 0x6; // temporizzazione standard
                            // The companion zone gets fixed values: impulsi 6, durata 3 and
                            // sensibilita 3. Its option bits, areas and description are not
                            // written for MC780.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].impulsi = 6;
                            _ram.Zone[CodInternoPrimoTerminaleLibero].durata = 3;
                            _ram.Zone[CodInternoPrimoTerminaleLibero].sensibilita = 3;

                            // The Sensore's zone type is cast to byte and stored only on the
                            // primary zone.
                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;  // da tabella

                            // Single-zone models use bilanciamento 1. MC200, MC301 and MC301V2,
                            // which also fill a companion zone, use 4.
                            _ram.Terminali[numDisp].bilanciamento = 1;
                            // An empty or whitespace-only description keeps whatever text the slot
                            // already had. Trim on a null string would throw
                            // NullReferenceException, so callers must pass a non-null value.
                            if (Descrizione.Trim() != "")
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                            // Convert.ToUInt32 parses the area string as a decimal number, so "5"
                            // stores 5. Non-numeric text throws FormatException, and a negative or
                            // over-range number throws OverflowException. A blank string keeps the
                            // previous areas.
                            if (sAree.Trim() != "")
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                            // The bit positions come from the CheckBoxOpzioni values. These writes
                            // run after the bit 7 write above, so if a position coincided with bit
                            // 7, the later write would decide it.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);

                            // opzioni1 positions are the CheckBoxOpzioni1Ext value minus 5; for
                            // instance, a value of 8 maps to bit 3. A member below 5 would make
                            // Convert.ToByte throw OverflowException on the negative result.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                        }
                    }
                    break;
                // MC780V2 uses the extended-switch enrollment type and takes sensitivity, pulses,
                // cycles and both time fields from the Sensore.
                case (byte)TipoApparecchi.MC780V2:
                    // The slot search, companion index and mapping are the same as for MC780. Only
                    // the writes inside the iTipoDisp == 2 block differ.
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);

                        // As in every zone branch, a slot that does not map to type 2 is returned
                        // untouched.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // This sets nibble 0 to the extended-switch enrollment type.
                            ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_EXT_SW));

                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 0);

                            // Opzioni

                            _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                            // Sabotaggio goes into the companion zone's durata, which is the only
                            // companion field MC780V2 writes. The (int) cast does not change the
                            // index.
                            _ram.Zone[(int)CodInternoPrimoTerminaleLibero].durata = Convert.ToByte(sensore.Sabotaggio);
                            // In opzioni, bit 7 follows UsaLEDSensore and bit 5 follows
                            // DisabilitaAdAreaInserita. In opzioni1, bit 7 follows BypassTamper.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                            // Impulsi is stored as a byte, so a value outside 0 to 255 throws
                            // OverflowException.
                            _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);
                            // Both paths store the same byte for 15, and other values pass through
                            // Convert.ToByte with the same 0 to 255 range rule.
                            if (sensore.Cicli == 15)
                                _ram.Zone[numDisp].cicli = 15;
                            else
                                _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);

                            // The raw Tempo value is written first, and then bit 7 is forced to
                            // mark a unit other than seconds. For example, Tempo 20 not in seconds
                            // becomes 20 | 128 = 148. A Tempo of 128 or more would have its own
                            // bit 7 replaced by the unit flag.
                            _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                            _ram.Zone[numDisp].sensibilita = SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                            // Duration follows the same layout: the low bits hold the value and
                            // bit 7 is set when the unit is not milliseconds. Duration 5 in
                            // milliseconds stays 5, while the same value in another unit becomes
                            // 133.
                            _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                            _ram.Zone[numDisp].durata = SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore; // da tabella

                            // bilanciamento 1 marks this as a single-zone detector.
                            _ram.Terminali[numDisp].bilanciamento = 1;
                            if (Descrizione.Trim() != "")
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                            if (sAree.Trim() != "")
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);

                            // The full option set goes in: five opzioni bits from the basic and
                            // advanced flags, then six opzioni1 bits. Each SetBit only replaces
                            // its own bit, so bits not listed keep their previous state.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), is_nonescludibile_avanzato);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), is_prova_avanzato);

                            // As with the other opzioni1 writes, each enum value is shifted down
                            // by 5 to get the bit index within the byte.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), is_autoesclusione_norein_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), is_no_ins_se_non_pronta_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), is_ultima_di_uscita_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), is_reinc_al_disinsert_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), is_zona_guasto_avanzato);
                        }
                    }
                    break;

                // MC200 is a double-zone detector. It registers with InserisciTerminale argument 3
                // and bilanciamento 4, and it gives the companion zone its own cycles, time unit,
                // description, areas and option set.
                case (byte)TipoApparecchi.MC200:
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);
                        // Only a slot mapped to type 2 gets the double-zone setup below.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // This sets nibble 0 to the curtain enrollment type.
                            ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_CURTAIN_SW));

                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 3);

                            // Opzioni
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, true);

                            // MC200SensoreTipo picks three fields: nibble 1 of type_amp,
                            // sensitivity and the companion durata. Inclinazione stores
                            // Inclination and zero sensitivity. Vibrazione stores the Sensore's
                            // sensitivity and a zero nibble. Disabilitato zeroes both and sets
                            // durata to 1. Any other value leaves all three as they were.
                            if (sensore.MC200SensoreTipo == MC200Type.Inclinazione)
                            {
                                ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(sensore.Inclination));
                                // The companion durata is written raw here, and its bit 7 is
                                // rewritten later from TimeUnit. DurationSensitivity therefore
                                // only survives intact below 128.
                                _ram.Zone[CodInternoPrimoTerminaleLibero].durata = Convert.ToByte(sensore.DurationSensitivity);
                                _ram.prg_generic_term[numDisp].sensitivity = 0x0;
                            }
                            else if (sensore.MC200SensoreTipo == MC200Type.Vibrazione)
                            {
                                // For vibration, the sensitivity comes from the Sensore while the
                                // inclination nibble is cleared to 0.
                                _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                                _ram.Zone[CodInternoPrimoTerminaleLibero].durata = Convert.ToByte(sensore.DurationSensitivity);
                                ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, 0);
                            }
                            else if (sensore.MC200SensoreTipo == MC200Type.Disabilitato)
                            {
                                ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, 0);
                                _ram.prg_generic_term[numDisp].sensitivity = 0x0;
                                // A disabled sensor still gets its companion durata bit 7 set or
                                // cleared by the TimeUnit step further down.
                                _ram.Zone[CodInternoPrimoTerminaleLibero].durata = 1;
                            } 

                            // Opzioni
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                            // Together with the LED write just above, this replaces the
                            // unconditional true written to opzioni bit 7 earlier in this branch.
                            // The final bit 7 of opzioni therefore follows UsaLEDSensore, and bit
                            // 7 of opzioni1 follows BypassTamper.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);

                            // The primary zone's pulses come from the Sensore, while the
                            // companion's pulses are fixed to 1 below.
                            _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);
                            if (sensore.Cicli == 15)
                                _ram.Zone[numDisp].cicli = 15;
                            else
                                _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                            // The companion zone's cycles come from CicliDouble, with the same 15
                            // case and byte range rule as the primary.
                            if (sensore.CicliDouble == 15)
                                _ram.Zone[CodInternoPrimoTerminaleLibero].cicli = 15;
                            else
                                _ram.Zone[CodInternoPrimoTerminaleLibero].cicli = Convert.ToByte(sensore.CicliDouble);

                            // Tempo in the low bits, plus bit 7 when the unit is not seconds; the
                            // Sensore's timing sits on the primary zone.
                            _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                            _ram.Zone[numDisp].sensibilita = SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                            // Duration in the low bits, plus bit 7 when the unit is not
                            // milliseconds.
                            _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                            _ram.Zone[numDisp].durata = SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                            // This runs after the DurationSensitivity write, so it decides bit 7
                            // of the companion durata. HundredMs clears the bit and any other unit
                            // sets it; for example, DurationSensitivity 12 with another unit ends
                            // as 140.
                            if (sensore.TimeUnit == DurationTimeUnit.HundredMs)
                                _ram.Zone[CodInternoPrimoTerminaleLibero].durata = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].durata, 7, false);
                            else
                                _ram.Zone[CodInternoPrimoTerminaleLibero].durata = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].durata, 7, true);
                            // The companion zone's pulse count and sensibilita are fixed rather
                            // than read from the Sensore.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].impulsi = 1;
                            _ram.Zone[CodInternoPrimoTerminaleLibero].sensibilita = 0;




                            // Only the primary zone receives a zone type, so the companion's
                            // tipo_zona keeps its previous value.
                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore; ;   // da tabella

                            // bilanciamento 4 is used by the three double-zone models.
                            _ram.Terminali[numDisp].bilanciamento = 4;
                            // The companion zone's description is the primary text plus "_D", so
                            // "Ingresso" becomes "Ingresso_D". Its index numDisp +
                            // MAX_NUM_TERMINALI_LOGICI equals CodInternoPrimoTerminaleLibero.
                            if (Descrizione.Trim() != "")
                            {
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                                _ram.Descrizioni.logici[numDisp + MAX_NUM_TERMINALI_LOGICI].descrizione = Descrizione + "_D";
                            }
                            // Both zones get the same areas, parsed twice from the same string. A
                            // parse failure throws before either zone is written, because the
                            // primary assignment comes first.
                            if (sAree.Trim() != "")
                            {
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                                _ram.Zone[(int)CodInternoPrimoTerminaleLibero].Aree = Convert.ToUInt32(sAree);
                            }
                            // The primary zone's options come from the flags gathered at the top
                            // of the method.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), is_nonescludibile_avanzato);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), is_prova_avanzato);

                            // The advanced opzioni1 flags are mapped to bits with the same minus-5
                            // offset.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), is_autoesclusione_norein_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), is_no_ins_se_non_pronta_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), is_ultima_di_uscita_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), is_reinc_al_disinsert_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), is_zona_guasto_avanzato);

                            // DOPPIA ZONA
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), sensore.IsInternaDouble);
                            // The companion zone takes its option bits from the Sensore's *Double
                            // properties rather than from the primary flags, so the two zones can
                            // differ. The bit positions are the same ones used for the primary.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), sensore.IsAutoescludibileDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), sensore.IsNonEscludibileDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), sensore.IsCampanelloDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), sensore.IsProvaDouble);

                            // The companion's opzioni1 bits use the same minus-5 mapping as the
                            // primary, fed from the *Double flags.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), sensore.IsAutoEscNoReincDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), sensore.IsNoInsSeNonProntaDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), sensore.IsUltimaDiUscitaDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), sensore.IsReincAlDisinsDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), sensore.IsRapinaDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), sensore.IsZonaGuastoDouble);
                        }
                    }
                    break;


                // MC701 is a single-zone reed contact. Beyond the common fields, it also writes
                // the BroadcastRF bit.
                case (byte)TipoApparecchi.MC701:
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);
                        // As elsewhere, the zone is configured only when the slot maps to type 2.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // This sets nibble 0 to the reed enrollment type.
                            ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_REED_SW));

                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 0);

                            // Opzioni
                            _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);


                            // In opzioni, bit 7 follows UsaLEDSensore, bit 6 follows BroadcastRF
                            // and bit 5 follows DisabilitaAdAreaInserita. In opzioni1, bit 7
                            // follows BypassTamper. No unconditional bit 7 write precedes these in
                            // this branch.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 6, sensore.BroadcastRF);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                            // Pulses and cycles follow the same byte range rules as the other
                            // models.
                            _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);
                            if (sensore.Cicli == 15)
                                _ram.Zone[numDisp].cicli = 15;
                            else
                                _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);

                            // Tempo and Duration carry their unit in bit 7, exactly as in MC780V2.
                            _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                            _ram.Zone[numDisp].sensibilita = SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                            _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                            _ram.Zone[numDisp].durata = SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;  // da tabella

                            // bilanciamento 1 marks a single zone, with no companion writes in
                            // this branch.
                            _ram.Terminali[numDisp].bilanciamento = 1;
                            if (Descrizione.Trim() != "")
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                            if (sAree.Trim() != "")
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                            // This is the full five-bit opzioni set, followed by the six opzioni1
                            // bits.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), is_nonescludibile_avanzato);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), is_prova_avanzato);

                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), is_autoesclusione_norein_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), is_no_ins_se_non_pronta_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), is_ultima_di_uscita_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), is_reinc_al_disinsert_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), is_zona_guasto_avanzato);
                        }
                    }
                    break;

                // MC710 uses the small reed enrollment type and is otherwise set up like MC701,
                // but without the BroadcastRF and area-armed bits.
                case (byte)TipoApparecchi.MC710:
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);
                        // Only a slot mapped to type 2 is written.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // This sets nibble 0 to the small reed enrollment type.
                            ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_SMALL_REED_SW));

                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 0);

                            // Opzioni
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, true);

                            // The sensitivity comes from the Sensore. The LED write on the next
                            // line replaces the true just written to opzioni bit 7, so that bit
                            // ends up following UsaLEDSensore.
                            _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);

                            // Pulses, cycles and the two unit-flagged times follow the same rules
                            // as the other single-zone models.
                            _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);
                            if (sensore.Cicli == 15)
                                _ram.Zone[numDisp].cicli = 15;
                            else
                                _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);

                            _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                            _ram.Zone[numDisp].sensibilita = SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                            _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                            _ram.Zone[numDisp].durata = SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;  // da tabella

                            // bilanciamento 1 marks a single zone.
                            _ram.Terminali[numDisp].bilanciamento = 1;
                            if (Descrizione.Trim() != "")
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                            if (sAree.Trim() != "")
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);

                            // This is the full option set, written after the LED bit.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), is_nonescludibile_avanzato);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), is_prova_avanzato);

                            // The opzioni1 flags use the same minus-5 bit offset.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), is_autoesclusione_norein_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), is_no_ins_se_non_pronta_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), is_ultima_di_uscita_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), is_reinc_al_disinsert_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), is_zona_guasto_avanzato);
                        }
                    }
                    break;

                // MC300 is an input/output transmitter. TipoContatto chooses the enrollment type,
                // InOut chooses how the terminal is registered, and DetectorType sets two bits in
                // the terminal's livelli_1.
                case (byte)TipoApparecchi.MC300:
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);
                        // Only a slot mapped to type 2 is written.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // TipoContatto 0, 1 and 2 pick I/O 1, I/O 2 and the smoke type. Any
                            // other value leaves nibble 0 with whatever it held before.
                            switch (TipoContatto)
                            {
                                case 0: ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_IO_1_SW)); break;   // I/O 1
                                case 1: ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_IO_2_SW)); break;   // I/O 2
                                case 2: ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_SMOKE_SW)); break;  // Rilevatore fumo
                            }
                            // Nibble 1 is written only for I/O 1 with CodiceInterno 3. It holds
                            // the long-side or short-side magnet choice, and any other combination
                            // or MC300SensoreTipo value leaves nibble 1 untouched.
                            if (TipoContatto == 0 && sensore.CodiceInterno == 3)
                            {
                                if (sensore.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoLungo)
                                    ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(SENSOR_300_TYPE.SENSOR_300_TYPE_LONG));
                                else if (sensore.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoCorto)
                                    ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(SENSOR_300_TYPE.SENSOR_300_TYPE_SHORT));
                            }



                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            switch (InOut)
                            {
                                // InOut 0 and 1 register the terminal with argument 0, and 2
                                // registers it with argument 1. Any other value skips
                                // InserisciTerminale entirely, while the zone fields below are
                                // still written.
                                case 0:
                                case 1: InserisciTerminale(numDisp, 0); break;  //NO Inseritore
                                case 2: InserisciTerminale(numDisp, 1); break;  //Inseritore
                            }
                            // Opzioni
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, true);

                            // Sensitivity is fixed to 10 for this model rather than taken from the
                            // Sensore.
                            _ram.prg_generic_term[numDisp].sensitivity = 10;

                            // The companion zone gets fixed timing only. MC300 writes no companion
                            // description, areas or options.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].impulsi = 1;
                            _ram.Zone[CodInternoPrimoTerminaleLibero].durata = 1;
                            _ram.Zone[CodInternoPrimoTerminaleLibero].sensibilita = 0;

                            // Generic clears bits 6 and 7 of livelli_1, Shock sets bit 6 only and
                            // Rollerblind sets bit 7 only. In the last two cases the other bit
                            // keeps its old value, and any other DetectorType touches neither bit.
                            if (sensore.DetectorType == SensorDetectorType.Generic)
                            {
                                _ram.Terminali[numDisp].livelli_1 = SetBit(_ram.Terminali[numDisp].livelli_1, 6, false);
                                _ram.Terminali[numDisp].livelli_1 = SetBit(_ram.Terminali[numDisp].livelli_1, 7, false);
                            }
                            else if (sensore.DetectorType == SensorDetectorType.Shock)
                            {
                                _ram.Terminali[numDisp].livelli_1 = SetBit(_ram.Terminali[numDisp].livelli_1, 6, true);
                            }
                            else if (sensore.DetectorType == SensorDetectorType.Rollerblind)
                            {
                                _ram.Terminali[numDisp].livelli_1 = SetBit(_ram.Terminali[numDisp].livelli_1, 7, true);
                            }

                            // The zone type is stored on the primary zone only.
                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;  // da tabella

                            // bilanciamento 1 marks a single zone.
                            _ram.Terminali[numDisp].bilanciamento = 1;
                            if (Descrizione.Trim() != "")
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                            if (sAree.Trim() != "")
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                            // Like MC780, MC300 writes only the four basic options, and the
                            // advanced flags taken from the Sensore are not applied.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);

                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                        }
                    }
                    break;

                // MC301 is a double-zone detector whose enrollment type depends on isDirezionale.
                // Its companion zone always gets cycles, description, areas and options, but its
                // timing only in the non-directional case.
                case (byte)TipoApparecchi.MC301:
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);
                        // Only a slot mapped to type 2 is written.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            // A directional device takes the DT enrollment type, and a
                            // non-directional one takes the directional-curtain type.
                            if (isDirezionale)
                                ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_DT_SW));
                            else
                                ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_CURTAIN_DIR_1_SW));

                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 3);

                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;  // da tabella

                            // bilanciamento 4 matches the other double-zone models.
                            _ram.Terminali[numDisp].bilanciamento = 4;

                            // In opzioni1, bit 7 follows BypassTamper. In opzioni, bit 7 follows
                            // the LED, bit 6 BroadcastRF and bit 5 DisabilitaAdAreaInserita.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 6, sensore.BroadcastRF);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                            // The primary zone's pulses and cycles come from the Sensore, and the
                            // companion's cycles come from CicliDouble with the same 15 case.
                            _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);
                            if (sensore.Cicli == 15)
                                _ram.Zone[numDisp].cicli = 15;
                            else
                                _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                            if (sensore.CicliDouble == 15)
                                _ram.Zone[CodInternoPrimoTerminaleLibero].cicli = 15;
                            else
                                _ram.Zone[CodInternoPrimoTerminaleLibero].cicli = Convert.ToByte(sensore.CicliDouble);

                            // Tempo and Duration carry their unit in bit 7 as in the other models.
                            _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                            _ram.Zone[numDisp].sensibilita = SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                            _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                            _ram.Zone[numDisp].durata = SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                            // Only a non-directional device writes its sensitivity and the
                            // companion's microwave, antimask and tamper values. A directional one
                            // leaves those four fields as they were.
                            if (!isDirezionale)
                            {
                                _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                                _ram.Zone[CodInternoPrimoTerminaleLibero].impulsi = Convert.ToByte(sensore.Microwave);
                                _ram.Zone[CodInternoPrimoTerminaleLibero].sensibilita = Convert.ToByte(sensore.Antimask);
                                _ram.Zone[(int)CodInternoPrimoTerminaleLibero].durata = Convert.ToByte(sensore.Sabotaggio);
                            }

                            // Both zones get the description when it is not blank, with "_D"
                            // appended for the companion.
                            if (Descrizione.Trim() != "")
                            {
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                                _ram.Descrizioni.logici[numDisp + MAX_NUM_TERMINALI_LOGICI].descrizione = Descrizione + "_D";
                            }
                            // Both zones get the same parsed areas when the string is not blank.
                            if (sAree.Trim() != "")
                            {
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                                _ram.Zone[(int)CodInternoPrimoTerminaleLibero].Aree = Convert.ToUInt32(sAree);
                            }

                            // The primary zone takes the full option set from the flags gathered
                            // at the top.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), is_nonescludibile_avanzato);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), is_prova_avanzato);

                            // The primary's opzioni1 bits use the minus-5 offset.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), is_autoesclusione_norein_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), is_no_ins_se_non_pronta_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), is_ultima_di_uscita_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), is_reinc_al_disinsert_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), is_zona_guasto_avanzato);


                            // DOPPIA ZONA
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), sensore.IsInternaDouble);
                            // The companion's opzioni bits come from the *Double properties,
                            // independent of the primary's flags.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), sensore.IsAutoescludibileDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), sensore.IsNonEscludibileDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), sensore.IsCampanelloDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), sensore.IsProvaDouble);

                            // The companion's opzioni1 bits come from the *Double properties with
                            // the same minus-5 offset.
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), sensore.IsAutoEscNoReincDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), sensore.IsNoInsSeNonProntaDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), sensore.IsUltimaDiUscitaDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), sensore.IsReincAlDisinsDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), sensore.IsRapinaDouble);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1 = SetBit(_ram.Zone[CodInternoPrimoTerminaleLibero].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), sensore.IsZonaGuastoDouble);
                        }
                    }
                    break;

                // MC301V2 is a double-zone detector with the ST enrollment type. Unlike MC301, it
                // always writes the sensitivity and companion timing, and it does not write
                // BroadcastRF. Its companion zone gets timing, cycles, description and areas but
                // no option bits.
                case (byte)TipoApparecchi.MC301V2:
                    numDisp = Convert.ToInt16(DeterminaPrimoTerminaleLibero(IDRicevitore));
                    if (numDisp != -1)
                    {
                        CodInternoPrimoTerminaleLibero = Convert.ToInt16(numDisp + MAX_NUM_TERMINALI_LOGICI);
                        TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref iTipoDisp, ref iTipoTrasmettitore, ref iModulo);
                        // Only a slot mapped to type 2 is written.
                        if (iTipoDisp == 2)
                        {
                            _ram.exp_wireless.abilitati = SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(iTipoTrasmettitore), true);

                            ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(WLS_ENROLL_T.ENROLL_ST_SW));

                            // Setto il dispositivo come presente
                            _ram.expander.presenti = SetBit64(_ram.expander.presenti, Convert.ToByte(iTipoTrasmettitore), true);

                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Expander = SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(iTipoTrasmettitore), true);

                            // Inserisco il terminale così riconosce che il terminale è occupato
                            InserisciTerminale(numDisp, 3);

                            _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;  // da tabella

                            // bilanciamento 4 matches the double-zone layout.
                            _ram.Terminali[numDisp].bilanciamento = 4;

                            // These are always written here, whereas MC301 writes them only for
                            // non-directional devices. Microwave, Antimask and Sabotaggio go into
                            // the companion zone's impulsi, sensibilita and durata.
                            _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].impulsi = Convert.ToByte(sensore.Microwave);
                            _ram.Zone[CodInternoPrimoTerminaleLibero].sensibilita = Convert.ToByte(sensore.Antimask);
                            _ram.Zone[(int)CodInternoPrimoTerminaleLibero].durata = Convert.ToByte(sensore.Sabotaggio);
                            // In opzioni, bit 7 follows the LED and bit 5 the area-armed flag. In
                            // opzioni1, bit 7 follows BypassTamper.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                            // The primary's pulses and cycles come from the Sensore, and the
                            // companion's cycles come from CicliDouble.
                            _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);
                            if (sensore.Cicli == 15)
                                _ram.Zone[numDisp].cicli = 15;
                            else
                                _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                            if (sensore.CicliDouble == 15)
                                _ram.Zone[CodInternoPrimoTerminaleLibero].cicli = 15;
                            else
                                _ram.Zone[CodInternoPrimoTerminaleLibero].cicli = Convert.ToByte(sensore.CicliDouble);

                            // Tempo and Duration are stored with their unit in bit 7.
                            _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                            _ram.Zone[numDisp].sensibilita = SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                            _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                            _ram.Zone[numDisp].durata = SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                            // Both descriptions are written, with the companion's text ending in
                            // "_D".
                            if (Descrizione.Trim() != "")
                            {
                                _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                                _ram.Descrizioni.logici[numDisp + MAX_NUM_TERMINALI_LOGICI].descrizione = Descrizione + "_D";
                            }
                            // The same areas go to both zones.
                            if (sAree.Trim() != "")
                            {
                                _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                                _ram.Zone[(int)CodInternoPrimoTerminaleLibero].Aree = Convert.ToUInt32(sAree);
                            }
                            // Options are written for the primary zone only. The companion zone's
                            // option bits are not written in this branch.
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Interna), is_interna);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Autoescludibile), is_autoesclusione);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Nonescludibile), is_nonescludibile_avanzato);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Campanello), is_campanello);
                            _ram.Zone[numDisp].opzioni = SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(CheckBoxOpzioni.Prova), is_prova_avanzato);

                            // The primary's opzioni1 bits use the minus-5 offset.
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Autoescnoreinc - 5), is_autoesclusione_norein_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.NoInsserNonPronta - 5), is_no_ins_se_non_pronta_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Ultimadausscita - 5), is_ultima_di_uscita_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Reincaldisinsert - 5), is_reinc_al_disinsert_avanzato);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Rapina - 5), is_rapina);
                            _ram.Zone[numDisp].opzioni1 = SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte((byte)CheckBoxOpzioni1Ext.Zoneguasto - 5), is_zona_guasto_avanzato);
                        }
                    }
                    break;



                // A radio keyboard takes a keyboard slot, not a terminal. The slot is the first
                // one whose bit is clear in DevPresenti.Tastiere.
                case (byte)TipoApparecchi.MC209V2:
                    {
                        byte i;

                        //Tastiera: Controllo quante tastiere hanno la radio
                        numDisp = -1;
                        // This is the only await in the method, so every other branch completes
                        // synchronously. If LeggiTastiereConfigurate yields false, numDisp stays
                        // -1 and nothing is written.
                        if (await LeggiTastiereConfigurate())
                        {
                            // Receiver 0 searches from keyboard 0, and any other receiver searches
                            // from keyboard 4. So for receiver 1 with bits 4 and 5 already set,
                            // the loop picks slot 6.
                            if (IDRicevitore == 0)
                                i = 0;
                            else
                                i = (byte)4;
                            numDisp = -1;
                            // The loop takes the first clear presence bit at or above the start
                            // index. If every bit up to MAX_NUM_TASTIERE is set, or the start is
                            // already past it, numDisp stays -1.
                            for (byte indice = i; indice < MAX_NUM_TASTIERE; indice++)
                            {
                                if (IsBitSet16(_ram.DevPresenti.Tastiere, indice) == false)
                                {
                                    numDisp = Convert.ToByte(indice);
                                    break;
                                }
                            }

                            // Without a free keyboard slot, -1 is returned and `_ram` is left as
                            // it was.
                            if (numDisp != -1)
                            {
                                // Setto flag dispositivo presente nell'impianto
                                _ram.DevPresenti.Tastiere = SetBit16(_ram.DevPresenti.Tastiere, (byte)numDisp, true);

                                // Setting the presence bit just above is what keeps the next
                                // search from picking this slot again.
                                _ram.tastiere[numDisp].TipoTastiera = (byte)5;   // LCD 2
                                _ram.TastiereViaRadio[numDisp].is_wireless = true;
                                // The keyboard is tied to its receiver through the address looked
                                // up by IDRicevitore, so the ID must be a valid index into
                                // IndirizzoRicevitore.
                                _ram.TastiereViaRadio[numDisp].lettore = IndirizzoRicevitore[IDRicevitore];

                                // Bits 6 and 7 of the keyboard flags follow the Sensore's
                                // supervision and tamper bypass settings.
                                _ram.tastiere[numDisp].flags = SetBit(_ram.tastiere[numDisp].flags, 6, sensore.BypassSupervision);   // Bypass Supervision
                                _ram.tastiere[numDisp].flags = SetBit(_ram.tastiere[numDisp].flags, 7, sensore.BypassTamper);   // Bypass tamper

                                // Keyboard descriptions live in their own table,
                                // Descrizioni.tastiere, indexed by the keyboard slot.
                                if (Descrizione.Trim() != "")
                                    _ram.Descrizioni.tastiere[numDisp].descrizione = Descrizione;
                                // Keyboard areas are parsed with the same Convert.ToUInt32 rules
                                // as zone areas.
                                if (sAree.Trim() != "")
                                    _ram.tastiere[numDisp].aree = Convert.ToUInt32(sAree);
                            }
                        }
                    }
                    break;

                // MC225 and MC325 sirens share one slot search over DevPresenti.Sirene and differ
                // only in the translator type stored.
                case (byte)TipoApparecchi.MC225:
                case (byte)TipoApparecchi.MC325:
                    {
                        byte i;

                        // As with keyboards, receiver 0 starts from siren 0 and any other receiver
                        // starts from siren 4.
                        if (IDRicevitore == 0)
                            i = 0;
                        else
                            i = (byte)4;
                        numDisp = -1;
                        // The loop takes the first siren slot whose presence bit is clear. If none
                        // is found below MAX_NUM_SIRENE, numDisp remains -1.
                        for (byte indice = i; indice < MAX_NUM_SIRENE; indice++)
                        {
                            if (IsBitSet16(_ram.DevPresenti.Sirene, indice) == false)
                            {
                                numDisp = Convert.ToByte(indice);
                                break;
                            }
                        }

                        // With no free siren slot, -1 is returned and nothing is written.
                        if (numDisp != -1)
                        {
                            // Setto flag dispositivo presente nell'impianto
                            _ram.DevPresenti.Sirene = SetBit16(_ram.DevPresenti.Sirene, (byte)numDisp, true);

                            // The siren is marked wireless and bound to its receiver's address
                            // from IndirizzoRicevitore.
                            _ram.SireneViaRadio[numDisp].is_wireless = true;
                            _ram.SireneViaRadio[numDisp].lettore = IndirizzoRicevitore[IDRicevitore];
                            // Only MC225 and MC325 reach this case, so exactly one of the two
                            // assignments runs.
                            if (TipoDisp == (byte)TipoApparecchi.MC325)
                                _ram.SireneViaRadio[numDisp].tipo = (byte)WLS_TRASLATOR_TYPE.WLS_TRASLATOR_TYPE_CENTAUR;
                            else if (TipoDisp == (byte)TipoApparecchi.MC225)
                                _ram.SireneViaRadio[numDisp].tipo = (byte)WLS_TRASLATOR_TYPE.WLS_TRASLATOR_TYPE_BALTHAZAR;


                            // Sirens get a description in their own table but no areas.
                            if (Descrizione.Trim() != "")
                                _ram.Descrizioni.sirene[numDisp].descrizione = Descrizione;
                        }
                    }
                    break;
            }
            // The result is the slot that was found (even when its mapping was not type 2), -1
            // when none was free, or the initial 0 when TipoDisp matched no case.
            return numDisp;
        }
        #endregion
    }
}
