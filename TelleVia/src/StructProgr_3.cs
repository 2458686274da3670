using System;
using System.Runtime.InteropServices;

namespace TelleVia
{
    class StructProgr_3
    {
        /*********
        	 * Costanti
        	 **********/
        internal const int N_TERMINALI_MAX = 1005;
        /** max 2000 zone + 5 casi particolari */
        public const int N_ZONE_MAX = 2010;
        internal const int N_TIMERS_MAX = 40;
        internal const int N_AREE_TOT_MAX = 30;
        internal const int N_TERM_ONBOARD = 10;
        internal const int N_EXPANDER_MAX = 100;
        internal const int N_TASTIERE_MAX = 45;
        internal const int N_TASTIERE_FULL = 30;
        internal const int N_PROXI_MAX = 60;
        internal const int N_ISOLATOR_IB200_MAX = 16;
        internal const int N_CODICI_MAX = 500;
        internal const int N_TERM_EXP = 5;
        internal const int N_TERM_TAST = 2;
        internal const int N_TERM_PROXI = 1;
        internal const int N_SONDA_TEMP_MAX = 15;
        internal const int N_SCHEDE_TAPPARELLE_MAX = 30;
        internal const int N_TERM_SENS_BUS = 1;
        internal const int N_SENSORI_BUS_MAX = 180;
        internal const int N_TERM_SENS_VIDEO = 1;
        internal const int N_VIDEO_MAX = 10;
        internal const int N_TERM_STAZ_ALIM = 2;
        internal const int N_STAZ_ALIM_MAX = 10;
        internal const int N_TERM_NEBBIOGENO = 1;
        internal const int N_NEBBIOGENI_MAX = 10;
        internal const int N_TERM_VIRTUALI_MAX = 20;
        internal const int N_TERM_SONDE_TEMP = 1;
        internal const int N_TERM_BUS_READER = 1;
        internal const int N_TERM_TAPP = 4;
        internal const int NUM_CIFRE_CODICE = 6;
        internal const int N_SCENARI_MAX = 50;
        /// <summary>
        /// One get_aree_zone answer carries this many zone masks, so the full zone range is read in
        /// groups selected by quale_gruppo.
        /// </summary>
        internal const int N_AREE_ZONE_PACKET = 120;
        internal const int N_ZONES_TERMINAL = 2;
        internal const int N_TERM_LEGGIBILI_MAX = 20;
        internal const int N_FLEX10R_MAX = 30;
        internal const int SIZE_DISP_LETTORI = 8;
        internal const int SIZE_PERIF = 14;
        internal const int N_SIRENE = 10;
        /// <summary>
        /// Matches the 126-byte masks elsewhere only loosely; the answer masks uscite_attive and
        /// uscite_effettive are 127 bytes each, so keep these in step by hand when the terminal
        /// count changes.
        /// </summary>
        internal const int N_BIT_TERMINALI_MAX = 126;
        internal const int N_BIT_SIRENE = 2;
        internal const int N_CHAR_DESCR = 16;
        internal const int N_OUT_FIXED = 5;
        internal const int N_TERM_LEGGIBILI_ABSOLUTE = 80;
        /// <summary>
        /// Upper bound on outputs driven by one multiple-activation request;
        /// attiva_uscite_multiple_query_t sizes its array to this value.
        /// </summary>
        internal const int N_USCITE_ATTIVABILI_CONTEMPORANEAMENTE = 200;

        /*********
        	 * Tipi
        	 **********/

        internal struct CommandCheckBatt {
        	/// <summary>
        	/// Fixed five-byte frame: command, three padding bytes, checksum. Keep the padding so
        	/// the checksum stays at the last byte.
        	/// </summary>
        	byte Command;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        	byte[] Empty;
        	byte Cksum;
        }

        internal struct CommandStateSupplier {
        	/// <summary>
        	/// Fields are read in declaration order from the supplier frame; reordering or retyping
        	/// any of them shifts every later measurement.
        	/// </summary>
        	byte command;
        	byte command_n;
        	ushort batt_charger_temperature;
        	ushort diodes_temperature;
        	ushort battery_temperature;
        	ushort R_BATT;
        	ushort V_BATT;
        	ushort I_SOURCE_BATT;
        	ushort I_CHARGE_BATT;
        	ushort I_OUT;
        	ushort V_OUT;
        	ushort V_SW;
        	T_FaultRegister FaultRegister;
        	T_StatusRegister StatusRegister;
        	/// <summary>
        	/// Two-byte checksum closes the frame, unlike the one-byte checksum of
        	/// CommandCheckBatt.
        	/// </summary>
        	ushort Cksum;
        }

