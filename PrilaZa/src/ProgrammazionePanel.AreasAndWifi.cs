/*
 * Reads and writes a panel's area settings, area and arming-mode descriptions, arming modes, Wi-Fi
 * settings and logical terminal data over the serial port, moving bytes between device memory and
 * the `_ram` model. Each Leggi method calls `read_d_d` at an address taken from `mappaRam` and
 * unpacks fixed-size records into `_ram`. Each Scrivi method packs `_ram` fields into a byte
 * buffer and passes it to `write_d_d`. Methods taking `quale` handle every record at once when it
 * equals `PROGRAMMAZIONE_GLOB`, or else one record at base address plus record size times `quale`.
 * Description text sits at an address that is first read as a 4-byte little-endian pointer and
 * cached in `mappaRam`, so that read must come before the text transfer.
 */
using PrilaZa.Models;
using MvvmHelpers;
using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using static PrilaZa.Program.general;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {

#region [Common procedures]

/// <summary>
/// Loads area timings and option flags from the `eep_prg_aree` block into `_ram.Aree`. It returns
/// false when no port is set or the read fails, and shows an error message only in the second case.
/// </summary>
private async Task<bool> LeggiPartizioni(int quale)
{
// Starts at 255 so `ris` counts as a failure until a transfer result is stored in it.
byte ris = 255;
// Without a defined port no transfer is tried, and no error message is shown.
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
byte[] temp = null;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
temp = new byte[mappaRam.MAX_NUM_STRUCT_PARTIZIONI];
// One transfer fetches the records of all areas as a single contiguous block.
ris = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_PARTIZIONI, mappaRam.eep_prg_aree,
mappaRam.MAX_NUM_STRUCT_PARTIZIONI, Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
// Record i starts at i * `MAX_NUM_DATI_PARTIZIONI`, and each field sits at a fixed `PART_POS_*`
// offset inside it. With a record size N, area 2's exit time is read from byte 2N +
// `PART_POS_USCITA`.
for (byte i = 0; i < Program.general.MAX_NUM_PARTIZIONI; i++)
{
_ram.Aree[i].tempo_uscita = temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_USCITA];
_ram.Aree[i].tempo_ingresso = temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_IST_ING];
_ram.Aree[i].tempo_ingresso2 = temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_IST_ING2];
_ram.Aree[i].tempo_preavviso = temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_PRE_ALLARME];
// `tempo_and` is never taken from the device; it is always reset to 0 here.
_ram.Aree[i].tempo_and = 0;
_ram.Aree[i].tempo_ronda = temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_RONDA];
_ram.Aree[i].timer = temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_TIMER_AUTOINSERIMENTO];

#region --- [Dalle opzioni: autoreset]
// The three flags share one options byte, each in its own bit. `Convert.ToByte` turns the bool
// from `IsBitSet` into 1 or 0.
_ram.Aree[i].opzioni.autoreset = Convert.ToByte(Program.general.IsBitSet(temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI], Program.general.PART_AUTORESET));
_ram.Aree[i].opzioni.self_arm = Convert.ToByte(Program.general.IsBitSet(temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI], Program.general.PART_SELF_ARM));
_ram.Aree[i].opzioni.reset_tel = Convert.ToByte(Program.general.IsBitSet(temp[i * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI], Program.general.PART_RESET_TEL));
#endregion

}
}
else
{
// Reads report failures with 0 as the last argument to `MessaggioErrore`, while the write methods
// below pass 1.
MessaggioErrore("{0x0117}", ris, 0);
return false;
}
}
else
{
// Single-area path: only one record is fetched, so field offsets are used without the i *
// record-size term.
temp = new byte[(int)Program.general.MAX_NUM_DATI_PARTIZIONI];
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
// Area `quale` begins `MAX_NUM_DATI_PARTIZIONI * quale` bytes past the block start. Area 3 with
// record size N is read from `eep_prg_aree` + 3N.
ris = await read_d_d(temp, (int)Program.general.MAX_NUM_DATI_PARTIZIONI, mappaRam.eep_prg_aree +
(Program.general.MAX_NUM_DATI_PARTIZIONI * quale), (int)Program.general.MAX_NUM_DATI_PARTIZIONI, Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
_ram.Aree[quale].tempo_uscita = temp[Program.general.PART_POS_USCITA];
_ram.Aree[quale].tempo_ingresso = temp[Program.general.PART_POS_IST_ING];
_ram.Aree[quale].tempo_ingresso2 = temp[Program.general.PART_POS_IST_ING2];
_ram.Aree[quale].tempo_preavviso = temp[Program.general.PART_POS_PRE_ALLARME];
_ram.Aree[quale].tempo_and = 0;
_ram.Aree[quale].tempo_ronda = temp[Program.general.PART_POS_RONDA];
_ram.Aree[quale].timer = temp[Program.general.PART_POS_TIMER_AUTOINSERIMENTO];

#region --- [Dalle opzioni: autoreset]
_ram.Aree[quale].opzioni.autoreset = Convert.ToByte(Program.general.IsBitSet(temp[Program.general.PART_OPZIONI], Program.general.PART_AUTORESET));
_ram.Aree[quale].opzioni.self_arm = Convert.ToByte(Program.general.IsBitSet(temp[Program.general.PART_OPZIONI], Program.general.PART_SELF_ARM));
_ram.Aree[quale].opzioni.reset_tel = Convert.ToByte(Program.general.IsBitSet(temp[Program.general.PART_OPZIONI], Program.general.PART_RESET_TEL));
#endregion

}
else
{
MessaggioErrore("{0x0118}", ris, 0);
return false;
}
}
return true;
}

