/*
 * Writes one wireless device's settings into the in-memory programming image held in _ram,
 * choosing which tables and bit fields to fill from a numeric device type.
 * AggiornaDispositivoInConf first turns the sensor's option list and flag properties into local
 * booleans. A switch on TipoDisp then writes zone, terminal, keyboard, siren or key entries for
 * slot numDisp. Several zone-type sensors also write a paired zone at numDisp plus
 * MAX_NUM_TERMINALI_LOGICI, and most of them call InserisciTerminale before setting bits on the
 * slot. Only the keyboard path awaits anything: it reads the configured keyboards first and
 * reports failure through the returned flag.
 */
using MvvmHelpers;
using System;
using System.Threading.Tasks;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        /// <summary>
        /// Returns false only when TipoDisp is 6 and LeggiTastiereConfigurate reports false. Every
        /// other path returns true, including a TipoDisp with no matching case, which writes
        /// nothing. sensore is dereferenced before the switch, so it must be non-null for every
        /// type, even keyboards, sirens and keys. Descrizione must be non-null on every path that
        /// reaches a Trim call. numDisp is used directly as the array index. IDRicevitore is used
        /// only for keyboards and sirens, isDirezionale only for types 9 and 25, and TipoContatto
        /// and InOut only for type 3.
        /// </summary>
        public async Task<bool> AggiornaDispositivoInConf(byte numDisp,
                               byte IDRicevitore,
                               byte TipoDisp,
                               bool isDirezionale,
                               byte TipoContatto,
                               byte InOut,
                               string Descrizione,
                               string sAree,
                               ProgrammazioneSensori.Sensore sensore)
        {
            // bres starts true and is cleared only in the keyboard branch. Exceptions from the
            // conversions below propagate to the caller instead of being turned into a false
            // result, and the writes made before the throw stay in place.
            bool bres = true;
            // Stays 0 for keyboards, sirens and keys, which never touch the Zone table. Each zone
            // case computes it before writing any paired-zone field.
            short numZonaSabotaggio = 0;

            // singleAut, singleCampanello, singleinterna and singlerapina start false, and only
            // the OpzioniSensori loop below can turn them on. The other locals copy sensor
            // properties directly, so they take whatever the sensor holds even when the option
            // list is empty.
            bool singleAut = false;
            bool singleCampanello = false;
            // These flags are read for every TipoDisp, but only the zone cases store them.
            // Keyboards, sirens and keys ignore them.
            bool singlePROVA = sensore.IsProva;
            bool singleautrearm = sensore.IsAutoEscNoReinc;
            bool singlenoexcl = sensore.IsNonEscludibile;
            bool singleexitterm = sensore.IsUltimaDiUscita;
            bool singlenoinsnotready = sensore.IsNoInsSeNonPronta;
            bool singlerearmdisarm = sensore.IsReincAlDisins;
            bool singleinterna = false;
            bool singlerapina = false;
            // singleZonasorvegliata copies IsZonaGuasto and ends up at opzioni1 index 6, written
            // as 11 - 5, in every zone case.
            bool singleZonasorvegliata = sensore.IsZonaGuasto;

            // Each listed option switches one local to true, and an option repeated in the list
            // has no extra effect. Options other than the four handled here are skipped silently
            // because the switch has no default. An empty list leaves all four false, and false is
            // then written into their bits of opzioni and opzioni1.
            foreach (var op in sensore.OpzioniSensori)
            {
                switch (op)
                {
                    case TerminaleCablatoOpzioni.Autoescludibile: singleAut = true; break;
                    case TerminaleCablatoOpzioni.Campanello: singleCampanello = true; break;
                    case TerminaleCablatoOpzioni.Interna: singleinterna = true; break;
                    case TerminaleCablatoOpzioni.Rapina: singlerapina = true; break;
                }
            }

            // Cases 12, 13, 2, 10, 8, 3, 9, 25 and 11 fill the Zone table for slot numDisp. Case 6
            // fills the keyboard tables, 5 and 7 the siren tables, and 4 the key table. A TipoDisp
            // that is not listed, for example 0 or 1, passes through the switch untouched, and the
            // method still returns true.
            switch (TipoDisp)
            {

                // vibrazione
                case 12:
                    // The paired zone sits MAX_NUM_TERMINALI_LOGICI entries above the device's own
                    // zone. For example, if that constant were 32, device 5 would pair with zone
                    // 37. Convert.ToInt16 throws OverflowException if the sum passes 32767.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));
                    // Index 0 of type_amp, passed by ref, receives the enrollment value in every
                    // sensor case. Only cases 10 and 3 also call ImpostaNibble with index 1 on the
                    // same field.
                    Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_KEYPAD_SW));
                    // InserisciTerminale is called after the enrollment value is stored and before
                    // the zone bits are set. It gets 0 here, as in cases 13, 2 and 8, while cases
                    // 10, 9, 25 and 11 pass 3 and pair that with bilanciamento 4.
                    InserisciTerminale(numDisp, 0);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, true);
                    // Case 12 ignores sensore.Sensitivity, Impulsi, Cicli, Tempo and Duration. The
                    // slot sensitivity and the paired zone's impulsi, durata and sensibilita all
                    // get fixed values, and the device's own zone timing fields keep whatever they
                    // held.
                    _ram.prg_generic_term[numDisp].sensitivity = 6;
                    _ram.Zone[numZonaSabotaggio].impulsi = 6; // scuote
                    _ram.Zone[numZonaSabotaggio].durata = 3;
                    _ram.Zone[numZonaSabotaggio].sensibilita = 3;
                    // tipo_zona takes the enum's numeric value through an explicit cast. Unlike
                    // Convert.ToByte, this cast does not throw in the default unchecked context.
                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;
                    // Zone sensors that pass 0 to InserisciTerminale store bilanciamento 1, those
                    // passing 3 store 4, and case 3 copies sensore.Bilanciamento instead.
                    _ram.Terminali[numDisp].bilanciamento = (byte)1;

                    // A blank or whitespace-only Descrizione keeps the stored description, so this
                    // method cannot clear a name. A null Descrizione throws NullReferenceException
                    // at Trim.
                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                    }

                    // sAree is parsed as a decimal number by Convert.ToUInt32, which accepts
                    // surrounding spaces, so " 12" stores 12. Text such as "1,2" or "abc" throws
                    // FormatException, and "-1" throws OverflowException; the earlier writes of
                    // this call remain applied.
                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                    }

                    // This write decides the stored state of bit 7 of opzioni, and BypassTamper
                    // gives bit 7 of opzioni1. Both are written from the sensor on every call, so
                    // a false value is written too, not skipped.
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);

                    // Bits 0 to 4 of opzioni take singleinterna, singleAut, singlenoexcl,
                    // singleCampanello and singlePROVA in that order. The same block is repeated
                    // in every zone case, so a change to this bit layout must be made in each
                    // copy.
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    // Each bit index is written as a number minus 5: 5-5 gives 0, 6-5 gives 1, 8-5
                    // gives 3, 9-5 gives 4, 10-5 gives 5 and 11-5 gives 6. This method never
                    // writes index 2 of opzioni1, so it keeps its prior value. Index 7 is the
                    // BypassTamper bit set above.
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    break;

                //filo

                case 13: // singolo

                    // Case 13 writes only durata of the paired zone, taken from
                    // sensore.Sabotaggio. The paired zone's other fields are not touched here.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));
                    Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_EXT_SW));
                    InserisciTerminale(numDisp, 0);

                    // Convert.ToByte throws OverflowException for a numeric Sensitivity outside 0
                    // to 255. By then the enrollment value and the InserisciTerminale call have
                    // already taken effect, and nothing here rolls them back.
                    _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                    _ram.Zone[numZonaSabotaggio].durata = Convert.ToByte(sensore.Sabotaggio); // numZonaSabotaggio

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                    // Bit 5 of opzioni comes from DisabilitaAdAreaInserita only in cases 13, 2, 9,
                    // 25 and 11. The other zone cases leave bit 5 as stored.
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                    // Own-zone impulsi, cicli, sensibilita and durata come from the sensor in
                    // cases 13, 2, 10, 8, 9, 25 and 11. Cases 12 and 3 do not write them.
                    _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);

                    // A Cicli of 15 is stored as 15 directly. Other values go through
                    // Convert.ToByte, which throws OverflowException for numbers outside 0 to 255.
                    if (sensore.Cicli == 15)
                    {
                        _ram.Zone[numDisp].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                    }

                    // Tempo is written first, and the unit flag is merged into bit index 7 of the
                    // same sensibilita byte afterwards. Reversing the two lines would let the
                    // plain Tempo write wipe the flag.
                    _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo); // singletempo

                    // The flag is negated: SetBit receives true when TempoUnitIsSeconds is false
                    // and false when it is true.
                    _ram.Zone[numDisp].sensibilita = Program.general.SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds); // singleuniteTEmpo
                    // durata follows the same pattern: Duration is stored first, then bit index 7
                    // receives true when DurationUnitIsMs is false.
                    _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                    _ram.Zone[numDisp].durata = Program.general.SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore; // singlezone
                    _ram.Terminali[numDisp].bilanciamento = (byte)1;

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                    }

                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna); // singleinterna
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut); // singleAut
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl); // singlenoexcl
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello); // singleCampanello
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);  // singlePROVA
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);  // singleautrearm
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);  // singlenoinsnotready
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);  // singleexitterm
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm); // singlerearmdisarm
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);  // singlerapina
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata); // singleZonasorvegliata

                    break;

                case 2: // acoustic

                    // Case 2 computes the paired-zone index but writes nothing to that zone.
                    // Compared with case 13, it uses a different enrollment value and also sets
                    // opzioni bit 6 from BroadcastRF.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));
                    Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_REED_SW));
                    InserisciTerminale(numDisp, 0);

                    _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                    // Bit 6 of opzioni comes from BroadcastRF only in cases 2, 3, 9 and 25.
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 6, sensore.BroadcastRF);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                    _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);

                    if (sensore.Cicli == 15)
                    {
                        _ram.Zone[numDisp].cicli = 15;
                    }
                    else
                    {
                        _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                    }

                    _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);

                    _ram.Zone[numDisp].sensibilita = Program.general.SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);

                    _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                    _ram.Zone[numDisp].durata = Program.general.SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore; // singlezone
                    _ram.Terminali[numDisp].bilanciamento = (byte)1;

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                    }

                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    break;

                case 10: // inclinazione

                    // Case 10 sets up two zones. The own zone gets the usual timing and option
                    // fields. The paired zone gets its own cycles, duration, fixed impulsi and
                    // sensibilita, the same areas, a "_D" description and option bits from the
                    // sensor's Double properties.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));
                    Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_CURTAIN_SW));
                    // Passing 3 here matches cases 9, 25 and 11, which also store bilanciamento 4.
                    InserisciTerminale(numDisp, 3);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, true);

                    // MC200SensoreTipo chooses what index 1 of type_amp, the slot sensitivity and
                    // the paired zone's durata hold. Inclinazione stores sensore.Inclination at
                    // index 1 and zero sensitivity. Vibrazione stores zero at index 1 and
                    // sensore.Sensitivity. Disabilitato zeros both and sets durata to 1. Any other
                    // value leaves all three as they were.
                    if (sensore.MC200SensoreTipo == MC200Type.Inclinazione)
                    {
                        Program.general.ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(sensore.Inclination));
                        _ram.Zone[numZonaSabotaggio].durata = Convert.ToByte(sensore.DurationSensitivity);
                        _ram.prg_generic_term[numDisp].sensitivity = 0;
                    }
                    else if (sensore.MC200SensoreTipo == MC200Type.Vibrazione)
                    {
                        _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                        _ram.Zone[numZonaSabotaggio].durata = Convert.ToByte(sensore.DurationSensitivity);
                        Program.general.ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, 0);
                    }
                    else if (sensore.MC200SensoreTipo == MC200Type.Disabilitato)
                    {
                        Program.general.ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, 0);
                        _ram.prg_generic_term[numDisp].sensitivity = 0;
                        _ram.Zone[numZonaSabotaggio].durata = 1;
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);

                    // The own-zone fields below are written the same way as in case 13, whatever
                    // MC200SensoreTipo is.
                    _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);

                    if (sensore.Cicli == 15)
                    {
                        _ram.Zone[numDisp].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                    }

                    // CicliDouble feeds the paired zone just as Cicli feeds the own zone: 15 is
                    // stored as is, and other values are converted to a byte.
                    if (sensore.CicliDouble == 15)
                    {
                        _ram.Zone[numZonaSabotaggio].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numZonaSabotaggio].cicli = Convert.ToByte(sensore.CicliDouble);
                    }

                    _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                    _ram.Zone[numDisp].sensibilita = Program.general.SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                    _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                    _ram.Zone[numDisp].durata = Program.general.SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                    // The paired zone's durata was written in the MC200SensoreTipo branch above,
                    // and this step only changes its bit index 7, so it must stay after that
                    // branch. A TimeUnit of HundredMs passes false, and any other unit passes
                    // true.
                    if (sensore.TimeUnit == DurationTimeUnit.HundredMs)
                    {
                        _ram.Zone[numZonaSabotaggio].durata = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].durata, 7, false);
                    }
                    else
                    {
                        _ram.Zone[numZonaSabotaggio].durata = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].durata, 7, true);
                    }

                    // Fixed values: the paired zone's impulsi is 1 and sensibilita is 0. Case 10
                    // does not read the sensor's Microwave or Antimask values.
                    _ram.Zone[numZonaSabotaggio].impulsi = 1; // conta
                    _ram.Zone[numZonaSabotaggio].sensibilita = 0;

                    // fine sezione vibrazione

                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore; // singlezone
                    _ram.Terminali[numDisp].bilanciamento = (byte)4;

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                        // The paired description slot uses the same offset as the paired zone.
                        // With a Descrizione of "Porta", the own slot stores "Porta" and the
                        // paired slot "Porta_D". Both are skipped together when Descrizione is
                        // blank.
                        _ram.Descrizioni.logici[numDisp + Program.general.MAX_NUM_TERMINALI_LOGICI].descrizione = Descrizione + "_D";
                    }

                    // Both zones get the same parsed area value. A bad string throws on the first
                    // conversion, before either zone's Aree changes.
                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                        _ram.Zone[numZonaSabotaggio].Aree = Convert.ToUInt32(sAree);
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    // The paired zone uses the same bit positions as the own zone, but each flag
                    // comes from the matching Double property of the sensor rather than from
                    // OpzioniSensori. The option list therefore affects only the own zone.
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(0), sensore.IsInternaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(1), sensore.IsAutoescludibileDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(2), sensore.IsNonEscludibileDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(3), sensore.IsCampanelloDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(4), sensore.IsProvaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(5 - 5), sensore.IsAutoEscNoReincDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(6 - 5), sensore.IsNoInsSeNonProntaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(8 - 5), sensore.IsUltimaDiUscitaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(9 - 5), sensore.IsReincAlDisinsDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(10 - 5), sensore.IsRapinaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(11 - 5), sensore.IsZonaGuastoDouble);

                    break;

                case 8: // Small Acoustic 

                    // Case 8 matches case 2 except that it uses a different enrollment value and
                    // sets neither BroadcastRF bit 6 nor DisabilitaAdAreaInserita bit 5. Like case
                    // 2, it computes the paired index but writes nothing there.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));
                    Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_SMALL_REED_SW));
                    InserisciTerminale(numDisp, 0);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, true);
                    _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);

                    _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);

                    if (sensore.Cicli == 15)
                    {
                        _ram.Zone[numDisp].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                    }

                    _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                    _ram.Zone[numDisp].sensibilita = Program.general.SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                    _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                    _ram.Zone[numDisp].durata = Program.general.SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore; // singlezone
                    _ram.Terminali[numDisp].bilanciamento = (byte)1;

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                    }

                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    break;

                case 3: // Generico

                    // Case 3 gives the paired zone fixed values only. Unlike the other zone cases,
                    // it reads bilanciamento from the sensor and writes terminal level bits.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));

                    // TipoContatto 0, 1 and 2 choose the enrollment value. Any other number leaves
                    // index 0 of type_amp unchanged, though the rest of the case still runs.
                    switch (TipoContatto)
                    {
                        case 0:
                            Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_IO_1_SW));
                            break;
                        case 1:
                            Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_IO_2_SW));
                            break;
                        case 2:
                            Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_SMOKE_SW));
                            break;
                    }

                    // Index 1 of type_amp is written only for TipoContatto 0 with CodiceInterno 3:
                    // ContattoMagneticoLatoLungo stores 0 and ContattoMagneticoLatoCorto stores 1.
                    // Other MC300SensoreTipo values, and every other contact type, leave index 1
                    // as it was.
                    if (TipoContatto == 0 && sensore.CodiceInterno == 3)
                    {
                        if (sensore.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoLungo)
                        {
                            Program.general.ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(0));
                        }
                        else if (sensore.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoCorto)
                        {
                            Program.general.ImpostaNibble(1, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(1));
                        }
                    }

                    // InOut 0 and 1 both register the terminal with 0, and InOut 2 with 1. Any
                    // other InOut skips InserisciTerminale entirely, while the zone fields below
                    // are still written.
                    switch (InOut)
                    {
                        case 0:
                        case 1:
                            InserisciTerminale(numDisp, 0);
                            break;
                        case 2:
                            InserisciTerminale(numDisp, 1);
                            break;
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, true);

                    // Case 3 ignores sensore.Sensitivity and the sensor's timing values. The slot
                    // sensitivity is fixed at 10, and the paired zone gets impulsi 1, durata 1 and
                    // sensibilita 0.
                    _ram.prg_generic_term[numDisp].sensitivity = 10;
                    _ram.Zone[numZonaSabotaggio].impulsi = 1;
                    _ram.Zone[numZonaSabotaggio].durata = 1;
                    _ram.Zone[numZonaSabotaggio].sensibilita = 0;

                    // Generic writes false to indices 6 and 7 of livelli_1, Shock writes true to
                    // index 6 only, and Rollerblind writes true to index 7 only. A slot moved from
                    // Shock to Rollerblind therefore keeps index 6 as previously stored. Any other
                    // DetectorType leaves livelli_1 untouched.
                    if (sensore.DetectorType == SensorDetectorType.Generic)
                    {
                        _ram.Terminali[numDisp].livelli_1 = Program.general.SetBit(_ram.Terminali[numDisp].livelli_1, 6, false);
                        _ram.Terminali[numDisp].livelli_1 = Program.general.SetBit(_ram.Terminali[numDisp].livelli_1, 7, false);
                    }
                    else if (sensore.DetectorType == SensorDetectorType.Shock)
                    {
                        _ram.Terminali[numDisp].livelli_1 = Program.general.SetBit(_ram.Terminali[numDisp].livelli_1, 6, true);
                    }
                    else if (sensore.DetectorType == SensorDetectorType.Rollerblind)
                    {
                        _ram.Terminali[numDisp].livelli_1 = Program.general.SetBit(_ram.Terminali[numDisp].livelli_1, 7, true);
                    }

                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;
                    // bilanciamento is copied from the sensor here, while the other zone cases
                    // store the fixed 1 or 4.
                    _ram.Terminali[numDisp].bilanciamento = sensore.Bilanciamento;

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                    }

                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                    }

                    // In this case the LED, tamper and BroadcastRF bits are written after the
                    // description and areas. They touch different fields, so the order does not
                    // change the result.
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 6, sensore.BroadcastRF);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    break;

                case 25: // tripla
                case 9: // doppia

                    // Cases 25 and 9 share one body, so the two values behave the same.
                    // isDirezionale changes the enrollment value and decides whether the paired
                    // zone's detection settings are written.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));

                    if (isDirezionale)
                    {
                        Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_DT_SW));
                    }
                    else
                    {
                        Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_CURTAIN_DIR_1_SW));
                    }

                    // Registration with 3 and bilanciamento 4 match cases 10 and 11.
                    InserisciTerminale(numDisp, 3);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, true);
                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;
                    _ram.Terminali[numDisp].bilanciamento = (byte)4;
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 6, sensore.BroadcastRF);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                    // Own-zone impulsi, cycles, Tempo and Duration are written for both
                    // directional and non-directional devices.
                    _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);

                    if (sensore.Cicli == 15)
                    {
                        _ram.Zone[numDisp].cicli = 15;
                    }
                    else
                    {
                        _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                    }

                    if (sensore.CicliDouble == 15)
                    {
                        _ram.Zone[numZonaSabotaggio].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numZonaSabotaggio].cicli = Convert.ToByte(sensore.CicliDouble);
                    }

                    _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                    _ram.Zone[numDisp].sensibilita = Program.general.SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                    _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                    _ram.Zone[numDisp].durata = Program.general.SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                    // Only the non-directional path copies Sensitivity, Microwave, Antimask and
                    // Sabotaggio. A directional device keeps the slot sensitivity and the paired
                    // zone's impulsi, sensibilita and durata as already stored.
                    if (!isDirezionale)
                    {
                        _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                        _ram.Zone[numZonaSabotaggio].impulsi = Convert.ToByte(sensore.Microwave);
                        _ram.Zone[numZonaSabotaggio].sensibilita = Convert.ToByte(sensore.Antimask);
                        _ram.Zone[numZonaSabotaggio].durata = Convert.ToByte(sensore.Sabotaggio);
                    }

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                        // As in case 10, the paired slot gets the description with "_D" appended,
                        // and the paired zone gets the same areas.
                        _ram.Descrizioni.logici[numDisp + Program.general.MAX_NUM_TERMINALI_LOGICI].descrizione = Descrizione + "_D";
                    }

                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                        _ram.Zone[numZonaSabotaggio].Aree = Convert.ToUInt32(sAree);
                    }


                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(0), sensore.IsInternaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(1), sensore.IsAutoescludibileDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(2), sensore.IsNonEscludibileDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(3), sensore.IsCampanelloDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni, Convert.ToByte(4), sensore.IsProvaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(5 - 5), sensore.IsAutoEscNoReincDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(6 - 5), sensore.IsNoInsSeNonProntaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(8 - 5), sensore.IsUltimaDiUscitaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(9 - 5), sensore.IsReincAlDisinsDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(10 - 5), sensore.IsRapinaDouble);
                    _ram.Zone[numZonaSabotaggio].opzioni1 = Program.general.SetBit(_ram.Zone[numZonaSabotaggio].opzioni1, Convert.ToByte(11 - 5), sensore.IsZonaGuastoDouble);

                    break;

                case 11: // passiva infrarossi

                    // Case 11 always writes the paired zone's detection settings from the sensor,
                    // like the non-directional path of cases 9 and 25. It copies the description
                    // and areas to the paired slot but leaves the paired zone's option bits as
                    // stored.
                    numZonaSabotaggio = Convert.ToInt16(numDisp + (Program.general.MAX_NUM_TERMINALI_LOGICI));
                    Program.general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, Convert.ToByte(Program.general.WLS_ENROLL_T.ENROLL_ST_SW));
                    InserisciTerminale(numDisp, 3);

                    _ram.Zone[numZonaSabotaggio].durata = 3;
                    _ram.Zone[numDisp].tipo_zona = (byte)sensore.TipoZonaSensore;
                    _ram.Terminali[numDisp].bilanciamento = (byte)4;

                    _ram.prg_generic_term[numDisp].sensitivity = Convert.ToByte(sensore.Sensitivity);
                    _ram.Zone[numZonaSabotaggio].impulsi = Convert.ToByte(sensore.Microwave);
                    _ram.Zone[numZonaSabotaggio].sensibilita = Convert.ToByte(sensore.Antimask);
                    // This write gives the paired zone's durata its final value from Sabotaggio.
                    _ram.Zone[numZonaSabotaggio].durata = Convert.ToByte(sensore.Sabotaggio);

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 7, sensore.UsaLEDSensore);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, 7, sensore.BypassTamper);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, 5, sensore.DisabilitaAdAreaInserita);

                    _ram.Zone[numDisp].impulsi = Convert.ToByte(sensore.Impulsi);

                    if (sensore.Cicli == 15)
                    {
                        _ram.Zone[numDisp].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numDisp].cicli = Convert.ToByte(sensore.Cicli);
                    }

                    if (sensore.CicliDouble == 15)
                    {
                        _ram.Zone[numZonaSabotaggio].cicli = 15; // FOUR =0xF
                    }
                    else
                    {
                        _ram.Zone[numZonaSabotaggio].cicli = Convert.ToByte(sensore.CicliDouble);
                    }

                    _ram.Zone[numDisp].sensibilita = Convert.ToByte(sensore.Tempo);
                    _ram.Zone[numDisp].sensibilita = Program.general.SetBit(_ram.Zone[numDisp].sensibilita, 7, !sensore.TempoUnitIsSeconds);
                    _ram.Zone[numDisp].durata = Convert.ToByte(sensore.Duration);
                    _ram.Zone[numDisp].durata = Program.general.SetBit(_ram.Zone[numDisp].durata, 7, !sensore.DurationUnitIsMs);

                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.logici[numDisp].descrizione = Descrizione;
                        _ram.Descrizioni.logici[numDisp + Program.general.MAX_NUM_TERMINALI_LOGICI].descrizione = Descrizione + "_D";
                    }

                    if (sAree.Trim() != "")
                    {
                        _ram.Zone[numDisp].Aree = Convert.ToUInt32(sAree);
                        _ram.Zone[numZonaSabotaggio].Aree = Convert.ToUInt32(sAree);
                    }

                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(0), singleinterna);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(1), singleAut);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(2), singlenoexcl);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(3), singleCampanello);
                    _ram.Zone[numDisp].opzioni = Program.general.SetBit(_ram.Zone[numDisp].opzioni, Convert.ToByte(4), singlePROVA);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(5 - 5), singleautrearm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(6 - 5), singlenoinsnotready);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(8 - 5), singleexitterm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(9 - 5), singlerearmdisarm);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(10 - 5), singlerapina);
                    _ram.Zone[numDisp].opzioni1 = Program.general.SetBit(_ram.Zone[numDisp].opzioni1, Convert.ToByte(11 - 5), singleZonasorvegliata);

                    break;

                case 6: // tastiera

                    // The keyboard tables are written only when LeggiTastiereConfigurate completes
                    // with true. On false, nothing for this keyboard changes and the method
                    // returns false. This is the only await in the method, so every other device
                    // type completes without yielding.
                    if (await LeggiTastiereConfigurate())
                    {
                        // SetBit16 receives numDisp as the bit index into the Tastiere presence
                        // field, alongside the keyboard's table entries at the same index. Siren
                        // presence uses the same call on Sirene.
                        _ram.DevPresenti.Tastiere = Program.general.SetBit16(_ram.DevPresenti.Tastiere, numDisp, true);
                        // TipoTastiera is fixed at 5 and is_wireless at true for every keyboard
                        // handled here.
                        _ram.tastiere[numDisp].TipoTastiera = 5;
                        _ram.TastiereViaRadio[numDisp].is_wireless = true;
                        // IDRicevitore indexes IndirizzoRicevitore, and the value found there, not
                        // IDRicevitore itself, goes into lettore. An out-of-range IDRicevitore
                        // throws.
                        _ram.TastiereViaRadio[numDisp].lettore = Program.general.IndirizzoRicevitore[IDRicevitore];
                        // Bits 6 and 7 of flags come from BypassSupervision and BypassTamper.
                        // Keyboards do not use the option flags gathered at the top.
                        _ram.tastiere[numDisp].flags = Program.general.SetBit(_ram.tastiere[numDisp].flags, 6, sensore.BypassSupervision);
                        _ram.tastiere[numDisp].flags = Program.general.SetBit(_ram.tastiere[numDisp].flags, 7, sensore.BypassTamper);

                        //2) Stringa (Descrizione sensore) A28-39

                        if (Descrizione.Trim() != "")
                        {
                            _ram.Descrizioni.tastiere[numDisp].descrizione = Descrizione;
                        }

                        // 3) Stringa (Area) AD40-3

                        if (sAree.Trim() != "")
                        {
                            // Keyboard areas go to tastiere[numDisp].aree rather than the Zone
                            // table, with the same blank-string rule and parsing as for zones.
                            _ram.tastiere[numDisp].aree = Convert.ToUInt32(sAree);
                        }
                    }
                    else
                    {
                        // Returning false is the only signal of this failure: no exception is
                        // thrown and no field is changed for this keyboard.
                        bres = false;
                    }

                    break;

                case 5: // Sirena
                case 7:

                    // Sirens are marked present and wireless without any await or read of existing
                    // configuration. The receiver address is taken from IndirizzoRicevitore, as
                    // for keyboards.
                    _ram.DevPresenti.Sirene = Program.general.SetBit16(_ram.DevPresenti.Sirene, numDisp, true);
                    _ram.SireneViaRadio[numDisp].is_wireless = true;
                    _ram.SireneViaRadio[numDisp].lettore = Program.general.IndirizzoRicevitore[IDRicevitore];


                    // The inner switch repeats the TipoDisp check: 5 stores tipo 1 and 7 stores
                    // tipo 0. No other value can reach it, because only 5 and 7 enter this case.
                    switch (TipoDisp)
                    {
                        case 5:
                            {
                                _ram.SireneViaRadio[numDisp].tipo = 1;
                                break;
                            }
                        case 7:
                            {
                                _ram.SireneViaRadio[numDisp].tipo = (byte)0;
                                break;
                            }
                    }

                    //2) Stringa (Descrizione sirena) A9-18

                    if (Descrizione.Trim() != "")
                    {
                        // Siren entries take no areas: this case never reads sAree. Apart from the
                        // flags copied at the top, it reads nothing from sensore.
                        _ram.Descrizioni.sirene[numDisp].descrizione = Descrizione;
                    }

                    break;

                case 4: // CHIAVE

                    // As for the other types, an empty or blank sAree leaves the key's areas as
                    // they are.
                    if (sAree.Trim() != "")
                    {
                        _ram.Chiavi[numDisp].aree = Convert.ToUInt32(sAree);
                    }

                    // Keys keep their descriptions in their own table, chiavi, indexed by numDisp
                    // like the other tables.
                    if (Descrizione.Trim() != "")
                    {
                        _ram.Descrizioni.chiavi[numDisp].descrizione = Descrizione;
                    }

                    break;
            }

            // True on every path except the failed keyboard read, including unknown TipoDisp
            // values that wrote nothing.
            return bres;
        }



    }
}