        /// Tipo di Terminale
        internal enum E_TERMINALS_T : byte {
        	INPUT_T,	///< Terminale virtuale per soli ingressi
        	OUTPUT_T,	///< Terminale virtuale per soli Uscite
        	IN_OUT,	///< Terminale reale, con 2 ingressi ed un'uscita. Normale Tastiera
        	TERM_DOUBLE,	///< Terminale reale, con 4 ingressi ed un'uscita. Isolator o altri terminali avanzati
        	TERM_NULLO,
        	OUT_DIMMING,	///< Terminale con uscita dimming O DAC
        	OUT_DAC,	///< Terminale con uscita dimming O DAC
        	OUT_ANALOG,	///< Terminale output con uscita analogica
        	OUT_NOT_ENABLED	///< Uscita terminale dimming non abilitata con jumper
        }

        /// identificazione del tipo di azione svolta su una uscita  .</br>
        ///
        internal enum OUTPUT_ACT_T : byte {
        	OUTPUT_ACT_OFF,	///< spegni uscita ON_OFF.
        	OUTPUT_ACT_ON,	///< accendi uscita ON_OFF
        	OUTPUT_ACT_FORCE_ON,	///< accendi uscita anche se gia' accesa a livelli
        	/// <summary>
        	/// No comment in the source; by position it carries the value 3.
        	/// </summary>
        	OUTPUT_ACT_TOGGLE,
        	OUTPUT_ACT_FLASH,	///< toggle e off dopo un tempo configurabile in programmazione
        	OUTPUT_ACT_TAPP_APERTA,
        	OUTPUT_ACT_TAPP_CHIUSA,
        	OUTPUT_ACT_TAPP_META,
        	OUTPUT_ACT_TAPP_1_4,
        	OUTPUT_ACT_TAPP_3_4
        }

        /// Tipo di risultato di una richiesta di comando di attivazione uscita. </br>
        /// Già valorizzato lato android.
        internal enum OUTPUT_RESULT_T : byte {
        	OUTPUT_ACTIVATED,	///< comando di attivazione della porta avvenuto
        	OUTPUT_DEACTIVATED,	///< comando di disattivazione della porta avvenuto
        	OUTPUT_ALREADY_ACTIVATED,	///< È stato inviato un comando di attivazione quando l'uscita è già attiva
        	OUTPUT_ALREADY_DEACTIVATED,	///< È stato inviato un comando di disattivazione quando l'uscita è già disattiva
        	OUTPUT_DISABLED_ON_CODE,	///< Il codice usato non è abilitato all'attivazione di questa uscita
        	OUTPUT_TERMINAL_NOT_VALID,
        	OUTPUT_TERMINAL_IS_NOT_OUTPUT	///< I rispettivi tipi hanno il significato descritto.
        }

        /// </typedef RES_CODE_TYPE_T
        ///
        /// type of code answer codes, that is code identified ok, disabled or unknown </p>
        ///
        internal enum RES_CODE_TYPE_T : byte {
        	CODE_TYPE_VALID,	///< valido e abilitato
        	CODE_TYPE_ALL,
        	CODE_TYPE_NOT_IDENTIFIED,	///< non riconosciuto
        	CODE_TYPE_DISABLED	///< riconosciuto ma disabilitato
        }

        /// answer result types
        internal enum RES_INSERIMENTO_T : byte {
        	RES_INS_DONE,	///< done
        	RES_INS_FAIL,	///< failed
        	RES_INS_CODE_NOT_IDENTIFIED,	///< code not identified
        	RES_INS_CODE_DISABLED,	///< code disabled
        	RES_INS_NOT_READY_ZONES,	///< there are not ready zones
        	RES_INS_NOT_MATCH_PARTITIONS	///< code and requested partitions not match
        }

        /// answer result types
        internal enum RES_MEMRESET_T : byte {
        	RES_RESET_DONE,	///< done
        	RES_RESET_NO_PARTITION
        }

        /// answer codes to actions
        internal enum STOP_ACTION_ANSW_TYPE_T {
        	STOP_ACTION_ANSW_COMMAND_EXECUTED,	///< command executed
        	STOP_ACTION_ANSW_COMMAND_REJECTED
        }

        /// stop action type
        internal enum STOP_ACTION_TYPE_T : byte {
        	STOP_ACTION_NO_ACTION,
        	STOP_ACTION_STOP_ALARMS,	///< stop all alarms
        	STOP_ACTION_STOP_TELEPHONE,
        	STOP_ACTION_RESET_MEMORY
        }

        /// le possibili modalità di inserimento delle aree
        internal enum TYPE_INS_AREE_T : byte {
        	INS_AREE_NULL,	///< area non inserita
        	INS_AREE_AWAY,	///< inserita in modo totale
        	INS_AREE_STAY,	///< inserita in modo parziale
        	INS_AREE_INSTANT,	///< inserita in modo istantaneo
        	INS_AREE_DISARM,	///< è in fase di disinserimento
        	INS_AREE_END	///< non inserita ma ha le memorie
        }