/// <summary>
/// Reads the panel's 50-byte description from `exf_peppe_data`, decodes it with `MyGetString` and
/// trims surrounding whitespace before storing it in `_ram.Centrale`.
/// </summary>
private async Task<bool> LeggiDescrizioneCentrale()
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;

byte[] temp = new byte[50];
ris = await read_d_d(temp, 50, mappaRam.exf_peppe_data, 50, Program.general.PROG_INST,
0, PortaSeriale);
if (ris == 0)
{
_ram.Centrale.Descrizione = MyGetString(temp, 0, 50).Trim();
}
else
{
MessaggioErrore("{0x0306}", ris, 0);
return false;
}
return true;
}

/// <summary>
/// Loads area names. It first reads the 4-byte pointer at `k_sw_str_aree`, then reads the names
/// from the address that pointer gives.
/// </summary>
private async Task<bool> LeggiDescrizioniAree(int quale)
{
byte ris = 255;
System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
byte[] temp = null, add = null;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
temp = new byte[mappaRam.MAX_NUM_DESCRIZIONI_AREE];
add = new byte[4];
// The pointer read passes `IDLE` where the text reads pass `PROG_INST`.
ris = await read_d_d(add, 4, mappaRam.k_sw_str_aree, 4, Program.general.IDLE, 0, PortaSeriale);
if (ris == 0)
{
// Assembles the pointer low byte first: bytes 0x10, 0x20, 0x00, 0x00 give 0x2010. The value is
// kept in `mappaRam.descrizioni_aree` for later reads and writes.
mappaRam.descrizioni_aree = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);
ris = await read_d_d(temp, mappaRam.MAX_NUM_DESCRIZIONI_AREE, mappaRam.descrizioni_aree,
mappaRam.MAX_NUM_DESCRIZIONI_AREE, Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
for (byte i = 0; i < Program.general.MAX_NUM_PARTIZIONI; i++)
{
// Name i is the slice starting at i * `MAX_NUM_DESCRIZIONI_AREE`, with the same length as each
// stride.
_ram.Descrizioni.aree[i].descrizione = MyGetString(temp, i * Program.general.MAX_NUM_DESCRIZIONI_AREE, Program.general.MAX_NUM_DESCRIZIONI_AREE).Trim();
}
}
else
{
MessaggioErrore("{0x0306}", ris, 0);
return false;
}
}
else
{
MessaggioErrore("{0x0307}", ris, 0);
return false;
}
}
else
{
// In this branch the roles swap: `temp` holds the 4 pointer bytes and `add` holds the name text.
add = new byte[Program.general.MAX_NUM_DESCRIZIONI_AREE];
temp = new byte[4];
ris = await read_d_d(temp, 4, mappaRam.k_sw_str_aree, 4, Program.general.IDLE, 0, PortaSeriale);
if (ris == 0)
{
mappaRam.descrizioni_aree = temp[0] + (temp[1] << 8) + (temp[2] << 16) + (temp[3] << 24);
// Offsets from the pointer by name size times `quale`, so only one name's bytes are fetched.
ris = await read_d_d(add, Program.general.MAX_NUM_DESCRIZIONI_AREE, mappaRam.descrizioni_aree + (Program.general.MAX_NUM_DESCRIZIONI_AREE * quale), Program.general.MAX_NUM_DESCRIZIONI_AREE,
Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
_ram.Descrizioni.aree[quale].descrizione = MyGetString(add, 0, Program.general.MAX_NUM_DESCRIZIONI_AREE);
}
else
{
MessaggioErrore("{0x0308}", ris, 0);
return false;
}
}
else
{
MessaggioErrore("{0x0309}", ris, 0);
return false;
}
}
return true;
}

#region [PARTIZIONI]
/// <summary>
/// Packs `_ram.Aree` into the device record layout and writes it to `eep_prg_aree`, for all areas
/// or for one area.
/// </summary>
private async Task<bool> ScriviPartizioni(int quale)
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;

