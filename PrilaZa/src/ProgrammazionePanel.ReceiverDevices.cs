/*
 * Reads the wireless devices and keys enrolled on one receiver from the panel memory image in _ram
 * and appends one ProgrammazioneSensori.Sensore per decoded object to prg.ProgSensori.lstSensori.
 * The receiver value selects the device buffer, the key buffer, a Radiointerfaces byte and a
 * receiver address. If the address bit in that byte is clear, nothing is read. Otherwise each
 * device slot is decoded by its type code, using its raw bytes and the description, Zone,
 * Terminali and generic-terminal tables at a computed object index. Each entry gets its own copy
 * of every area in prg.ProgAree.LstAree, marked selected from the object's area bitmask, and used
 * key slots are then appended as key entries.
 */
using System;
using System.Linq;
using System.Text;
using PrilaZa.Program;
using MvvmHelpers;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {

        /// <summary>
        /// Adds to prg.ProgSensori.lstSensori without clearing it, so repeated calls for different
        /// receivers build one combined list. prg.ProgAree.LstAree must already be filled, because
        /// every entry copies its areas from there; with an empty area list, each entry gets an
        /// empty LstAree. The method returns nothing, and all output goes through prg.
        /// </summary>
        private void LeggiDispositiviRicevitore(SensoriRicevitoreType ricevitore, ref ProgrammazioneContainer prg)
        {
            //SENSORI RICEVITORI
            byte ind = 0;
            // idLogico addresses the second Zone record used by the MC200, MC100, IR camera and
            // remote cases. It is found by adding MAX_NUM_TERMINALI_LOGICI to ind.
            short idLogico;
            // idChiave is the key index returned by general.TrovaIDChiave. It indexes both
            // Descrizioni.chiavi and _ram.Chiavi.
            ushort idChiave;
            string strSensorSN, strFW;
            // These are array references into _ram, so every read below sees the panel image
            // directly; no copy of the buffers is made.
            general.t_BufferDispositivo_Ricevitore[] BufferDispositivi;
            general.t_BufferDispositivo_Ricevitore[] BufferChiavi;
            // Radiointerfaces is the byte tested for the receiver's bit. IndirizzoRicevitore is
            // both the bit number tested in it and the base of the logical zone index computed for
            // zone devices.
            byte Radiointerfaces; byte IndirizzoRicevitore;

            // INT selects the R0 buffers and pairs Radiointerfaces[1] with IndirizzoRicevitore[0].
            // Exchanging any of these indexes changes which receiver's bit is tested and which
            // block of logical zone indices is read.
            if (ricevitore == SensoriRicevitoreType.INT)
            {
                BufferDispositivi = _ram.BufferDispositivi_R0;
                BufferChiavi = _ram.BufferChiavi_R0;
                Radiointerfaces = _ram.Radiointerfaces[1];
                IndirizzoRicevitore = general.IndirizzoRicevitore[0];
            }
            else
            {
                // Every receiver value other than INT lands here, pairing the R1 buffers with
                // Radiointerfaces[0] and IndirizzoRicevitore[1]; an added enum member would also
                // read these buffers.
                BufferDispositivi = _ram.BufferDispositivi_R1;
                BufferChiavi = _ram.BufferChiavi_R1;
                Radiointerfaces = _ram.Radiointerfaces[0];
                IndirizzoRicevitore = general.IndirizzoRicevitore[1];
            }

            // When the receiver's bit is clear, neither the device slots nor the keys are read and
            // prg is left exactly as passed in.
            if (general.IsBitSet(Radiointerfaces, IndirizzoRicevitore))
            {
                // Slots are visited in order, so entries appear in lstSensori in slot order;
                // within an MC300 slot they follow the order byte 56, 57, 58. A slot whose Tipo
                // matches no case adds nothing.
                for (byte i = 0; i < general.MAX_NUM_SENSORI_RICEVITORE; i++)
                {
                    // Every recognized type copies this slot's SN into Seriale, so the up to three
                    // MC300 entries from one slot share a single serial.
                    strSensorSN = BufferDispositivi[i].SN;
                    strFW = ValutaIndicazioneFirmware(BufferDispositivi[i].BufferDispositivo);
                    if (strFW != "") strFW = Environment.NewLine + " fw: " + strFW;

                    // A fresh Sensore is created for each slot, and TipoRicevitoreSensore is set
                    // here for the cases that fill this instance. The MC300 case builds new
                    // instances per channel instead, and the default case discards this one.
                    ProgrammazioneSensori.Sensore sensore = new ProgrammazioneSensori.Sensore();
                    sensore.TipoRicevitoreSensore = ricevitore;
                    // FWMajor and FWMinor are two-byte scratch arrays. Only the keypad, both siren
                    // cases and the MC100 case fill and decode them; other types leave the
                    // firmware strings unset.
                    byte[] FWMajor = new byte[2];
                    byte[] FWMinor = new byte[2];

                    FWMajor[0] = 0x00; FWMajor[1] = 0x00; FWMinor[0] = 0x00; FWMinor[1] = 0x00;

                    // The type code chooses how the slot's raw buffer and tables are decoded. Each
                    // case pairs a radio code with its SLINK wireless counterpart, and both codes
                    // are decoded identically.
                    switch (BufferDispositivi[i].Tipo)
                    {
                        //Tastiera radio
                        case (byte)general.TERMINALI_TIPO.TASTIERA_RADIO:
                        case (byte)general.TERMINALI_TIPO.TASTIERA_SLINK_WIRELESS:

                            // Keypads take their object index straight from raw byte 57, with no
                            // receiver offset. That index selects both Descrizioni.tastiere and
                            // _ram.tastiere, so a value beyond either table's length throws
                            // IndexOutOfRangeException.
                            ind = BufferDispositivi[i].BufferDispositivo[57];
                            sensore.Seriale = strSensorSN;
                            // CodiceInterno stores the device kind as the short value of the
                            // DescrizioneDispositivi member, and each case writes its own member
                            // here.
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.TastieraRadio;
                            // Trim strips leading and trailing whitespace from the stored
                            // description text before it is kept on the entry.
                            sensore.Descrizione = _ram.Descrizioni.tastiere[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;
                            // Modello and Brand are the decimal text of raw bytes 55 and 54, not
                            // characters. For example, a byte value of 12 becomes the string "12".
                            sensore.Modello = Convert.ToString(BufferDispositivi[i].BufferDispositivo[55]);
                            sensore.Brand = Convert.ToString(BufferDispositivi[i].BufferDispositivo[54]);

                            // Firmware major and minor come from raw bytes 50–51 and 52–53, each
                            // pair read as two ASCII characters. Bytes 0x30 and 0x32 yield "02",
                            // and any byte above 0x7F decodes as '?' under Encoding.ASCII.
                            FWMajor[0] = BufferDispositivi[i].BufferDispositivo[50];
                            FWMajor[1] = BufferDispositivi[i].BufferDispositivo[51];
                            FWMinor[0] = BufferDispositivi[i].BufferDispositivo[52];
                            FWMinor[1] = BufferDispositivi[i].BufferDispositivo[53];
                            sensore.VersioneFirmwareMajor = Encoding.ASCII.GetString(FWMajor);
                            sensore.VersioneFirmwareMinor = Encoding.ASCII.GetString(FWMinor);

                            // Keypad bypass flags come from bits 6 and 7 of the keypad's own flags
                            // byte, not from a Zone record as they do for detectors.
                            sensore.BypassSupervision = general.IsBitSet(_ram.tastiere[ind].flags, 6);
                            sensore.BypassTamper = general.IsBitSet(_ram.tastiere[ind].flags, 7);

                            // Builds the entry's own area list: one new Aree per configured area,
                            // with description, entry and exit times and their units copied over.
                            // Each area is marked selected when bit idx of the keypad's aree value
                            // is set. Because new objects are created, changing an entry's
                            // selection leaves prg.ProgAree untouched. If aree ever holds a number
                            // above 255, Convert.ToByte throws OverflowException.
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.tastiere[ind].aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            // Keypad entries carry identity, firmware, bypass flags and areas, but
                            // no zone type or zone option bits.
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //Sirena radio
                        case (byte)general.TERMINALI_TIPO.SIRENA_RADIO:
                        case (byte)general.TERMINALI_TIPO.SIRENA_SLINK_WIRELESS:

                            ind = BufferDispositivi[i].BufferDispositivo[57];
                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.SirenaRadio;
                            sensore.Descrizione = _ram.Descrizioni.sirene[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;
                            sensore.Modello = Convert.ToString(BufferDispositivi[i].BufferDispositivo[55]);
                            sensore.Brand = Convert.ToString(BufferDispositivi[i].BufferDispositivo[54]);

                            FWMajor[0] = BufferDispositivi[i].BufferDispositivo[50];
                            FWMajor[1] = BufferDispositivi[i].BufferDispositivo[51];
                            FWMinor[0] = BufferDispositivi[i].BufferDispositivo[52];
                            FWMinor[1] = BufferDispositivi[i].BufferDispositivo[53];
                            sensore.VersioneFirmwareMajor = Encoding.ASCII.GetString(FWMajor);
                            sensore.VersioneFirmwareMinor = Encoding.ASCII.GetString(FWMinor);
                            // The siren entry is added without areas, so its LstAree stays as the
                            // Sensore constructor leaves it.
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //Sirena esterna radio
                        case (byte)general.TERMINALI_TIPO.SIRENA_ESTERNA_RADIO:
                        case (byte)general.TERMINALI_TIPO.SIRENA_ESTERNA_SLINK_WIRELESS:

                            ind = BufferDispositivi[i].BufferDispositivo[57];
                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.SirenaEsternaRadio;
                            sensore.Descrizione = _ram.Descrizioni.sirene[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;
                            sensore.Modello = Convert.ToString(BufferDispositivi[i].BufferDispositivo[55]);
                            sensore.Brand = Convert.ToString(BufferDispositivi[i].BufferDispositivo[54]);

                            FWMajor[0] = BufferDispositivi[i].BufferDispositivo[50];
                            FWMajor[1] = BufferDispositivi[i].BufferDispositivo[51];
                            FWMinor[0] = BufferDispositivi[i].BufferDispositivo[52];
                            FWMinor[1] = BufferDispositivi[i].BufferDispositivo[53];
                            sensore.VersioneFirmwareMajor = Encoding.ASCII.GetString(FWMajor);
                            sensore.VersioneFirmwareMinor = Encoding.ASCII.GetString(FWMinor);
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //Contatto magnetico
                        case (byte)general.TERMINALI_TIPO.SENSORE_RADIO:
                        case (byte)general.TERMINALI_TIPO.SENSORE_SLINK_WIRELESS:

                            // Zone devices map to a logical index of 10 + 5 × receiver address +
                            // the channel in raw byte 56. For example, address 1 and channel 2
                            // give 10 + 5 + 2 = 17, which then indexes Descrizioni.logici,
                            // prg_generic_term and Zone. Convert.ToByte throws OverflowException
                            // if the sum exceeds 255.
                            ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);
                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.ContattoMagnetico;
                            // Zone devices read their names from the shared logical description
                            // table, not from a per-kind table as keypads and sirens do.
                            sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;

                            // Sensitivity comes from the generic terminal table, while pulses,
                            // cycles and times below come from the Zone record at the same index.
                            sensore.Sensitivity = _ram.prg_generic_term[ind].sensitivity;
                            sensore.Impulsi = _ram.Zone[ind].impulsi;
                            sensore.Cicli = _ram.Zone[ind].cicli;
                            // Only the low seven bits are kept as the value. For example,
                            // sensibilita 0x85 gives Tempo 5 with bit 7 set, so TempoUnitIsSeconds
                            // becomes false.
                            sensore.Tempo = _ram.Zone[ind].sensibilita & 0x7F;
                            // Bit 7 of sensibilita and of durata selects the unit. A clear bit
                            // means seconds for Tempo and milliseconds for Duration. The values
                            // are the low seven bits.
                            sensore.TempoUnitIsSeconds = !general.IsBitSet(_ram.Zone[ind].sensibilita, 7);
                            // For example, durata 0x0A gives Duration 10, and with bit 7 clear
                            // DurationUnitIsMs becomes true.
                            sensore.Duration = _ram.Zone[ind].durata & 0x7F;
                            sensore.DurationUnitIsMs = !general.IsBitSet(_ram.Zone[ind].durata, 7);

                            // In opzioni, bit 7 feeds UsaLEDSensore, bit 6 BroadcastRF and bit 5
                            // DisabilitaAdAreaInserita. Bit 7 of opzioni1 feeds BypassTamper.
                            sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                            sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);
                            sensore.BroadcastRF = general.IsBitSet(_ram.Zone[ind].opzioni, 6);
                            sensore.DisabilitaAdAreaInserita = general.IsBitSet(_ram.Zone[ind].opzioni, 5);
                            // tipo_zona is cast straight to the enum, so a stored value with no
                            // named member passes through as a bare number instead of failing.
                            sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;

                            // Four bits become items in OpzioniSensori: opzioni bits 1, 3 and 0,
                            // then opzioni1 bit 5. They are added in that order, so the list
                            // follows these checks and not bit order. The list is only appended to
                            // here and never cleared.
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                            // The remaining bits map to booleans: opzioni bits 2 and 4, and
                            // opzioni1 bits 0, 1, 3, 4 and 6. Together with the lines above, all
                            // eight opzioni bits and every opzioni1 bit except bit 2 are decoded
                            // for contacts.
                            sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                            sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                            sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));
                            // For zone devices, area selection comes from bit idx of the Zone
                            // record's Aree value at the logical index, not from a separate table.
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            // A contact yields exactly one entry per slot.
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //MC300 MICRO
                        case (byte)general.TERMINALI_TIPO.MC300_MICRO_SLINK_WIRELESS:
                            // MC300: raw bytes 56, 57 and 58 each name a channel, and 0xFF marks
                            // an unused one. Each used channel yields its own entry with its own
                            // logical index, so one device slot can produce anywhere from zero to
                            // three entries.
                            if (BufferDispositivi[i].BufferDispositivo[56] != 0xFF)
                            {
                                // A new instance is needed per channel. Reusing one object would
                                // add the same reference several times, each showing only the last
                                // channel's values.
                                sensore = new ProgrammazioneSensori.Sensore();
                                sensore.TipoRicevitoreSensore = ricevitore;
                                ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);
                                sensore.Seriale = strSensorSN;
                                // Balancing and detector type come from the Terminali table. Bit 6
                                // of livelli_1 is checked first, so with both bits set the type is
                                // Shock; with neither bit set it is Generic.
                                sensore.Bilanciamento = _ram.Terminali[ind].bilanciamento;
                                if (general.IsBitSet(_ram.Terminali[ind].livelli_1, 6)) sensore.DetectorType = SensorDetectorType.Shock;
                                else if (general.IsBitSet(_ram.Terminali[ind].livelli_1, 7)) sensore.DetectorType = SensorDetectorType.Rollerblind;
                                else sensore.DetectorType = SensorDetectorType.Generic;

                                // All three MC300 channels share the MC300TerminaleMicro code;
                                // MC300SensoreTipo is what distinguishes them.
                                sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.MC300TerminaleMicro;
                                sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                                sensore.IndiceOggetto = ind;

                                // Areas for the channel come from the Zone record at the channel's
                                // own logical index, so the three channels can sit in different
                                // areas.
                                for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                                {
                                    ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                    ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                    aree.Descrizione = progArea.Descrizione;
                                    aree.TempoIngresso = progArea.TempoIngresso;
                                    aree.TempoUscita = progArea.TempoUscita;
                                    aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                    aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                    aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                    sensore.LstAree.Add(aree);
                                }

                                // For the byte 56 channel, when nibble 0 of type_amp equals
                                // ENROLL_IO_1_SW, nibble 1 picks the contact side: 0 gives the
                                // long-side value and 1 the short-side value. Any other value
                                // leaves MC300SensoreTipo at the Sensore default.
                                if (general.RestituisciNibble(0, _ram.prg_generic_term[ind].type_amp) == (byte)general.WLS_ENROLL_T.ENROLL_IO_1_SW)
                                {
                                    if (general.RestituisciNibble(1, _ram.prg_generic_term[ind].type_amp) == 0)
                                        sensore.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoLungo;
                                    else if (general.RestituisciNibble(1, _ram.prg_generic_term[ind].type_amp) == 1)
                                        sensore.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoCorto;
                                }

                                sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                                // The same four OpzioniSensori bits as contacts are decoded, in
                                // the same order.
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                                // The byte 56 channel decodes the same boolean option bits as
                                // contacts.
                                sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                                sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                                sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                                sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                                sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                                sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                                sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));

                                // LED, broadcast and tamper flags use the same bit positions as
                                // contacts. DisabilitaAdAreaInserita is not read for this channel.
                                sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                                sensore.BroadcastRF = general.IsBitSet(_ram.Zone[ind].opzioni, 6);
                                sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);
                                prg.ProgSensori.lstSensori.Add(sensore);
                            }
                            // The byte 57 channel reads fewer Zone bits than the byte 56 channel:
                            // only tipo_zona and the four OpzioniSensori bits. Its boolean options
                            // and its LED, broadcast and tamper flags keep their Sensore defaults.
                            if (BufferDispositivi[i].BufferDispositivo[57] != 0xFF)
                            {
                                sensore = new ProgrammazioneSensori.Sensore();
                                sensore.TipoRicevitoreSensore = ricevitore;
                                // The index uses the same base formula; only the raw byte holding
                                // the channel number differs.
                                ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[57]);
                                sensore.Seriale = strSensorSN;
                                sensore.Bilanciamento = _ram.Terminali[ind].bilanciamento;
                                if (general.IsBitSet(_ram.Terminali[ind].livelli_1, 6)) sensore.DetectorType = SensorDetectorType.Shock;
                                else if (general.IsBitSet(_ram.Terminali[ind].livelli_1, 7)) sensore.DetectorType = SensorDetectorType.Rollerblind;
                                else sensore.DetectorType = SensorDetectorType.Generic;

                                sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.MC300TerminaleMicro;
                                sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                                sensore.IndiceOggetto = ind;

                                for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                                {
                                    ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                    ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                    aree.Descrizione = progArea.Descrizione;
                                    aree.TempoIngresso = progArea.TempoIngresso;
                                    aree.TempoUscita = progArea.TempoUscita;
                                    aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                    aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                    aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                    sensore.LstAree.Add(aree);
                                }

                                // Here MC300SensoreTipo is fixed to Terminale1, whereas for the
                                // byte 56 channel type_amp decides it.
                                sensore.MC300SensoreTipo = MC300TipoSensoreType.Terminale1;

                                sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                                prg.ProgSensori.lstSensori.Add(sensore);
                            }
                            // The byte 58 channel decodes exactly like the byte 57 channel, except
                            // that it is tagged Terminale2.
                            if (BufferDispositivi[i].BufferDispositivo[58] != 0xFF)
                            {
                                sensore = new ProgrammazioneSensori.Sensore();
                                sensore.TipoRicevitoreSensore = ricevitore;
                                ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[58]);
                                sensore.Seriale = strSensorSN;
                                sensore.Bilanciamento = _ram.Terminali[ind].bilanciamento;
                                if (general.IsBitSet(_ram.Terminali[ind].livelli_1, 6)) sensore.DetectorType = SensorDetectorType.Shock;
                                else if (general.IsBitSet(_ram.Terminali[ind].livelli_1, 7)) sensore.DetectorType = SensorDetectorType.Rollerblind;
                                else sensore.DetectorType = SensorDetectorType.Generic;

                                sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.MC300TerminaleMicro;
                                sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                                sensore.IndiceOggetto = ind;

                                for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                                {
                                    ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                    ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                    aree.Descrizione = progArea.Descrizione;
                                    aree.TempoIngresso = progArea.TempoIngresso;
                                    aree.TempoUscita = progArea.TempoUscita;
                                    aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                    aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                    aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                    sensore.LstAree.Add(aree);
                                }

                                // Terminale2 marks the third channel regardless of type_amp.
                                sensore.MC300SensoreTipo = MC300TipoSensoreType.Terminale2;

                                sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                                prg.ProgSensori.lstSensori.Add(sensore);
                            }
                            break;
                        //PIR
                        case (byte)general.TERMINALI_TIPO.PIR_RADIO:
                        case (byte)general.TERMINALI_TIPO.PIR_SLINK_WIRELESS:
                            // PIRs index by raw byte 56 like contacts and read the same timing and
                            // option fields, except that BroadcastRF and DisabilitaAdAreaInserita
                            // are not read.
                            ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);

                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.Pir;
                            sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;

                            // Sensitivity again comes from prg_generic_term at the logical index,
                            // not from the Zone record.
                            sensore.Sensitivity = _ram.prg_generic_term[ind].sensitivity;
                            sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                            sensore.Impulsi = _ram.Zone[ind].impulsi;
                            sensore.Cicli = _ram.Zone[ind].cicli;
                            sensore.Tempo = _ram.Zone[ind].sensibilita & 0x7F;
                            sensore.TempoUnitIsSeconds = !general.IsBitSet(_ram.Zone[ind].sensibilita, 7);
                            sensore.Duration = _ram.Zone[ind].durata & 0x7F;
                            sensore.DurationUnitIsMs = !general.IsBitSet(_ram.Zone[ind].durata, 7);
                            sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                            sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);

                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                            sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                            sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                            sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            // A PIR yields one entry per slot, with areas from its primary Zone
                            // record.
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //MC200 (PIR + VIBRAZIONE + INCLINAZIONE)
                        case (byte)general.TERMINALI_TIPO.MC200_RADIO:
                        case (byte)general.TERMINALI_TIPO.MC200_SLINK_WIRELESS:
                            {
                                // The MC200 uses two Zone records per device. ind gives the
                                // primary record and idLogico gives the secondary one, so ind 17
                                // reads Zone[17] and Zone[17 + MAX_NUM_TERMINALI_LOGICI]. Zone
                                // must therefore be long enough for the offset index.
                                ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);
                                idLogico = Convert.ToInt16(ind + general.MAX_NUM_TERMINALI_LOGICI);

                                sensore.Seriale = strSensorSN;
                                sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.MC200;
                                sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                                sensore.IndiceOggetto = ind;

                                // Sub-type choice: a nonzero nibble 1 of type_amp gives
                                // Inclinazione even when sensitivity is also nonzero. Otherwise a
                                // nonzero sensitivity gives Vibrazione, and both zero gives
                                // Disabilitato. For example, nibble 0 with sensitivity 3 gives
                                // Vibrazione.
                                byte inclinazione = general.RestituisciNibble(1, _ram.prg_generic_term[ind].type_amp);
                                byte sensitivita = _ram.prg_generic_term[ind].sensitivity;

                                if (inclinazione != 0) sensore.MC200SensoreTipo = MC200Type.Inclinazione;
                                else if (sensitivita != 0) sensore.MC200SensoreTipo = MC200Type.Vibrazione;
                                else sensore.MC200SensoreTipo = MC200Type.Disabilitato;

                                // Both raw values are stored whatever sub-type was chosen, so the
                                // editor still sees the inactive one.
                                sensore.Sensitivity = sensitivita;
                                sensore.Inclination = inclinazione;

                                // Bit 7 of the secondary record's durata sets TimeUnit: set means
                                // Seconds and clear means HundredMs. This is the opposite sense to
                                // DurationUnitIsMs below, which is true when bit 7 of the primary
                                // durata is clear.
                                if (general.IsBitSet(_ram.Zone[idLogico].durata, 7))
                                    sensore.TimeUnit = DurationTimeUnit.Seconds;
                                else
                                    sensore.TimeUnit = DurationTimeUnit.HundredMs;

                                sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);
                                sensore.Impulsi = _ram.Zone[ind].impulsi;
                                sensore.Cicli = _ram.Zone[ind].cicli;
                                // CicliDouble reads cicli from the secondary record, beside Cicli
                                // from the primary one.
                                sensore.CicliDouble = _ram.Zone[idLogico].cicli;
                                sensore.Tempo = _ram.Zone[ind].sensibilita & 0x7F;
                                sensore.TempoUnitIsSeconds = !general.IsBitSet(_ram.Zone[ind].sensibilita, 7);
                                sensore.Duration = _ram.Zone[ind].durata & 0x7F;
                                sensore.DurationUnitIsMs = !general.IsBitSet(_ram.Zone[ind].durata, 7);
                                sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                                // DurationSensitivity keeps the low seven bits of the secondary
                                // durata. For example, 0x83 gives 3, with TimeUnit Seconds because
                                // bit 7 is set.
                                sensore.DurationSensitivity = (byte)(_ram.Zone[idLogico].durata & 0x7f);
                                sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                                if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                    sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                                sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                                sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                                sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                                sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                                sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                                sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                                sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));

                                // The Double flags decode the secondary record's opzioni and
                                // opzioni1 at the same bit positions the primary flags use:
                                // opzioni bits 0 to 4, and opzioni1 bits 0, 1, 3, 4, 5 and 6.
                                sensore.IsInternaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(0));
                                sensore.IsAutoescludibileDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(1));
                                sensore.IsNonEscludibileDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(2));
                                sensore.IsCampanelloDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(3));
                                sensore.IsProvaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(4));
                                sensore.IsAutoEscNoReincDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(0));
                                sensore.IsNoInsSeNonProntaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(1));
                                sensore.IsUltimaDiUscitaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(3));
                                sensore.IsReincAlDisinsDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(4));
                                sensore.IsRapinaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(5));
                                sensore.IsZonaGuastoDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(6));

                                // Areas come from the primary record only; the secondary record's
                                // Aree is not read.
                                for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                                {
                                    ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                    ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                    aree.Descrizione = progArea.Descrizione;
                                    aree.TempoIngresso = progArea.TempoIngresso;
                                    aree.TempoUscita = progArea.TempoUscita;
                                    aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                    aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                    aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                    sensore.LstAree.Add(aree);
                                }
                                prg.ProgSensori.lstSensori.Add(sensore);
                                // The break sits inside the block braces, which C# accepts as the
                                // end of this case section.
                                break;
                            }
                        //MC100 (PIR + VIBRAZIONE)
                        case (byte)general.TERMINALI_TIPO.MC100_RADIO:
                        case (byte)general.TERMINALI_TIPO.MC100_SLINK_WIRELESS:

                            // MC100: the channel is first taken from byte 56, then replaced by
                            // byte 57 when that byte is not 0xFF. Byte 57 therefore wins when both
                            // are in use, and a single entry is produced either way.
                            if (BufferDispositivi[i].BufferDispositivo[56] != 0xFF)
                            {
                                ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);
                            }
                            if (BufferDispositivi[i].BufferDispositivo[57] != 0xFF)
                            {
                                ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[57]);
                            }
                            // The secondary Zone record sits MAX_NUM_TERMINALI_LOGICI entries past
                            // the primary one, as for the MC200.
                            idLogico = Convert.ToInt16(ind + general.MAX_NUM_TERMINALI_LOGICI);

                            sensore.Seriale = strSensorSN;
                            sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                            sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                            sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                            sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                            sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            // Microwave, Antimask and Sabotaggio are the full bytes of the
                            // secondary record's impulsi, sensibilita and durata. They are not
                            // masked to seven bits like the primary Tempo and Duration.
                            sensore.Sensitivity = _ram.prg_generic_term[ind].sensitivity;
                            sensore.Microwave = _ram.Zone[idLogico].impulsi;
                            sensore.Antimask = _ram.Zone[idLogico].sensibilita;
                            sensore.Sabotaggio = _ram.Zone[idLogico].durata;

                            // Unlike the MC200, the MC100 also carries model, brand and firmware
                            // from the raw buffer, decoded the same way as for keypads.
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.MC100;
                            sensore.Modello = Convert.ToString(BufferDispositivi[i].BufferDispositivo[55]);
                            sensore.Brand = Convert.ToString(BufferDispositivi[i].BufferDispositivo[54]);
                            sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);

                            sensore.Impulsi = _ram.Zone[ind].impulsi;
                            sensore.Cicli = _ram.Zone[ind].cicli;
                            // CicliDouble is taken from the secondary record, as for the MC200.
                            sensore.CicliDouble = _ram.Zone[idLogico].cicli;
                            sensore.Tempo = _ram.Zone[ind].sensibilita & 0x7F;
                            sensore.TempoUnitIsSeconds = !general.IsBitSet(_ram.Zone[ind].sensibilita, 7);
                            sensore.Duration = _ram.Zone[ind].durata & 0x7F;
                            sensore.DurationUnitIsMs = !general.IsBitSet(_ram.Zone[ind].durata, 7);
                            sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                            sensore.BroadcastRF = general.IsBitSet(_ram.Zone[ind].opzioni, 6);
                            sensore.DisabilitaAdAreaInserita = general.IsBitSet(_ram.Zone[ind].opzioni, 5);

                            // Firmware uses the same raw byte positions, 50 to 53, as keypads and
                            // sirens.
                            FWMajor[0] = BufferDispositivi[i].BufferDispositivo[50];
                            FWMajor[1] = BufferDispositivi[i].BufferDispositivo[51];
                            FWMinor[0] = BufferDispositivi[i].BufferDispositivo[52];
                            FWMinor[1] = BufferDispositivi[i].BufferDispositivo[53];
                            sensore.VersioneFirmwareMajor = Encoding.ASCII.GetString(FWMajor);
                            sensore.VersioneFirmwareMinor = Encoding.ASCII.GetString(FWMinor);

                            // The secondary record's option bits map to the Double flags at the
                            // same positions used for the MC200.
                            sensore.IsInternaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(0));
                            sensore.IsAutoescludibileDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(1));
                            sensore.IsNonEscludibileDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(2));
                            sensore.IsCampanelloDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(3));
                            sensore.IsProvaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReincDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonProntaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscitaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisinsDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(4));
                            sensore.IsRapinaDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(5));
                            sensore.IsZonaGuastoDouble = general.IsBitSet(_ram.Zone[idLogico].opzioni1, Convert.ToByte(6));

                            // IndiceOggetto can be set last because every read above already used
                            // ind directly.
                            sensore.IndiceOggetto = ind;
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //IRCAM
                        case (byte)general.TERMINALI_TIPO.IR_CAM_RADIO:
                        case (byte)general.TERMINALI_TIPO.IR_CAM_SLINK_WIRELESS:
                            // The IR camera uses the byte 56 channel plus a secondary record for
                            // CicliDouble, Microwave, Antimask and Sabotaggio. It reads no Double
                            // option flags.
                            ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);
                            idLogico = Convert.ToInt16(ind + general.MAX_NUM_TERMINALI_LOGICI);

                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.TelecameraRadio;
                            sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;
                            sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                            sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                            sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                            sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));
                            sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                            sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);
                            // LED, tamper and disable-when-armed use the same bit positions as
                            // contacts, but BroadcastRF is not read here.
                            sensore.DisabilitaAdAreaInserita = general.IsBitSet(_ram.Zone[ind].opzioni, 5);
                            sensore.Impulsi = _ram.Zone[ind].impulsi;
                            sensore.Cicli = _ram.Zone[ind].cicli;
                            sensore.CicliDouble = _ram.Zone[idLogico].cicli;
                            sensore.Tempo = _ram.Zone[ind].sensibilita & 0x7F;
                            sensore.TempoUnitIsSeconds = !general.IsBitSet(_ram.Zone[ind].sensibilita, 7);
                            sensore.Duration = _ram.Zone[ind].durata & 0x7F;
                            sensore.DurationUnitIsMs = !general.IsBitSet(_ram.Zone[ind].durata, 7);
                            sensore.Sensitivity = _ram.prg_generic_term[ind].sensitivity;
                            // As for the MC100, these three values are the full unmasked bytes of
                            // the secondary record.
                            sensore.Microwave = _ram.Zone[idLogico].impulsi;
                            sensore.Antimask = _ram.Zone[idLogico].sensibilita;
                            sensore.Sabotaggio = _ram.Zone[idLogico].durata;
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //Roller Shutter
                        case (byte)general.TERMINALI_TIPO.ROLLER_SHUTTER_RADIO:
                        case (byte)general.TERMINALI_TIPO.ROLLER_SHUTTER_SLINK_WIRELESS:
                            // Roller shutters read only identity, zone type, option bits, LED,
                            // tamper and areas. No sensitivity or timing values are decoded.
                            ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);

                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.RollerShutterRadio;
                            sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;
                            sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                            sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                            sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                            sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));
                            sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                            sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);

                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        //Telecomando
                        case (byte)general.TERMINALI_TIPO.TELECOMANDO_4T:
                        case (byte)general.TERMINALI_TIPO.TAG_2T:
                            // TELECOMANDO_4T and TAG_2T share one decoding based on the byte 56
                            // channel. The secondary record supplies only Sabotaggio; there is no
                            // CicliDouble and there are no Double flags.
                            ind = Convert.ToByte(10 + (IndirizzoRicevitore * 5) + BufferDispositivi[i].BufferDispositivo[56]);
                            idLogico = Convert.ToInt16(ind + general.MAX_NUM_TERMINALI_LOGICI);

                            sensore.Seriale = strSensorSN;
                            sensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.Telecomando;
                            sensore.Descrizione = _ram.Descrizioni.logici[ind].descrizione.Trim();
                            sensore.IndiceOggetto = ind;

                            sensore.Sensitivity = _ram.prg_generic_term[ind].sensitivity;
                            // Sabotaggio is the full secondary durata byte, unmasked as in the
                            // MC100 and camera cases.
                            sensore.Sabotaggio = _ram.Zone[idLogico].durata;
                            sensore.Impulsi = _ram.Zone[ind].impulsi;
                            sensore.Cicli = _ram.Zone[ind].cicli;
                            sensore.Tempo = _ram.Zone[ind].sensibilita & 0x7F;
                            sensore.TempoUnitIsSeconds = !general.IsBitSet(_ram.Zone[ind].sensibilita, 7);
                            sensore.Duration = _ram.Zone[ind].durata & 0x7F;
                            sensore.DurationUnitIsMs = !general.IsBitSet(_ram.Zone[ind].durata, 7);

                            sensore.UsaLEDSensore = general.IsBitSet(_ram.Zone[ind].opzioni, 7);
                            sensore.DisabilitaAdAreaInserita = general.IsBitSet(_ram.Zone[ind].opzioni, 5);
                            sensore.BypassTamper = general.IsBitSet(_ram.Zone[ind].opzioni1, 7);
                            sensore.TipoZonaSensore = (SensoriTipoZonaType)_ram.Zone[ind].tipo_zona;

                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(1)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Autoescludibile);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(3)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Campanello);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(0)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Interna);
                            if (general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(5)))
                                sensore.OpzioniSensori.Add(TerminaleCablatoOpzioni.Rapina);
                            sensore.IsNonEscludibile = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(2));
                            sensore.IsProva = general.IsBitSet(_ram.Zone[ind].opzioni, Convert.ToByte(4));
                            sensore.IsAutoEscNoReinc = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(0));
                            sensore.IsNoInsSeNonPronta = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(1));
                            sensore.IsUltimaDiUscita = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(3));
                            sensore.IsReincAlDisins = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(4));
                            sensore.IsZonaGuasto = general.IsBitSet(_ram.Zone[ind].opzioni1, Convert.ToByte(6));
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Zone[ind].Aree), (byte)idx);
                                sensore.LstAree.Add(aree);
                            }
                            prg.ProgSensori.lstSensori.Add(sensore);
                            break;
                        // Any other type code, including slots holding no known device, adds no
                        // entry.
                        default:
                            break;
                    }
                }
                // Keys are read only when the receiver bit was set, and only if the selected key
                // buffer is not null. Slots run from 0 to MAX_NUM_CHIAVI_BS100_BS200 − 1, and a
                // slot whose SN equals "FFFFFF" is skipped as unused.
                if (BufferChiavi != null)
                {
                    for (byte i = 0; i < general.MAX_NUM_CHIAVI_BS100_BS200; i++)
                    {
                        // A Sensore is built for every slot but added only when the slot is in
                        // use.
                        ProgrammazioneSensori.Sensore progSensore = new ProgrammazioneSensori.Sensore();
                        if (BufferChiavi[i].SN != "FFFFFF")
                        {
                            // trova la chiave e la aggiunge all'elenco dei sensori
                            idChiave = general.TrovaIDChiave(_ram, BufferChiavi[i].BufferDispositivo[0], BufferChiavi[i].BufferDispositivo[1], BufferChiavi[i].BufferDispositivo[2], 0);
                            // TrovaIDChiave receives raw bytes 0 to 2 plus a 0 argument, and its
                            // result indexes Descrizioni.chiavi and _ram.Chiavi. The cast to byte
                            // for IndiceOggetto keeps only the low eight bits unless overflow
                            // checking is enabled for the build.
                            strSensorSN = BufferChiavi[i].SN;

                            // Key entries set no Modello, Brand, firmware or zone options; they
                            // carry identity, receiver, description and areas.
                            progSensore.CodiceInterno = (short)ProgrammazioneSensori.DescrizioneDispositivi.Chiave;
                            progSensore.Seriale = strSensorSN;
                            progSensore.TipoRicevitoreSensore = ricevitore;
                            progSensore.Descrizione = _ram.Descrizioni.chiavi[idChiave].descrizione.Trim();
                            progSensore.IndiceOggetto = (byte)idChiave;

                            // Key areas come from bit idx of _ram.Chiavi[idChiave].aree, copied
                            // into new Aree objects as for devices.
                            for (int idx = 0; idx < prg.ProgAree.LstAree.Count(); idx++)
                            {
                                ProgrammazioneAree.Aree progArea = prg.ProgAree.LstAree[idx];
                                ProgrammazioneAree.Aree aree = new ProgrammazioneAree.Aree();
                                aree.Descrizione = progArea.Descrizione;
                                aree.TempoIngresso = progArea.TempoIngresso;
                                aree.TempoUscita = progArea.TempoUscita;
                                aree.UnitaMisuraIngresso = progArea.UnitaMisuraIngresso;
                                aree.UnitaMisuraUscita = progArea.UnitaMisuraUscita;
                                aree.IsSelezionata = general.IsBitSet(Convert.ToByte(_ram.Chiavi[idChiave].aree), (byte)idx);
                                progSensore.LstAree.Add(aree);
                            }
                            // Keys are appended after all device entries of this receiver, so they
                            // follow the devices in lstSensori.
                            prg.ProgSensori.lstSensori.Add(progSensore);
                        }
                    }
                }
            }
        }
    }
}