        /// enum per stato tempo reale area
        internal enum TYPE_RT_AREE_T : byte {
        	RIPOSO,	///< tutto ok
        	ALLARME,	///< allarme in atto
        	SABOTAGGIO	///< sabotaggio in atto
        }

        /// <summary>
        /// Two views of one 16-bit register. The word and the 2 bytes share the same space, so
        /// the marshalled size is two bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 2)]
        internal struct T_FaultRegister {
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        	ushort[] by_int;
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] by_byte;	///< fault register access
        }

        /// General fault flags.
        internal struct T_GeneralFaultFlags {
        	byte byte0;	///< general supplier fault flags
        	byte byte1;	///< general supplier fault flags
        	byte byte2;	///< general supplier fault flags
        	byte byte3;	///< general supplier fault flags
        }

        [StructLayout(LayoutKind.Explicit, Size = 2)]
        internal struct T_StatusRegister {
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        	ushort[] by_int;
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] by_byte;
        }

        /// Supplier answer.
        /// It represents the status register, the general faults and all the measured values.
        /// THIS MUST CORRESPOND TO THE SAME STRUCTURE DECLARED ON CUBEMX.
        ///
        [StructLayout(LayoutKind.Explicit, Size = 28)]
        internal struct T_SupplierAnswer {
        	/// <summary>
        	/// The 14 words and the 28 bytes share the same space, giving 28 bytes on
        	/// the wire; the header asks that this layout match the supplier side exactly.
        	/// </summary>
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        	ushort[] by_int;
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        	byte[] by_byte;
        }

        /// Response type to a bypass command. </br>
        /// Already filled at android.
        ///
        internal enum ZONE_BYPASS_ANSWER_T : byte {
        	ZONE_ALREADY_BYPASSED,	///< This terminal is already bypassed on the BYPASS_FIRST command
        	ZONE_ALREADY_UNBYPASSED,	///< This terminal is already unbypassed on the UNBYPASS_FIRST command
        	ZONE_BYPASS_DONE,	///< BYPASS is successful
        	ZONE_UNBYPASS_DONE,	///< UNBYPASS is successful
        	ZONE_NOT_BYPASSED,	///< try to activate BYPASS_SECOND when the first bypass is not already active
        	ZONE_TERMINAL_NOT_VALID	///< Terminal index is out of range
        }

        /// identification of bypass type
        ///
        internal enum ZONE_BYPASS_T : byte {
        	ZONE_BYPASS_FIRST,	///< first BYPASS
        	ZONE_BYPASS_SECOND,	///< second BYPASS
        	ZONE_UNBYPASS_FIRST,	///< first UNBYPASS
        	ZONE_UNBYPASS_SECOND	///< second UNBYPASS
        }

        internal struct api_stato_tapparella_t {
        	azione_tapparella_t azione_in_corso;
        	posizione_tapparella_t posizione_attuale;
        	t_tapp_options opzioni;
        }

        internal struct aree {
        	TYPE_RT_AREE_T stato_rt;	///< stato tempo reale (enum)
        	TYPE_INS_AREE_T stato;	///< stato inserimento (enum) leggi dai Documenti per la descrizione dei valori
        	memory_t memorie;	///< memorie (enum + maschera)
        }

        internal struct arm_scenario_answer_t {
        	code_type_answer_t code_type_answer;
        	/// <summary>
        	/// 252 bytes used as a zone list; the same size appears in every not-ready and per-area
        	/// zone answer.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 252)]
        	internal byte[] zones_not_ready;	///< array of zones not ready
        	RES_INSERIMENTO_T result;
        }

        internal struct arm_scenario_query_t {
        	byte quale_scenario;
        	/// <summary>
        	/// Nonzero asks the panel to arm despite not-ready zones, as the name implies; the
        	/// panel decides.
        	/// </summary>
        	byte forza_inserimento;
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        }

        /// answer to the request of insertion in partitions
        ///
        /// the answer contains the result only: done, fail, timeout or
        /// the list of too violated zones
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct arming_answer_t {
        	code_type_answer_t code_type_answer;
        	RES_INSERIMENTO_T result;
        }

        internal struct arming_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	/// <summary>
        	/// One mode per area, 30 entries to match N_AREE_TOT_MAX; each is one byte.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        	TYPE_INS_AREE_T[] modo;	///< modalità di inserimento per ogni area
        }

        internal struct attiva_uscite_multiple_answer_t {
        	byte dummy;
        }

        internal struct attiva_uscite_multiple_query_t {
        	code_type_answer_t code_type_answer;
        	/// <summary>
        	/// Sized by N_USCITE_ATTIVABILI_CONTEMPORANEAMENTE; each entry is a two-byte output
        	/// number plus a one-byte value.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        	t_single_out_dimm[] single_out_scenario;
        }

        internal struct azione_tapparella_t {
        	byte azione_tapparella;	///< Attenzione è descritta come una bit field presente nel file di definizione delle tapparelle.
        }

        /// <summary>
        /// Marked Flags, but area_valida (0x0F) is the union of the four memory bits, not a
        /// separate flag; test it to know whether any memory is set.
        /// </summary>
        [Flags]
        internal enum bit : byte {
        	mem_allarme = 0x1,
        	mem_sabotaggio = 0x2,
        	mem_corto = 0x4,
        	mem_guasto = 0x8,
        	area_valida = 0x0F
        }

        /// <summary>
        /// Twenty-six 16-bit fields in fixed order; each position maps to one supplier fault, so
        /// keep the order.
        /// </summary>
        internal struct by_bit {
        	ushort res_interna_batt;
        	ushort short_circuit_batt;
        	ushort disconnected_batt;
        	ushort power_overload;
        	ushort power_over_heated;
        	ushort gnd_fault;
        	ushort overvoltage_1;
        	ushort overvoltage_2;
        	ushort overvoltage_3;
        	ushort overvoltage_bus;
        	ushort undervoltage_1;
        	ushort undervoltage_2;
        	ushort undervoltage_3;
        	ushort undervoltage_bus;
        	ushort short_circuit_1;
        	ushort short_circuit_2;
        	ushort short_circuit_3;
        	ushort short_circuit_bus;
        	ushort overload_1;
        	ushort overload_2;
        	ushort overload_3;
        	ushort overload_bus;
        	ushort not_answer_supplier;
        	/// <summary>
        	/// Placeholder that keeps the following fields at their positions.
        	/// </summary>
        	ushort empty;
        	ushort mains_fault;
        	ushort batt_low_voltage;
        }

        /// <summary>
        /// Bit masks for byte 0 of flags_stato_t; each value is one bit of the received byte.
        /// </summary>
        [Flags]
        internal enum byte0 : byte {
        	s_disponibile_1 = 0x01,
        	s_disponibile_2 = 0x02,
        	s_low_battery = 0x04,
        	s_guasto_rete = 0x08,
        	s_no_linetel = 0x10,
        	s_jam_radio = 0x20,
        	s_low_bat_wls = 0x40,
        	s_ev_scomparsa_wls = 0x80
        }

        [Flags]
        internal enum byte1 : byte {
        	s_guasto_gsm = 0x01,
        	s_sensore_sporco = 0x02,
        	s_zone_guasto = 0x04,
        	s_sirene = 0x08,
        	s_alimentatore = 0x10,
        	s_tastiere_radio = 0x20,
        	s_scomp_sab = 0x40,
        	s_scomp_internet = 0x80
        }

        /// <summary>
        /// Byte 4 of the status flags; bytes 2 and 3 are covered by free_1.
        /// </summary>
        [Flags]
        internal enum byte4 : byte {
        	s_sovratensione_a1 = 0x01,
        	s_sovratensione_a2 = 0x02,
        	s_sovratensione_a3 = 0x04,
        	s_sovratensione_bus = 0x08,
        	s_sottotensione_a1 = 0x10,
        	s_sottotensione_a2 = 0x20,
        	s_sottotensione_a3 = 0x40,
        	s_sottotensione_bus = 0x80
        }

        [Flags]
        internal enum byte5 : byte {
        	s_cortocircuito_a1 = 0x01,
        	s_cortocircuito_a2 = 0x02,
        	s_cortocircuito_a3 = 0x04,
        	s_cortocircuito_bus = 0x08,
        	s_sovracorrente_a1 = 0x10,
        	s_sovracorrente_a2 = 0x20,
        	s_sovracorrente_a3 = 0x40,
        	s_sovracorrente_bus = 0x80
        }

        [Flags]
        internal enum byte6 : byte {
        	s_antistrappo_centrale = 0x01,
        	s_antiapertura_centrale = 0x02,
        	s_connessione_internet = 0x04,	///< c'è connessionme internet in centrale
        	s_ponticello_servizio = 0x08,
        	s_centrale_in_prog = 0x10,
        	s_smartlogos_presente = 0x20,	///< c'è smartlogos
        	s_res_interna_batt = 0x40,
        	s_corto_circuito_batt = 0x80
        }

        [Flags]
        internal enum byte7 : byte {
        	s_disconnessione_batt = 0x01,
        	s_sovraccarico_alim = 0x02,
        	s_sovratemperatura_alim = 0x04,
        	s_difetto_di_terra = 0x08,
        	s_in_programmazione = 0x10,
        	s_wifi_presente = 0x20,	///< Supervisione WiFi abilitata e attiva
        	s_abilitata_e_attiva = 0x40,
        	s_free_5 = 0x80
        }

        /// <summary>
        /// No Pack given, so the ushort and byte take default alignment; the marshalled struct is
        /// padded to four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct change_pin_answer_t {
        	ushort index_modified;	///< codici
        	byte esito;	///< result
        }

        /// <summary>
        /// 2 + 6 + 6 + 1 + 9 bytes of fields; the trailing dummy fills the frame to a fixed length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct change_pin_query_t {
        	ushort index;	///< modified code
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] old_pin;	///< old code, as declared in common structures with STM32
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] new_pin;	///< new code
        	byte is_installer;	///< is installer code
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        	byte[] dummy;
        }

        /// \brief code type answering structure
        ///
        /// answer
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        internal struct code_type_answer_t {
        	RES_CODE_TYPE_T code_type;	///< code type
        	/// <summary>
        	/// Padding byte that places code_index on an even offset.
        	/// </summary>
        	byte dummy;	///< not used
        	ushort code_index;	///< code index
        	/// <summary>
        	/// One bit per area; 30 areas fit in the 32-bit mask.
        	/// </summary>
        	uint code_mask_aree;	///< code enabled partitions directly linked inside the answer
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] pin;	///< pin entered
        }

        internal struct code_type_query_t {
        	pin_com_code_t code;	///< code
        }

        /// answer for get_dac_values
        ///
        /// this answer contains the power, the current and the power factor
        internal struct dac_answ_t {
        	ushort power;
        	ushort current;
        	byte power_factor;
        	byte spare;
        }

        /// \brief structure of answer to get_dati_app
        ///
        /// the answer containing the definition of the full partition structure, the result
        /// of last arming action and the result of the last performed scenario
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 860, CharSet = CharSet.Unicode)]
        internal struct dati_app_answer_t {
        	code_type_answer_t code_type_answer;
        	stato_aree_answer_t aree;
        	scenario_answer_t scenario;
        	status_answer_t status;
        	get_dati_termostato_answer_t termostato;
        	t_descr descr_primo_scenario;
        	t_descr descr_prima_uscita;
        	t_descr descr_primo_termostato;
        	t_descr descr_prima_zona_in_allarme;
        	t_descr descr_prima_area_inserita;
        	byte dimmer_value;	///< dimmer value
        	/// <summary>
        	/// Echoes index_sonda from the query so the answer names which probe its temperature
        	/// refers to.
        	/// </summary>
        	byte index_sonda;	///< setted by BUS_READER in the query
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 127)]
        	byte[] uscite_attive;	///< data about activated perypheral
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 127)]
        	byte[] uscite_effettive;	///< mask of effetctive outs
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        	api_stato_tapparella_t[] stato_tapparelle;	///< status of tapparelle
        	ushort ingressi_in_programmazione;	///< status of autolearned terminals
        	/// <summary>
        	/// 64-bit mask, one bit per terminal.
        	/// </summary>
        	ulong tast_term_abilitati;	///< autolearned terminals enabled for keypad
        }

        /// query for this tag is TAG_DATI_APP
        ///
        /// when this tag is received we should answer with a rich message of data
        internal struct dati_app_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	byte index_sonda;	///< index of the requested sonda temp
        }

        /// <summary>
        /// 16 bytes of status flags: bytes 0, 1, 4, 5, 6, 7 are typed; 2 and 3 are reserved by
        /// free_1.
        /// </summary>
        internal struct flags_stato_t {
        	byte0 _byte0;
        	byte1 _byte1;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] free_1;
        	byte4 _byte4;
        	byte5 _byte5;
        	byte6 _byte6;
        	byte7 _byte7;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] s_user_options;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] s_stato_centrale;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] s_free_6;
        }

        internal struct get_aree_tast_answer_t {
        	uint mask_aree_tast;	///< mascera delle aree disponibili alla tastiera
        }

        internal struct get_aree_tast_query_t {
        	byte quale_tastiera;	///< quale tastiera
        }

        internal struct get_aree_zone_answer_t {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        	uint[] mask_aree_zone;	///< maschera di 30 bit per ogni zona, che indica le aree di appartenenza
        }

        internal struct get_aree_zone_query_t {
        	byte quale_gruppo;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct get_dati_termostato_answer_t {
        	code_type_answer_t code_type_answer;
        	/// <summary>
        	/// Eight bytes give 64 bits, enough for the 45 thermostats in the temperature array.
        	/// </summary>
        	ulong stato;	///< stato su 8 byte, ogni bit indica un termostato
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 45)]
        	ushort[] temperatura;
        }

        internal struct get_dati_termostato_query_t {
        	code_type_query_t code;
        }

        internal struct get_ev_all_sab_rt_answer_t {
        	internal code_type_answer_t code_type_answer;
        	/// <summary>
        	/// 377 bytes of bits cover 3016 positions, above N_ZONE_MAX.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 377)]
        	internal byte[] zones_enabled;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 377)]
        	internal byte[] zones_all_sab;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        	internal byte[] dummy;
        }

        internal struct get_ev_all_sab_rt_query_t {
        	internal code_type_query_t code;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        	internal byte[] dummy;
        }

        internal struct get_logger_rules_answer_t {
        	/// <summary>
        	/// Address and size pairs locate blocks in the panel's memory for later reads.
        	/// </summary>
        	uint filter_logger_address;	///< filter eventi
        	uint filter_logger_size;	///< eventi filter size
        	uint max_ev_values_address;	///< max_**** values
        	uint max_ev_values_size;
        	uint software_data_address;	///< software data
        	uint software_data_size;
        }

        internal struct get_logger_rules_query_t {
        	byte dummy;	///< not used
        }

        internal struct get_peripheral_answer_t {
        	t_disp_presenti disp_connessi;	///< read devices
        	t_disp_presenti disp_presenti;	///< authorized devices
        }

        internal struct get_power_values_answer_t {
        	T_SupplierAnswer supplier_answer;	///< Supplier answer
        	T_GeneralFaultFlags faults;	///< General faults
        	ushort tensione_aux_1;	///< AUX1 voltage
        	ushort tensione_aux_2;	///< AUX2 voltage
        	ushort tensione_aux_3;	///< AUX3 voltage
        	ushort tensione_bus;	///< BUS voltage
        	ushort corrente_aux_1;	///< AUX1 current
        	ushort corrente_aux_2;	///< AUX2 current
        	ushort corrente_aux_3;	///< AUX3 current
        	ushort corrente_bus;	///< BUS current
        }

        internal struct get_power_values_query_t {
        	byte dummy;
        }

        /// <summary>
        /// 80 entries to match N_TERM_LEGGIBILI_ABSOLUTE; the query lists the 80 terminal numbers
        /// in the same order.
        /// </summary>
        internal struct get_random_terminal_80_answer_t {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        	term_answ_t[] data;	///< data
        }

        internal struct get_random_terminal_80_query_t {
        	code_type_answer_t code_type_answer;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        	ushort[] term;
        }

        /// answer to the request of devices status
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct get_stato_disp_answer_t {
        	code_type_answer_t code_type_answer;
        	t_disp_presenti disp_presenti;	///< present peripherals
        	t_disp_scomparsi disp_scomparsi;	///< peripherals that disappeared
        	t_disp_sabotati disp_sabotati;	///< sabotaged peripheral
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] user_tast_enable;	///< keypads abilitate per ogni utente
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        	byte[] user_proxi_enable;	///< lettori prox abilitatia per ogni utenet
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] tastiere_wls_presenti;	///< set di tastiere wls enrolled
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sirene_wls_presenti;
        }

        /// query for stato_disp function ID SEND_GET_STATO_DISP^
        ///
        /// the function returns the status of all the devices
        internal struct get_stato_disp_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct get_timers_answer_t {
        	code_type_answer_t code_type_answer;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] timers_activated;	///< timers activated
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] timers_enabled;	///< timers enables
        }

        /// query of get_timers function ID SEND_GET_TIMERS^
        ///
        /// the function gets the timers status on the answer
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct get_timers_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct get_wifi_nets_answer_t {
        	uint esito;	///< result
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
        	byte[] reti;	///< networks data
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct get_wifi_nets_query_t {
        	/// <summary>
        	/// Zero returns the last stored scan instead of waiting for a new one.
        	/// </summary>
        	uint timeout;	///< the time to wait for finding the networks. When 0 the central returns the last stored values
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        	byte[] dummy;
        }

        internal struct get_zone_da_aree_answer_t {
        	code_type_answer_t code_type_answer;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 252)]
        	byte[] zones;	///< answer zones list
        }

        /// tag query for get_zone_da_area
        ///
        /// Query structure for get_zone_da_area when the bit zone is not set
        internal struct get_zone_da_aree_query_t {
        	code_type_query_t code;
        	ushort quale;	///< requested partitions
        }

        internal struct get_zone_nonpronte_answer_t {
        	code_type_answer_t code_type_answer;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 252)]
        	public byte[] zones_not_ready;	///< all not ready zones
        }

        /// get zone non pronte query
        internal struct get_zone_nonpronte_query_t {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        	byte[] modo_ins;	///< insert mode
        	/// <summary>
        	/// Only the first byte is read.
        	/// </summary>
        	byte quale_scenario;	///< solo il primo byte è usato
        	/// <summary>
        	/// 0 selects RT, 1 selects SB; note scenario_query_t uses 1 and 2 for the same modes.
        	/// </summary>
        	byte modo;	///< RT=0, SB=1
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        }

        internal struct identify {
        	ushort is_a_pin;	///< pin or key
        	ushort dummy;
        	ushort pin_index;	///< identified code
        }

        /// answer from info centrale.
        internal struct info_centrale_answer_t {
        	info_centrale_t info;	///< general informations
        }

        /// this answer doesn't carry the code informations,
        /// because the server is not logged in to any partition group
        /// The query of this function contains a dummy byte and doesn't need the
        /// code informations
        internal struct info_centrale_query_t {
        	byte dummy;
        }

        internal struct info_centrale_t {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        	byte[] serial_number;	///< serial number
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        	byte[] descrizione;	///< central description
        	ushort brand;	///< brand of the central
        }

        internal struct io {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	zone_answ_t[] zona;	///< We need n°2 zone to code an IO. The second one has a value greater than zero only when the io is used by a tastiera isolator
        	dac_answ_t dac_answ;	///< IO as output dimming has no zone, and the answer contains the DAC parameters
        }

        internal struct leggi_logger_answer_t {
        	/// <summary>
        	/// Head and tail index a ring of n_logger_elements entries of size_of_element bytes at
        	/// logger_address; equal pointers conventionally mean empty.
        	/// </summary>
        	ushort log_head;	///< logger head pointer
        	ushort log_tail;	///< logger tail pointer
        	ushort size_of_element;	///< size of a single logger element
        	uint logger_address;	///< address of logger table
        	uint n_logger_elements;	///< number of logger elements
        }

        internal struct leggi_logger_query_t {
        	byte dummy;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct manage_wifi_answer_t {
        	/// <summary>
        	/// Greater than zero when an enrollment ended by timeout.
        	/// </summary>
        	byte timeout;	///< timeout is greater than zero when an enrollment procedure fails for timeout
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        	byte[] dummy;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct manage_wifi_query_t {
        	ushort funzione;	///< function request
        	ushort power;	///< power to set for wifi modulator
        	/// <summary>
        	/// Fixed buffers for ssid and password; shorter values must be padded and longer ones
        	/// do not fit.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        	byte[] ssid;	///< ssid of the selected central
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        	byte[] password;	///< password of the selected central
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        	byte[] bssid;	///< bssid of selected central
        	uint ip;
        	uint subnet;
        	uint gateway;
        	uint dns;	///< network informations
        	byte flags;	///< options
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        	byte[] dummy;
        }

        /// Memoria di aree.
        /// Questa struttura e' definita per facilitare la lettura/modifica delle diverse
        /// flag di allarme area.
        [StructLayout(LayoutKind.Explicit)]
        internal struct memory_t {
        	[FieldOffset(0)]
        	byte raw;
        	[FieldOffset(0)]
        	bit _bit;
        }

        internal struct nib_io_t {
        	byte nib_lo;	///< primo nibble (stato canale pari)
        	byte nib_hi;	///< secondo nibble (stato canale dispari)
        }

        /// <summary>
        /// an_value and type share one byte: an analog level or an OUTPUT_ACT_T action, depending
        /// on the output kind.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct output_value_t {
        	[FieldOffset(0)]
        	byte an_value;
        	[FieldOffset(0)]
        	OUTPUT_ACT_T type;
        }

        internal struct panel_attiva_uscita_answer_t {
        	code_type_answer_t code_type_answer;
        	OUTPUT_RESULT_T output_result;
        	byte free;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct panel_attiva_uscita_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	ushort quale;	///< output terminal number
        	output_value_t value;	///< type of command
        	/// <summary>
        	/// Must be sent as 0 for compatibility.
        	/// </summary>
        	byte free;	///< write '0' to extend compatibility
        }

        internal struct panel_bypass_zones_answer_t {
        	code_type_answer_t code_type_answer;
        	ZONE_BYPASS_ANSWER_T esito;	///< answer of bypass
        	byte free;
        }

        /// Query structure for panel_bypass_zones
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct panel_bypass_zones_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	ushort term_number;	///< terminal number
        	ZONE_BYPASS_T bypass;	///< type of bypass
        	byte free;
        }

        internal struct panel_status_answer_t {
        	nib_io_t status;	///< stato di tutti gli ingressi su nibble
        }

        internal struct panel_status_query_t {
        	byte dummy;
        }

        /// <summary>
        /// Explicit size pins the PIN block to exactly six bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 6)]
        internal struct pin_com_code_t {
        	[FieldOffset(0)]
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] pin;	///< pin code
        }

        internal struct posizione_tapparella_t {
        	byte percentuale;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct resetmem_answer_t {
        	code_type_answer_t code_type_answer;
        	RES_MEMRESET_T result;
        }

        /// Query structure for resetmem
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct resetmem_query_t {
        	code_type_query_t code;
        	uint mask_aree;	///< partitions to stop
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct scenario_answer_t {
        	/// <summary>
        	/// Placed before the code answer, unlike the other answers; Pack = 1 keeps it at offset
        	/// 0.
        	/// </summary>
        	ushort scenario_main;	///< last used scenario
        	code_type_answer_t code_type_answer;
        	/// <summary>
        	/// Seven bytes give 56 bits, enough for the 50 scenarios of N_SCENARI_MAX.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        	byte[] scenarios_map;	///< enabled code scenarios map
        }

        /// query for scenario function is TAG_SCENARIO
        ///
        /// this tag send the command to activate an enabled scenario
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct scenario_query_t {
        	uint mask_aree;	///< enabled partitions
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	/// <summary>
        	/// 1 selects RT and 2 selects SB here.
        	/// </summary>
        	byte modo;	///< modes (1=RT, 2=SB)
        }

        /// query of stato_aree function ID SEND_STATO_AREE /n
        ///
        /// the answer of this function contains all the partition statuses
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct stato_aree_answer_t {
        	code_type_answer_t code_type_answer;
        	/// <summary>
        	/// 30 entries, one per area as in N_AREE_TOT_MAX; each is three bytes.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        	aree[] _aree;	///< definizione delle aree
        }

        /// query of stato_aree function ID SEND_STATO_AREE /n
        ///
        /// the function returns the status of the enabled partitions
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct stato_aree_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        }

        internal struct status_answer_t {
        	flags_stato_t flags;	///< status flags
        	ushort tensione_alim;	///< general status values
        	ushort tensione_batteria;	///< battery voltage
        	ushort tensione_aux_1;	///< AUX1 voltage
        	ushort tensione_aux_2;	///< AUX2 voltage
        	ushort tensione_aux_3;	///< AUX3 voltage
        	ushort tensione_bus;	///< BUS voltage
        	ushort corrente_aux_1;	///< AUX1 current
        	ushort corrente_aux_2;	///< AUX2 current
        	ushort corrente_aux_3;	///< AUX3 current
        	ushort corrente_bus;	///< BUS current
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] free;	///< free field for compatibility
        	/// <summary>
        	/// Six bytes give 48 bits, enough for the 40 timers of N_TIMERS_MAX.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] stato_timers;	///< status of timers
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        	byte[] abil_timers;	///< timers enabled for the user
        }

        /// not used
        internal struct status_query_t {
        	byte dummy;
        }

        /// answer structure for stop_actions
        ///
        /// the answer contains the result when the command is executed or rejected
        internal struct stop_actions_answer_t {
        	code_type_answer_t code_type_answer;
        	STOP_ACTION_ANSW_TYPE_T esito;
        }

        /// Query structure for stop_actions
        ///
        /// the structure contains the command send to the server to command him
        internal struct stop_actions_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	uint mask_aree;	///< partitions to stop
        	STOP_ACTION_TYPE_T action;	///< stop action type
        }

        internal struct t_descr {
        	/// <summary>
        	/// Sixteen bytes, N_CHAR_DESCR; not terminated when all bytes are used.
        	/// </summary>
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        	byte[] descr;
        }

        /// <summary>
        /// Bit masks per device class; this layout is shared with t_disp_scomparsi and
        /// t_disp_sabotati, so change all three together.
        /// </summary>
        internal struct t_disp_presenti {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        	byte[] lett;	///< 8 lettori di prossimità
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        	byte[] exp;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] tast;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sirene;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sl_bus;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
        	byte[] sensore;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] video;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sonda_temp;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] tapparelle;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] flex10_r;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] nebbiogeno;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] staz_alimentazione;
        }

        internal struct t_disp_sabotati {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        	byte[] lett;	///< 8 lettori di prossimità
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        	byte[] exp;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] tast;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sirene;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sl_bus;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
        	byte[] sensore;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] video;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sonda_temp;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] tapparelle;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] flex10_r;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] nebbiogeno;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] staz_alimentazione;
        }

        internal struct t_disp_scomparsi {
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        	byte[] lett;	///< 8 lettori di prossimità
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        	byte[] exp;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] tast;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sirene;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sl_bus;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
        	byte[] sensore;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] video;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] sonda_temp;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] tapparelle;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        	byte[] flex10_r;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] nebbiogeno;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	byte[] staz_alimentazione;
        }

        internal struct t_single_out_dimm {
        	ushort uscita;
        	byte valore;
        }

        internal struct t_tapp_options {
        	ushort tapp_options;
        }

        internal struct term_answ_t {
        	E_TERMINALS_T tipo;	///< terminal type
        	byte val_analogico;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        	zone_answ_t[] zona;	///< terminal zone
        }

        internal struct terminal_answer_t {
        	code_type_answer_t code_type_answer;
        	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        	term_answ_t[] data;	///< data
        }

        internal struct terminal_query_t {
        	code_type_query_t code;	///< code, as declared in common structures with STM32
        	/// <summary>
        	/// Inclusive range is assumed by the names; the answer carries at most 20 terminals,
        	/// N_TERM_LEGGIBILI_MAX, so wider ranges need several requests.
        	/// </summary>
        	ushort da;	///< initial terminal index
        	ushort a;	///< final terminal index
        }

        internal struct zone_answ_flags_t {
        	byte byte1;	///< zone bit fields
        	byte byte2;	///< zone bit fields
        }

        /// zone answer
        ///
        /// this structure answer to a zone status request
        internal struct zone_answ_t {
        	zone_answ_flags_t zone_answ_flags;	///< answer deails
        	byte stato;	///< current status
        	byte spare;
        }
    }
    
}