byte[] val = null;
byte f;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
// The buffer holds one record per entry of `LstAree`, and the loop runs over the same count. A
// time value of 128 is stored as 0 for the exit and both entry times. The `tempo_and` slot is
// always written as 0, and the other timings are copied unchanged.
val = new byte[Program.general.MAX_NUM_DATI_PARTIZIONI * _programmazione.ProgAree.LstAree.Count];
for (f = 0; f < _programmazione.ProgAree.LstAree.Count; f++)
{
// Tempo uscita partizioni
if (_ram.Aree[f].tempo_uscita == 128)
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_USCITA] = 0;
else
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_USCITA] = _ram.Aree[f].tempo_uscita;
// Tempo ingresso partizioni
if (_ram.Aree[f].tempo_ingresso == 128)
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_IST_ING] = 0;
else
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_IST_ING] = _ram.Aree[f].tempo_ingresso;
// Tempo ingresso 2 partizioni
if (_ram.Aree[f].tempo_ingresso2 == 128)
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_IST_ING2] = 0;
else
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_IST_ING2] = _ram.Aree[f].tempo_ingresso2;
// Tempo preavviso partizioni
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_PRE_ALLARME] = _ram.Aree[f].tempo_preavviso;
// tempo_and
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_TEMPO_AND] = 0;
// Tempo ronda partizioni
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_RONDA] = _ram.Aree[f].tempo_ronda;
// Timer instrad.
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_POS_TIMER_AUTOINSERIMENTO] = _ram.Aree[f].timer;
// PART_POS_OPZIONI - Reset
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI] = Program.general.SetBit(val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI], Program.general.PART_AUTORESET, Convert.ToBoolean(_ram.Aree[f].opzioni.autoreset));
// Each `SetBit` reads back the byte written by the previous call, so all three flags add up in one
// options byte that starts at 0 from the new array.
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI] = Program.general.SetBit(val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI], Program.general.PART_SELF_ARM, Convert.ToBoolean(_ram.Aree[f].opzioni.self_arm));
val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI] = Program.general.SetBit(val[f * Program.general.MAX_NUM_DATI_PARTIZIONI + Program.general.PART_OPZIONI], Program.general.PART_RESET_TEL, Convert.ToBoolean(_ram.Aree[f].opzioni.reset_tel));
}
// The port is checked again right before the transfer, after the buffer has been built.
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
// Writes the whole packed block from the start of `eep_prg_aree`.
ris = await write_d_d(val, mappaRam.MAX_NUM_STRUCT_PARTIZIONI, mappaRam.eep_prg_aree, mappaRam.MAX_NUM_STRUCT_PARTIZIONI, Program.general.PROG_INST, 0, PortaSeriale);

if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0121}", ris, 1);
return false;
}
}
else
{
// A newly allocated record is all zeros, so slots not assigned below, such as the `tempo_and`
// position, are sent as 0.
byte[] temp = new byte[(int)Program.general.MAX_NUM_DATI_PARTIZIONI];
// Tempo uscita partizioni
if (_ram.Aree[quale].tempo_uscita == 128)
temp[Program.general.PART_POS_USCITA] = 0;
else
temp[Program.general.PART_POS_USCITA] = _ram.Aree[quale].tempo_uscita;
// Tempo ingresso partizioni
if (_ram.Aree[quale].tempo_ingresso == 128)
temp[Program.general.PART_POS_IST_ING] = 0;
else
temp[Program.general.PART_POS_IST_ING] = _ram.Aree[quale].tempo_ingresso;
// Tempo ingresso 2 partizioni
if (_ram.Aree[quale].tempo_ingresso2 == 128)
temp[Program.general.PART_POS_IST_ING2] = 0;
else
temp[Program.general.PART_POS_IST_ING2] = _ram.Aree[quale].tempo_ingresso2;
// Tempo preavviso partizioni
temp[Program.general.PART_POS_PRE_ALLARME] = _ram.Aree[quale].tempo_preavviso;
// Tempo ronda partizioni
temp[Program.general.PART_POS_RONDA] = _ram.Aree[quale].tempo_ronda;
// Timer instrad.
temp[Program.general.PART_POS_TIMER_AUTOINSERIMENTO] = _ram.Aree[quale].timer;
// PART_POS_OPZIONI - Reset
temp[Program.general.PART_OPZIONI] = Program.general.SetBit(temp[Program.general.PART_OPZIONI], Program.general.PART_AUTORESET, Convert.ToBoolean(_ram.Aree[quale].opzioni.autoreset));
// The same chained bit updates as the global path, applied to the single record's options byte.
temp[Program.general.PART_OPZIONI] = Program.general.SetBit(temp[Program.general.PART_OPZIONI], Program.general.PART_SELF_ARM, Convert.ToBoolean(_ram.Aree[quale].opzioni.self_arm));
temp[Program.general.PART_OPZIONI] = Program.general.SetBit(temp[Program.general.PART_OPZIONI], Program.general.PART_RESET_TEL, Convert.ToBoolean(_ram.Aree[quale].opzioni.reset_tel));

if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
// The address uses the same offset as the single-area read, so a record read by
// `LeggiPartizioni(quale)` is written back to the same place.
ris = await write_d_d(temp, (int)Program.general.MAX_NUM_DATI_PARTIZIONI, mappaRam.eep_prg_aree + (Program.general.MAX_NUM_DATI_PARTIZIONI * quale),
(int)Program.general.MAX_NUM_DATI_PARTIZIONI, Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0122}", ris, 1);
return false;
}

}
}

/// <summary>
/// Writes area names. Each name is converted to fixed-length bytes, then the text pointer is read
/// before the bytes are written at the address it gives.
/// </summary>
private async Task<bool> ScriviDescrizioniAree(int quale)
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
byte[] wTemp = null, add = null;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
// Descrizioni
wTemp = new byte[_programmazione.ProgAree.LstAree.Count * Program.general.MAX_NUM_DESCRIZIONI_AREE];
// This array is replaced on each pass by the array that `MyGetBytes` returns, so its first
// allocation is never filled.
byte[] bDescrAree = new byte[Program.general.MAX_NUM_DESCRIZIONI_AREE];
for (byte i = 0; i < _programmazione.ProgAree.LstAree.Count; i++)
{
// Each name becomes exactly `MAX_NUM_DESCRIZIONI_AREE` bytes and is copied into slot i, so name 1
// fills bytes size through 2*size-1.
bDescrAree = MyGetBytes(_ram.Descrizioni.aree[i].descrizione, Program.general.MAX_NUM_DESCRIZIONI_AREE);
for (byte f = 0; f < Program.general.MAX_NUM_DESCRIZIONI_AREE; f++)
wTemp[Program.general.MAX_NUM_DESCRIZIONI_AREE * i + f] = bDescrAree[f];
}
// The pointer is read again on every write rather than taken from `mappaRam`, which also refreshes
// the cached value.
add = new byte[4];
ris = await read_d_d(add, 4, mappaRam.k_sw_str_aree, 4, Program.general.IDLE, 0, PortaSeriale);
if (ris == 0)
{
mappaRam.descrizioni_aree = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);
// Writes the packed names starting at the pointed-to address.
ris = await write_d_d(wTemp, mappaRam.MAX_NUM_DESCRIZIONI_AREE, mappaRam.descrizioni_aree, mappaRam.MAX_NUM_DESCRIZIONI_AREE,
Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0310}", ris, 1);
return false;
}
}
else
{
MessaggioErrore("{0x0311}", ris, 1);
return false;
}
}
else
{
add = new byte[Program.general.MAX_NUM_DESCRIZIONI_AREE];
// This replaces the array allocated just above with the encoded name.
add = MyGetBytes(_ram.Descrizioni.aree[quale].descrizione, Program.general.MAX_NUM_DESCRIZIONI_AREE);

// `wTemp` is reused here only for the 4 pointer bytes.
wTemp = new byte[4];
ris = await read_d_d(wTemp, 4, mappaRam.k_sw_str_aree, 4, Program.general.IDLE, 0, PortaSeriale);
if (ris == 0)
{
mappaRam.descrizioni_aree = wTemp[0] + (wTemp[1] << 8) + (wTemp[2] << 16) + (wTemp[3] << 24);
// Writes just this name at pointer + size * `quale`, the same offset that `LeggiDescrizioniAree`
// reads from.
ris = await write_d_d(add, Program.general.MAX_NUM_DESCRIZIONI_AREE, mappaRam.descrizioni_aree + (Program.general.MAX_NUM_DESCRIZIONI_AREE * quale), Program.general.MAX_NUM_DESCRIZIONI_AREE,
Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0312}", ris, 1);
return false;
}
}
else
{
MessaggioErrore("{0x0313}", ris, 1);
return false;
}
}
}
#endregion

#region [INSERIMENTI]
/// <summary>
/// Loads arming-mode records from `exf_prg_scenari`. Unlike the area methods, it passes
/// `idCentraleCloud` through to `read_d_d`.
/// </summary>
private async Task<bool> LeggiModiInserimento(int quale, int idCentraleCloud)
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;

byte[] temp = null;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
temp = new byte[mappaRam.MAX_NUM_STRUCT_MODI_INS];
ris = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_MODI_INS, mappaRam.exf_prg_scenari, mappaRam.MAX_NUM_STRUCT_MODI_INS,
Program.general.PROG_INST, 0, PortaSeriale, idCentraleCloud);
if (ris == 0)
{
// Each mode record starts with `MAX_NUM_PARTIZIONI` / 2 + 1 `modo` bytes and ends with the icon
// byte and then the output byte. With 8 areas, integer division gives 4 + 1 = 5 `modo` bytes.
for (byte i = 0; i < Program.general.MAX_NUM_MODI_INS; i++)
{
for (byte f = 0; f < Program.general.MAX_NUM_PARTIZIONI / 2 + 1; f++)
{
_ram.ModoIns[i].modo[f] = temp[i * Program.general.MAX_NUM_DATI_MODI_INS + f];
}
// (i + 1) * size - 2 is the second-to-last byte of record i, and - 1 is its last byte.
_ram.ModoIns[i].icona = temp[(i + 1) * Program.general.MAX_NUM_DATI_MODI_INS - 2];
_ram.ModoIns[i].uscita = temp[(i + 1) * Program.general.MAX_NUM_DATI_MODI_INS - 1];
}
}
else
{
MessaggioErrore("{0x0127}", ris, 0);
return false;
}
}
else
{
temp = new byte[(int)Program.general.MAX_NUM_DATI_MODI_INS];
// Fetches just one mode record, at the base address plus record size times `quale`.
ris = await read_d_d(temp, (int)Program.general.MAX_NUM_DATI_MODI_INS, mappaRam.exf_prg_scenari + (Program.general.MAX_NUM_DATI_MODI_INS * quale), (int)Program.general.MAX_NUM_DATI_MODI_INS,
Program.general.PROG_INST, 0, PortaSeriale, idCentraleCloud);
if (ris == 0)
{
for (byte f = 0; f < Program.general.MAX_NUM_PARTIZIONI / 2 + 1; f++)
{
_ram.ModoIns[quale].modo[f] = temp[f];
}
// Icon and output are taken from the last two bytes of the single record, the same layout as the
// global path.
_ram.ModoIns[quale].icona = temp[Program.general.MAX_NUM_DATI_MODI_INS - 2];
_ram.ModoIns[quale].uscita = temp[Program.general.MAX_NUM_DATI_MODI_INS - 1];
}
else
{
MessaggioErrore("{0x0128}", ris, 0);
return false;
}
}
return true;
}

/// <summary>
/// Loads arming-mode names through the pointer at `k_sw_str_mod_ins`, with the same two-step read
/// as the area names, passing `idCentraleCloud` to every read.
/// </summary>
private async Task<bool> LeggiDescrizioniModins(int quale, int idCentraleCloud)
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
byte[] temp = null, add = null;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
temp = new byte[mappaRam.MAX_NUM_DESCRIZIONI_MOD_INS];
add = new byte[4];
ris = await read_d_d(add, 4, mappaRam.k_sw_str_mod_ins, 4, Program.general.IDLE, 0, PortaSeriale, idCentraleCloud);
if (ris == 0)
{
// The pointer is assembled low byte first and cached in `mappaRam.descrizioni_mod_ins`.
mappaRam.descrizioni_mod_ins = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);
ris = await read_d_d(temp, mappaRam.MAX_NUM_DESCRIZIONI_MOD_INS, mappaRam.descrizioni_mod_ins, mappaRam.MAX_NUM_DESCRIZIONI_MOD_INS,
Program.general.PROG_INST, 0, PortaSeriale, idCentraleCloud);
if (ris == 0)
{
for (byte i = 0; i < Program.general.MAX_NUM_MODI_INS; i++)
{
// Name i comes from the slice at i * `MAX_NUM_DESCRIZIONI_MOD_INS`. It is not trimmed, unlike the
// area names read in the global path.
_ram.Descrizioni.modins[i].descrizione = MyGetString(temp, i * Program.general.MAX_NUM_DESCRIZIONI_MOD_INS, Program.general.MAX_NUM_DESCRIZIONI_MOD_INS);
}
}
else
{
MessaggioErrore("{0x0378}", ris, 0);
return false;
}
}
else
{
MessaggioErrore("{0x0379}", ris, 0);
return false;
}
}
else
{
// Here `add` receives the name and `temp` the 4 pointer bytes.
add = new byte[Program.general.MAX_NUM_DESCRIZIONI_MOD_INS];
temp = new byte[4];
ris = await read_d_d(temp, 4, mappaRam.k_sw_str_mod_ins, 4, Program.general.IDLE, 0, PortaSeriale, idCentraleCloud);
if (ris == 0)
{
mappaRam.descrizioni_mod_ins = temp[0] + (temp[1] << 8) + (temp[2] << 16) + (temp[3] << 24);
ris = await read_d_d(add, Program.general.MAX_NUM_DESCRIZIONI_MOD_INS, mappaRam.descrizioni_mod_ins + (Program.general.MAX_NUM_DESCRIZIONI_MOD_INS * quale), Program.general.MAX_NUM_DESCRIZIONI_MOD_INS,
Program.general.PROG_INST, 0, PortaSeriale, idCentraleCloud);
if (ris == 0)
{
_ram.Descrizioni.modins[quale].descrizione = MyGetString(add, 0, Program.general.MAX_NUM_DESCRIZIONI_MOD_INS);
}
else
{
MessaggioErrore("{0x0380}", ris, 0);
return false;
}
}
else
{
MessaggioErrore("{0x0381}", ris, 0);
return false;
}
}
return true;
}

/// <summary>
/// Packs `_ram.ModoIns` into mode records, using the layout `LeggiModiInserimento` reads, and
/// writes them to `exf_prg_scenari`.
/// </summary>
private async Task<bool> ScriviModiInserimento(int quale)
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;

byte[] temp = null;
byte i, j;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
temp = new byte[mappaRam.MAX_NUM_STRUCT_MODI_INS];
for (i = 0; i < Program.general.MAX_NUM_MODI_INS; i++)
{
for (j = 0; j < Program.general.MAX_NUM_PARTIZIONI / 2 + 1; j++)
{
temp[i * Program.general.MAX_NUM_DATI_MODI_INS + j] = _ram.ModoIns[i].modo[j];
}
// Icon and output go into the last two bytes of record i. Bytes between the `modo` data and these
// two stay 0.
temp[(i + 1) * Program.general.MAX_NUM_DATI_MODI_INS - 2] = _ram.ModoIns[i].icona;
temp[(i + 1) * Program.general.MAX_NUM_DATI_MODI_INS - 1] = (byte)Convert.ToByte(_ram.ModoIns[i].uscita);
}

string json = JsonConvert.SerializeObject(temp);


// No `idCentraleCloud` is passed on this write, unlike the reads above.
ris = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_MODI_INS, mappaRam.exf_prg_scenari, mappaRam.MAX_NUM_STRUCT_MODI_INS,
Program.general.PROG_INST, 0, PortaSeriale);

if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0129}", ris, 1);
return false;
}
}
else
{
// A fresh zeroed record is built, so only `modo`, icon and output carry data.
temp = new byte[(int)Program.general.MAX_NUM_DATI_MODI_INS];
for (j = 0; j < Program.general.MAX_NUM_PARTIZIONI / 2 + 1; j++)
{
temp[j] = _ram.ModoIns[quale].modo[j];
}
temp[Program.general.MAX_NUM_DATI_MODI_INS - 2] = _ram.ModoIns[quale].icona;
temp[Program.general.MAX_NUM_DATI_MODI_INS - 1] = (byte)Convert.ToByte(_ram.ModoIns[quale].uscita);

// Writes to the same offset that the single-mode read uses.
ris = await write_d_d(temp, (int)Program.general.MAX_NUM_DATI_MODI_INS, mappaRam.exf_prg_scenari + (Program.general.MAX_NUM_DATI_MODI_INS * quale),
(int)Program.general.MAX_NUM_DATI_MODI_INS, Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0130}", ris, 1);
return false;
}
}
}

/// <summary>
/// Writes arming-mode names. It encodes each name to fixed length, then reads the text pointer and
/// writes the names at the address it gives.
/// </summary>
private async Task<bool> ScriviDescrizioniModins(int quale)
{
byte ris = 255;
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
byte[] temp = null, add = null;
if (quale == Program.general.PROGRAMMAZIONE_GLOB)
{
temp = new byte[mappaRam.MAX_NUM_DESCRIZIONI_MOD_INS];
byte[] bDescrAree = new byte[Program.general.MAX_NUM_DESCRIZIONI_MOD_INS];
// The loop runs over `MAX_NUM_MODI_INS`, not over a list count, so every mode slot is written.
for (byte i = 0; i < Program.general.MAX_NUM_MODI_INS; i++)
{
bDescrAree = MyGetBytes(_ram.Descrizioni.modins[i].descrizione, Program.general.MAX_NUM_DESCRIZIONI_MOD_INS);
for (byte f = 0; f < Program.general.MAX_NUM_DESCRIZIONI_MOD_INS; f++)
temp[Program.general.MAX_NUM_DESCRIZIONI_MOD_INS * i + f] = bDescrAree[f];
}
add = new byte[4];
// The pointer is re-read and re-cached before the write.
ris = await read_d_d(add, 4, mappaRam.k_sw_str_mod_ins, 4, Program.general.IDLE, 0, PortaSeriale);
if (ris == 0)
{
mappaRam.descrizioni_mod_ins = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);
ris = await write_d_d(temp, mappaRam.MAX_NUM_DESCRIZIONI_MOD_INS, mappaRam.descrizioni_mod_ins, mappaRam.MAX_NUM_DESCRIZIONI_MOD_INS,
Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0382}", ris, 1);
return false;
}
}
else
{
MessaggioErrore("{0x0383}", ris, 1);
return false;
}
}
else
{
add = new byte[Program.general.MAX_NUM_DESCRIZIONI_MOD_INS];
// Replaces the array allocated just above with the encoded name.
add = MyGetBytes(_ram.Descrizioni.modins[quale].descrizione, Program.general.MAX_NUM_DESCRIZIONI_MOD_INS);

temp = new byte[4];
ris = await read_d_d(temp, 4, mappaRam.k_sw_str_mod_ins, 4, Program.general.IDLE, 0, PortaSeriale);
if (ris == 0)
{
mappaRam.descrizioni_mod_ins = temp[0] + (temp[1] << 8) + (temp[2] << 16) + (temp[3] << 24);
// Writes only name `quale`, at pointer + size * `quale`.
ris = await write_d_d(add, Program.general.MAX_NUM_DESCRIZIONI_MOD_INS, mappaRam.descrizioni_mod_ins + (Program.general.MAX_NUM_DESCRIZIONI_MOD_INS * quale), Program.general.MAX_NUM_DESCRIZIONI_MOD_INS,
Program.general.PROG_INST, 0, PortaSeriale);
if (ris == 0)
{
return true;
}
else
{ // errore in comunicazine seriale
MessaggioErrore("{0x0384}", ris, 1);
return false;
}
}
else
{
MessaggioErrore("{0x0385}", ris, 1);
return false;
}
}
}
#endregion

#region [WIFI]

/// <summary>
/// Loads the Wi-Fi settings from one block at `exf_prg_wifi` into `_ram.WifiSettings`. Fields are
/// sliced at fixed byte offsets, the same 0, 100, 200 and 204 positions that
/// `ScriviImpostazioniWifi` writes to. A failed block read returns false with no error message.
/// </summary>
private async Task<bool> LeggiImpostazioniWifi()
{
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
// The block length is the sum of the SSID size, two 50-byte text fields, a 4-byte field, the MAC
// length plus 2, and 6 bytes for the three 16-bit values.
int len = mappaRam.SSID_NAME_SIZE + 50 + 50 + 4 + mappaRam.MAC_ADDRESS_LENGTH + 2 + 6;
byte[] temp = new byte[len];
System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
byte[] tempActive;

tempActive = new byte[6];
await read_d_d(tempActive, 6, mappaRam.eep_options, 6, Program.general.PROG_INST, 0, PortaSeriale);
Program.general.IsBitSet(tempActive[5], 6);

// Each string is trimmed after decoding. The verify URL is taken from offset 150 and the security
// text from 200, for 50 and 4 bytes.
if (await read_d_d(temp, (int)len, mappaRam.exf_prg_wifi, len, Program.general.PROG_INST, 0, PortaSeriale) == 0)
{
_ram.WifiSettings.ssid_name = MyGetString(temp, 0, Program.general.SSID_NAME_SIZE).Trim();
_ram.WifiSettings.password = MyGetString(temp, (ushort)Program.general.SSID_NAME_SIZE, 50).Trim();
_ram.WifiSettings.internet_verify_url = MyGetString(temp, (ushort)150, 50).Trim();
_ram.WifiSettings.sicurezza = MyGetString(temp, (ushort)200, 4).Trim();
_ram.WifiSettings.bssid = MyGetString(temp, (ushort)204, (byte)(Program.general.MAC_ADDRESS_LENGTH + 2)).Trim();
// `BitConverter` reads the 16-bit values in the platform's byte order, from offsets 212, 214 and
// 216.
_ram.WifiSettings.internet_verify_port = BitConverter.ToUInt16(temp, 212);
_ram.WifiSettings.internet_verify_period = BitConverter.ToUInt16(temp, 214);
_ram.WifiSettings.power = BitConverter.ToUInt16(temp, 216);

}
else
{
return false;
}

return true;
}

/// <summary>
/// Before any Wi-Fi data is written, this sets bit 6 of byte 5 in the 6-byte options block through
/// a read-modify-write. If that read or write fails, it returns false and leaves the Wi-Fi data
/// untouched.
/// </summary>
private async Task<bool> ScriviImpostazioniWifi()
{
if (PortaSeriale == Program.general.PORTA_NON_DEFINITA) return false;
byte[] temp = new byte[6];
if (await read_d_d(temp, 6, mappaRam.eep_options, 6, Program.general.PROG_INST, 0, PortaSeriale) != 0) return false;
// Only that bit changes; the other bits and bytes read back from the device are written back as
// they were.
temp[5] = Program.general.SetBit(temp[5], 6, true);
if (await write_d_d(temp, 6, mappaRam.eep_options, 6, Program.general.PROG_INST, 0, PortaSeriale) != 0) return false;
int len = mappaRam.SSID_NAME_SIZE + mappaRam.WIFI_PWD_SIZE + mappaRam.WIFI_VERIFY_URL_SIZE + mappaRam.WIFI_SECURITY_SIZE + mappaRam.MAC_ADDRESS_LENGTH;

byte[] temp1 = new byte[mappaRam.SSID_NAME_SIZE];
byte[] temp2 = new byte[mappaRam.WIFI_PWD_SIZE];
byte[] temp4 = new byte[mappaRam.WIFI_SECURITY_SIZE];
byte[] temp5 = new byte[Program.general.MAC_ADDRESS_LENGTH + 2];

// A terminating zero is appended so the text ends inside its 100-byte field. The password gets the
// same treatment in its 50-byte field.
temp1 = MyGetBytes(_ram.WifiSettings.ssid_name + "\0", (byte)100);
temp2 = MyGetBytes(_ram.WifiSettings.password + "\0", (byte)50);
// The security text gets no terminator and is encoded to exactly 4 bytes.
temp4 = MyGetBytes(_ram.WifiSettings.sicurezza, (byte)4);
// The `bssid` field is sent as all zeros, whatever `_ram` holds.
for (int i = 0; i < Program.general.MAC_ADDRESS_LENGTH + 2; i++)
{
temp5[i] = 0;
}

// Four writes follow in a chain: SSID at offset 0, password at 100, security at 200 and `bssid` at
// 204. Each runs only if the previous one returned 0. The verify URL, port, period and power slots
// are not written.
int res = await write_d_d(temp1, 100, mappaRam.exf_prg_wifi, 100, Program.general.PROG_INST, 0, PortaSeriale);

if (res == 0)
{
res = await write_d_d(temp2, 50, mappaRam.exf_prg_wifi + 100,
50, Program.general.PROG_INST, 0, PortaSeriale);
if (res == 0)
{
res = await write_d_d(temp4, 4, mappaRam.exf_prg_wifi + 200,
4, Program.general.PROG_INST, 0, PortaSeriale);
if (res == 0)
{
res = await write_d_d(temp5, Program.general.MAC_ADDRESS_LENGTH + 2, mappaRam.exf_prg_wifi + 204,
Program.general.MAC_ADDRESS_LENGTH + 2, Program.general.PROG_INST, 0, PortaSeriale);
if (res == 0)
{
return true;
}
else
{
return false;
}
}
else
{
return false;
}
}
else
{
return false;
}
}
else
{
return false;
}
}

#endregion
#endregion

#region [INGRESSI/USCITE LOGICHE]

/// <summary>
/// Reads the raw logical-terminal records from `exf_prg_terminals` into a `RetValuePanel`. The
/// caller must check `res`, since no port check or error message happens here.
/// </summary>
public async Task<RetValuePanel> LeggiTerminaliLogici()
{
RetValuePanel ret = new RetValuePanel();
ret.res = 0;
ret.temp = new byte[Program.general.MAX_NUM_TERMINALI_LOGICI * Program.general.MAX_NUM_DATI_TERMINALI];
ret.res = await read_d_d(ret.temp, Program.general.MAX_NUM_TERMINALI_LOGICI * Program.general.MAX_NUM_DATI_TERMINALI, mappaRam.exf_prg_terminals, Program.general.MAX_NUM_TERMINALI_LOGICI * Program.general.MAX_NUM_DATI_TERMINALI, Program.general.PROG_INST, 0, PortaSeriale);
return ret;
}

/// <summary>
/// Reads terminal descriptions: a 4-byte pointer at `k_sw_str_zone`, then 2 * 16 bytes per logical
/// terminal from the address it gives.
/// </summary>
public async Task<RetValuePanel> LeggiTerminaliDescr()
{
// lettura ingressi dalla centrale
RetValuePanel ret = new RetValuePanel();
ret.res = 0;
byte[] wRet = new byte[4];
int add = 0;
ret.res = await read_d_d(wRet, 4, mappaRam.k_sw_str_zone, 4, Program.general.IDLE, 0, PortaSeriale);
// The pointer is assembled low byte first even when the read failed. In that case it goes unused,
// because of the return just below.
add = wRet[0] + (wRet[1] << 8) + (wRet[2] << 16) + (wRet[3] << 24);
// The buffer is allocated before the failure check, so a caller seeing a nonzero `res` still gets
// a zero-filled array rather than null.
ret.temp = new byte[Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * 16];
if (ret.res != 0) return ret;
// `res` ends up holding the text read's result, or the pointer read's result if the method
// returned early.
ret.res = await read_d_d(ret.temp, Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * 16, add, Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * 16, Program.general.PROG_INST, 0, PortaSeriale);

return ret;
}
#endregion
}
}
