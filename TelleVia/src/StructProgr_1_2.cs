/*
 * Describes, as nested types of StructProgr_1_2, the byte layouts of the commands, queries and
 * answers exchanged with a panel's firmware, so that the marshaler can copy each struct to or from
 * a raw buffer. There are no methods. Each layout comes from field order, StructLayout packing and
 * ByValArray lengths, and most of those lengths derive from the constants at the top. Many queries
 * embed code_type_query_t, a six-byte PIN, and many answers open with code_type_answer_t, a
 * 14-byte result header. Enums give the one-byte codes carried in those fields, and the [Flags]
 * enums name the bits of single status bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace TelleVia
{
    /// <summary>
    /// Declares no fields or methods of its own; it is only a container for the nested layouts and
    /// constants.
    /// </summary>
    internal class StructProgr_1_2
    {
        /// <summary>Commands whose number differs in the firmware 1 and 2 layouts.</summary>
        internal enum TalmenexPrimeCommands : ulong
        {
            /// <summary>
            /// Each value is the number carried for that command, so changing one changes which
            /// command the firmware receives.
            /// </summary>
            INS_COMANDO_ARM_SCENARIO = 12,
            INS_COMANDO_GET_ZONE_NONPRONTE = 26,
        }

        #region Constants
        /// <summary>
        /// Constants used in SizeConst fix array lengths in the marshaled layouts. Changing one
        /// changes the byte size and the later field offsets of every struct that uses it. For
        /// example, N_ZONE_MAX gives N_ZONE_MAX / 8 + 1 = 61 bytes for both zones_not_ready maps.
        /// </summary>
        internal const int N_TERMINALI_MAX        = 240;
        public const int N_ZONE_MAX             = 480;
        /// <summary>
        /// Sizes both timer maps in get_timers_answer_t at 40 / 8 + 1 = 6 bytes each, 48 bits for
        /// 40 timers.
        /// </summary>
        internal const int N_TIMERS_MAX           = 40;
        /// <summary>
        /// Gives one entry per area in arming_query_t and stato_aree_answer_t, 30 each, and 30 / 2
        /// + 1 = 16 bytes for modo_ins in get_zone_nonpronte_query_t.
        /// </summary>
        internal const int N_AREE_TOT_MAX         = 30;
        internal const int N_TERM_ONBOARD         = 10;
        internal const int N_EXPANDER_MAX         = 40;
        /// <summary>
        /// Gives 30 / 8 + 1 = 4 bytes each for user_tast_enable and tastiere_wls_presenti.
        /// </summary>
        internal const int N_TASTIERE_MAX         = 30;
        internal const int N_TASTIERE_FULL        = 15;
        /// <summary>
        /// Gives 30 / 8 + 1 = 4 bytes for user_proxi_enable.
        /// </summary>
        internal const int N_PROXI_MAX            = 30;
        internal const int N_CODICI_MAX           = 100;
        internal const int N_TERM_EXP             = 5;
        internal const int N_TERM_TAST            = 2;
        internal const int N_TERM_PROXI           = 1;
        internal const int N_TERM_SENS_VIDEO      = 1;
        internal const int N_TERM_BUS_READER      = 1;
        /// <summary>
        /// Fixes the PIN length, so pin_com_code_t, and with it every code_type_query_t, is exactly
        /// six bytes.
        /// </summary>
        internal const int NUM_CIFRE_CODICE       = 6;
        /// <summary>
        /// Gives 50 / 8 + 1 = 7 bytes for scenarios_map, room for 56 bits.
        /// </summary>
        internal const int N_SCENARI_MAX          = 50;
        /// <summary>
        /// Sets the number of 32-bit masks in get_aree_zone_answer_t: 120 × 4 = 480 bytes.
        /// </summary>
        internal const int N_AREE_ZONE_PACKET     = 120;
        /// <summary>
        /// Equals the literal 2 used for the zona arrays in term_answ_t and io, but those arrays do
        /// not reference it, so changing it alone leaves them at two entries.
        /// </summary>
        internal const int N_ZONES_TERMINAL       = 2;
        /// <summary>
        /// Equals the literal 20 used for the data array of terminal_answer_t, which does not
        /// reference this constant.
        /// </summary>
        internal const int N_TERM_LEGGIBILI_MAX   = 20;
        internal const int SIZE_DISP_LETTORI      = 8;
        /// <summary>
        /// Sets the exp length in t_disp_presenti, t_disp_scomparsi and t_disp_sabotati.
        /// </summary>
        internal const int SIZE_PERIF             = 6;
        /// <summary>
        /// Gives 10 / 8 + 1 = 2 bytes for sirene_wls_presenti.
        /// </summary>
        internal const int N_SIRENE               = 10;
        #endregion

        #region Packed Structures

        /// <summary>
        /// Five bytes in order: the command byte, three padding bytes and a checksum byte. Without
        /// StructLayout the C# default of sequential layout applies, and byte-only fields leave no
        /// gaps.
        /// </summary>
        internal struct CommandCheckBatt
        {
            private Byte Command;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            private Byte[] Empty;
            private Byte Cksum;
        }

        #region Struct CommandStateSupplier (Arg2)
        /// <summary>
        /// Marshals to 28 bytes: two command bytes, ten 16-bit readings, then FaultRegister,
        /// StatusRegister and Cksum at two bytes each. That is the same size as T_SupplierAnswer.
        /// </summary>
        internal struct CommandStateSupplier
        {
            private Byte command;
            private Byte command_n;

            private UInt16 batt_charger_temperature;
            private UInt16 diodes_temperature;
            private UInt16 battery_temperature;

            private UInt16 R_BATT;
            private UInt16 V_BATT;
            private UInt16 I_SOURCE_BATT;
            private UInt16 I_CHARGE_BATT;

            private UInt16 I_OUT;
            private UInt16 V_OUT;
            private UInt16 V_SW;
            /// <summary>
            /// The explicit Size = 2 of the register type keeps StatusRegister and Cksum at fixed
            /// offsets after it.
            /// </summary>
            private T_FaultRegister FaultRegister;
            private T_StatusRegister StatusRegister;

            private UInt16 Cksum;
        }
        #endregion

        #region Struct code_type_query and pin_com_code
        /// <summary>
        /// Only wraps pin_com_code_t, so it marshals to the same six bytes.
        /// </summary>
        internal struct code_type_query_t
        {
            private pin_com_code_t code;
        }

        /// <summary>
        /// Size pins the struct to six bytes, and the ByValArray length makes the marshaler copy
        /// exactly six PIN bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = NUM_CIFRE_CODICE)]
        internal struct pin_com_code_t
        {
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NUM_CIFRE_CODICE)]
            private byte[] pin;
        }
        #endregion

        #region Struct terminal_query (code Query TINA_INGRESSI_QRY)
        /// <summary>
        /// The six-byte PIN followed by two 16-bit values, 10 bytes with default sequential layout.
        /// </summary>
        internal struct terminal_query_t
        {
            private code_type_query_t code;
            private UInt16 da;
            private UInt16 a;
        }
        #endregion

        #region Struct term_answ (Terminal type and zone state ans)
        /// <summary>
        /// One 10-byte terminal record: the type byte, the val_analogico byte and two four-byte
        /// zone_answ_t entries.
        /// </summary>
        internal struct term_answ_t
        {
            /// <summary>
            /// Marshals as a single byte because E_TERMINALS_T has byte as its underlying type.
            /// </summary>
            E_TERMINALS_T tipo;
            byte val_analogico;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private zone_answ_t[] zona;
        }
        #endregion

        #region Struct terminal_buffer_in_answer (Answer of query TINA_INGRESSI_QRY)
        /// <summary>
        /// The 14-byte header, then 20 records of 10 bytes, 214 bytes in all.
        /// </summary>
        internal struct terminal_answer_t
        {
            private code_type_answer_t code_type_answer;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            private term_answ_t[] data;
        } 
        #endregion

        #region Struct io (state of zone and analog terminal)
        /// <summary>
        /// The same two zone entries as term_answ_t followed by a six-byte dac_answ_t, 14 bytes in
        /// all.
        /// </summary>
        internal struct io
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private zone_answ_t[] zona;
            private dac_answ_t dac_answ;
        }
        #endregion

        #region Struct zone_answ_t (Zone state)
        /// <summary>
        /// Four bytes per zone: two flag bytes, the stato byte and a spare byte.
        /// </summary>
        internal struct zone_answ_t
        {
            private zone_answ_flags_t zone_answ_flags;
            private byte stato;
            private byte spare;
        }
        #endregion

        #region Struct zone answ flags (byte1 and byte2 of zone answer struct)
        /// <summary>
        /// Holds the two flag bytes as raw values; no enum types them, so their bits are not named
        /// here.
        /// </summary>
        internal struct zone_answ_flags_t
        {
            private byte byte1;
            private byte byte2;
        }
        #endregion

        /// <summary>
        /// Each field takes a full byte, so the struct is two bytes.
        /// </summary>
        internal struct nib_io_t
        {
            private byte nib_lo;
            private byte nib_hi;
        }

        #region Struct term_answ (Enum E_TERMINALS_T, (Termianl type))
        /// <summary>
        /// Members take implicit values 0 to 8 in declaration order, and those numbers are what the
        /// tipo byte carries. Inserting or reordering a member shifts every later code.
        /// </summary>
        internal enum E_TERMINALS_T : byte 
        { 
            INPUT_T, 
            OUTPUT_T, 
            IN_OUT, 
            TERM_DOUBLE,
            TERM_NULLO,
            OUT_DIMMING,
            OUT_DAC, 
            OUT_ANALOG,
            OUT_NOT_ENABLED
        }
        #endregion

        #region Struct dac_answ (Analog terminals)
        /// <summary>
        /// Two 16-bit values then two single bytes, six bytes, used as the tail of io.
        /// </summary>
        internal struct dac_answ_t
        {
            private UInt16 power;
            private UInt16 current;
            private byte power_factor;
            private byte spare;
        }
        #endregion

        #region Struct status_answer (Get Supplier info) (Tensioni)
        /// <summary>
        /// Marshals to 54 bytes: the 16-byte flags_stato_t, ten 16-bit readings (20 bytes) and
        /// three six-byte arrays. flags_stato_t is all bytes, so the first UInt16 lands at offset
        /// 16 with no padding.
        /// </summary>
        internal struct status_answer_t
        {
            private flags_stato_t flags;
            private UInt16 tensione_alim;
            private UInt16 tensione_batteria;
            private UInt16 tensione_aux_1;
            private UInt16 tensione_aux_2;
            private UInt16 tensione_aux_3;
            private UInt16 tensione_bus;

            private UInt16 corrente_aux_1;
            private UInt16 corrente_aux_2;
            private UInt16 corrente_aux_3;
            private UInt16 corrente_bus;

            /// <summary>
            /// Each of these three arrays is six bytes, the same length as the 40 / 8 + 1 timer
            /// maps in get_timers_answer_t.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            private byte[] free;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            private byte[] stato_timers;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            private byte[] abil_timers;
        }
        #endregion

        #region Enum bit
        /// <summary>
        /// Bit masks for the one byte of area memory read through memory_t._bit.
        /// </summary>
        [Flags]
        internal enum bit : byte
        {
            mem_allarme     = 0x01,
            mem_sabotaggio  = 0x02,
            mem_corto       = 0x04,
            mem_guasto      = 0x08,
            /// <summary>
            /// Equals 0x01 | 0x02 | 0x04 | 0x08, so it covers all four mem_ bits at once.
            /// HasFlag(area_valida) is true only when all four are set, while (value &amp;
            /// area_valida) != 0 is true when any one is.
            /// </summary>
            area_valida     = 0x0f
        }
        #endregion

        #region Struct memory_t
        /// <summary>
        /// raw and _bit both sit at offset 0, so the single byte can be read either as a number or
        /// as bit flags.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct memory_t
        {
            [FieldOffset(0)]
            private byte raw;

            [FieldOffset(0)]
            bit _bit;
        }
        #endregion

        #region Struct area_t
        /// <summary>
        /// The explicit 0 for RIPOSO makes ALLARME 1 and SABOTAGGIO 2; stato_rt in aree holds one
        /// of these.
        /// </summary>
        internal enum TYPE_RT_AREE_T : byte
        {
            RIPOSO = 0,
            ALLARME,
            SABOTAGGIO
        }
        #endregion

        #region Struct arm_area_t
        /// <summary>
        /// Values run from 0 for INS_AREE_NULL to 5 for INS_AREE_END, and each modo entry of
        /// arming_query_t is one of these bytes.
        /// </summary>
        internal enum TYPE_INS_AREE_T : byte
        {
            INS_AREE_NULL = 0,
            INS_AREE_AWAY,
            INS_AREE_STAY,
            INS_AREE_INSTANT,
            INS_AREE_DISARM,
            INS_AREE_END,
        }

        /// <summary>
        /// Three bytes per area, one per field; stato_aree_answer_t holds 30 of them, 90 bytes.
        /// </summary>
        internal struct aree
        {
            TYPE_RT_AREE_T  stato_rt;            // RIPOSO, ALLARME, SABOTAGGIO, (regime generale di allarme in area: Management of bell intrusion and tamper)
            TYPE_INS_AREE_T stato;               // Area status (AWAY, STAY, INSTANT)
            memory_t memorie;                     // Memory, sabotage
        }
        #endregion

        #region Struct arm_scenario_query_t
        /// <summary>
        /// Two single bytes then the six-byte PIN, eight bytes with no padding because every part
        /// is byte-aligned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct arm_scenario_query_t
        {
            private byte quale_scenario;
            private byte forza_inserimento;
            private code_type_query_t code;
        }
        #endregion

        #region Struct zones_not_ready
        /// <summary>
        /// The header, then a 61-byte zones_not_ready map, then one result byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct arm_scenario_answer_t
        {
            private code_type_answer_t code_type_answer;
            /// <summary>
            /// 480 zones at one bit each need exactly 60 bytes, and the + 1 adds a 61st. The field
            /// is internal, not private, so code outside the struct can read the map.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_ZONE_MAX / 8 + 1)]
            internal byte[] zones_not_ready;
            private RES_INSERIMENTO_T result;
        }
        #endregion

        #region Struct arming_query
        /// <summary>
        /// The PIN, then one TYPE_INS_AREE_T byte per area: 6 + 30 = 36 bytes.
        /// </summary>
        internal struct arming_query_t
        {
            private code_type_query_t code;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_AREE_TOT_MAX)]
            private TYPE_INS_AREE_T[] modo;
        }
        #endregion

        #region Struct arming_answer (ARMING_ANS)
        /// <summary>
        /// Pack = 1 keeps the result byte right after the 14-byte header, 15 bytes in all. CharSet
        /// has no effect because the struct holds no strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct arming_answer_t
        {
            private code_type_answer_t code_type_answer;
            private RES_INSERIMENTO_T result;
        }
        #endregion

        #region Struct info_centrale_query_t (CENTRAL_INFO_QRY)
        /// <summary>
        /// A single byte field gives this query a one-byte body.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct info_centrale_query_t
        {
            private byte dummy;
        }
        #endregion

        #region Struct info_centrale_answer_t
        /// <summary>
        /// Wraps info_centrale_t unchanged, so the answer is the same 34 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct info_centrale_answer_t
        {
            private info_centrale_t info;
        }
        #endregion

        #region Struct info_centrale_t
        /// <summary>
        /// Two 16-byte arrays then a 16-bit value at the even offset 32, 34 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct info_centrale_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            private byte[] serial_number;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            private byte[] descrizione;
            private UInt16 brand;
        }
        #endregion

        #region Structs get_aree_tast and get_aree_zone
        internal struct get_aree_tast_query_t
        {
            private byte quale_tastiera;
        }

        /// <summary>
        /// A four-byte answer holding one 32-bit mask.
        /// </summary>
        internal struct get_aree_tast_answer_t
        {
            private UInt32 mask_aree_tast;
        }

        internal struct get_aree_zone_query_t
        {
            private byte quale_gruppo;
        }

        /// <summary>
        /// 120 masks of four bytes each, 480 bytes, a count set by N_AREE_ZONE_PACKET.
        /// </summary>
        internal struct get_aree_zone_answer_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_AREE_ZONE_PACKET)]
            private UInt32[] mask_aree_zone;
        }
        #endregion

        #region Enums Arming and Disarming
        /// <summary>
        /// Values 0 to 5 follow from declaration order after the explicit 0. The result bytes of
        /// arm_scenario_answer_t and arming_answer_t carry them.
        /// </summary>
        internal enum RES_INSERIMENTO_T : byte 
        { 
            RES_INS_DONE = 0, 
            RES_INS_FAIL, 
            RES_INS_CODE_NOT_IDENTIFIED,
            RES_INS_CODE_DISABLED,
            RES_INS_NOT_READY_ZONES ,
            RES_INS_NOT_MATCH_PARTITIONS
        }
        #endregion

        #region Enums resetmem
        /// <summary>
        /// RES_RESET_DONE is 0 and RES_RESET_NO_PARTITION is 1; resetmem_answer_t.result holds one
        /// of them.
        /// </summary>
        internal enum RES_MEMRESET_T : byte { RES_RESET_DONE = 0, RES_RESET_NO_PARTITION }
        #endregion

        #region Structs resetmem query t & answer t
         /// <summary>
         /// Pack = 2 places mask_aree at offset 6, right after the six-byte PIN, giving 10 bytes.
         /// With default packing the UInt32 would be aligned to offset 8 and the struct would grow
         /// to 12.
         /// </summary>
         [StructLayout(LayoutKind.Sequential, Pack = 2)]
        internal struct resetmem_query_t
        {
            private code_type_query_t code;
            private UInt32 mask_aree;
        }

       /// <summary>
       /// The 14-byte header then the result byte, 15 bytes, with Pack = 1 leaving no trailing
       /// padding.
       /// </summary>
       [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct resetmem_answer_t
        {
            private code_type_answer_t code_type_answer;
            private RES_MEMRESET_T result;
        }
        #endregion

        #region Struct panel_attiva_uscita query and answer status
        /// <summary>
        /// Pack = 1 puts the PIN at 0, quale at 6, the output_value_t byte at 8 and free at 9, 10
        /// bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct panel_attiva_uscita_query_t
        {
            private code_type_query_t code;
            private UInt16 quale;
            private output_value_t value;
            private Byte free;
        }

        /// <summary>
        /// Default sequential layout: the header, the OUTPUT_RESULT_T byte and a free byte, 16
        /// bytes.
        /// </summary>
        internal struct panel_attiva_uscita_answer_t
        {
            private code_type_answer_t code_type_answer;
            private OUTPUT_RESULT_T output_result;
            private Byte free;
        }

        /// <summary>
        /// an_value and type overlay one byte, so the same byte reads as a plain number or as an
        /// OUTPUT_ACT_T. This struct does not decide which reading applies.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct output_value_t
        {
            [FieldOffset(0)]
            private byte an_value;

            [FieldOffset(0)]
            private OUTPUT_ACT_T type;
        }
        #endregion

        #region Enums OUTPUT_ACT_T, OUTPUT_RESULT_T
        /// <summary>
        /// Codes 0 to 9 in declaration order; output_value_t.type carries one of them.
        /// </summary>
        internal enum OUTPUT_ACT_T : byte
        {
            OUTPUT_ACT_OFF = 0, OUTPUT_ACT_ON, OUTPUT_ACT_FORCE_ON, OUTPUT_ACT_TOGGLE,
            OUTPUT_ACT_FLASH, OUTPUT_ACT_TAPP_APERTA, OUTPUT_ACT_TAPP_CHIUSA, OUTPUT_ACT_TAPP_META, OUTPUT_ACT_TAPP_1_4,
            OUTPUT_ACT_TAPP_3_4,
        }

        /// <summary>
        /// Codes 0 to 6 in declaration order; output_result in the answer carries one of them.
        /// </summary>
        internal enum OUTPUT_RESULT_T : byte
        {
            OUTPUT_ACTIVATED = 0, OUTPUT_DEACTIVATED, OUTPUT_ALREADY_ACTIVATED, OUTPUT_ALREADY_DEACTIVATED,
            OUTPUT_DISABLED_ON_CODE, OUTPUT_TERMINAL_NOT_VALID, OUTPUT_TERMINAL_IS_NOT_OUTPUT
        }
        #endregion

        #region Structs panel_bypass_zones
        /// <summary>
        /// Pack = 2 puts the PIN at 0, term_number at 6, bypass at 8 and free at 9, 10 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        internal struct panel_bypass_zones_query_t
        {
            private code_type_query_t code;
            private UInt16 term_number;
            private ZONE_BYPASS_T bypass;
            private Byte free;
        }

        /// <summary>
        /// The header, the esito byte and a free byte, 16 bytes with default layout.
        /// </summary>
        internal struct panel_bypass_zones_answer_t
        {
            private code_type_answer_t code_type_answer;
            private ZONE_BYPASS_ANSWER_T esito;
            private Byte free;
        }
        #endregion

        #region Enums ZONE_BYPASS_T
        /// <summary>
        /// ZONE_BYPASS_FIRST is 0, ZONE_BYPASS_SECOND 1, ZONE_UNBYPASS_FIRST 2 and
        /// ZONE_UNBYPASS_SECOND 3.
        /// </summary>
        internal enum ZONE_BYPASS_T : byte
        {
            ZONE_BYPASS_FIRST = 0, ZONE_BYPASS_SECOND, ZONE_UNBYPASS_FIRST, ZONE_UNBYPASS_SECOND
        }

        /// <summary>
        /// Codes 0 to 5 in declaration order; esito in the bypass answer holds one.
        /// </summary>
        internal enum ZONE_BYPASS_ANSWER_T : byte
        {
            ZONE_ALREADY_BYPASSED = 0, ZONE_ALREADY_UNBYPASSED, ZONE_BYPASS_DONE, ZONE_UNBYPASS_DONE,
            ZONE_NOT_BYPASSED, ZONE_TERMINAL_NOT_VALID
        }
        #endregion

        #region Enum T_FaultRegister
        /// <summary>
        /// The 16-bit value and its 2 bytes share the same space, giving 2 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 2)]
        internal struct T_FaultRegister
        {
            /// <summary>
            /// by_int has one 16-bit element and by_byte two bytes, both starting at offset 0.
            /// </summary>
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            private UInt16[] by_int;
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] by_byte;
        }
        #endregion

        #region StatusFlags & FaultFlags

        #region Flags supplier fault
        /// <summary>
        /// Bits 0 to 3 mark sovratensione on a1, a2, a3 and bus, and bits 4 to 7 mark sottotensione
        /// on the same four, in the same order.
        /// </summary>
        [Flags]
        internal enum byte4 : byte
        {
            s_sovratensione_a1 = 0x01,
            s_sovratensione_a2 = 0x02,
            s_sovratensione_a3 = 0x04,
            s_sovratensione_bus = 0x08,

            s_sottotensione_a1 = 0x10,
            s_sottotensione_a2 = 0x20,
            s_sottotensione_a3 = 0x40,
            s_sottotensione_bus = 0x80
        }

        /// <summary>
        /// Same split as byte4: the low four bits for cortocircuito and the high four for
        /// sovracorrente, each in the order a1, a2, a3, bus.
        /// </summary>
        [Flags]
        internal enum byte5 : byte
        {
            s_cortocircuito_a1 = 0x01,
            s_cortocircuito_a2 = 0x02,
            s_cortocircuito_a3 = 0x04,
            s_cortocircuito_bus = 0x08,

            s_sovracorrente_a1 = 0x10,
            s_sovracorrente_a2 = 0x20,
            s_sovracorrente_a3 = 0x40,
            s_sovracorrente_bus = 0x80
        }
        #endregion

        #region Flags status
        /// <summary>
        /// s_disponibile_1 and s_disponibile_2 take bits 0 and 1; the remaining six bits each name
        /// one condition.
        /// </summary>
        [Flags]
        internal enum byte0 : byte
        {
            s_disponibile_1 = 0x01,
            s_disponibile_2 = 0x02,

            s_low_battery = 0x04,
            s_guasto_rete = 0x08, // Assente se ALIM_GUASTA
            s_no_linetel = 0x10,
            s_jam_radio = 0x20, // Se Radiolink jammed
            s_low_bat_wls = 0x40, // Se batteria periferica wls sotto soglia
            s_ev_scomparsa_wls = 0x80, // Se scompare una periferica wls
        }

        [Flags]
        internal enum byte1 : byte
        {
            s_guasto_gsm = 0x01, // non utilizzato su prime
            s_sensore_sporco = 0x02, // Se c' memorizzato il guasto rumore in rete
            s_zone_guasto = 0x04, /* Se ci sono zone guaste */
            s_sirene = 0x08, // Se e' guasta almeno una sirena
            s_alimentatore = 0x10, // Se alimentatore in anomalia
            s_tastiere_radio = 0x20, // Potrebbe esserci sabotaggio, tamper o low batt
            s_scomp_sab = 0x40, // Se ci sono periferiche scomparse o sabotate
            s_scomp_internet = 0x80 // Se scomparsa la linea internet
        }

        [Flags]
        internal enum byte6 : byte
        {
            s_antistrappo_centrale = 0x01,
            s_antiapertura_centrale = 0x02,
            s_connessione_internet = 0x04,
            s_ponticello_servizio = 0x08,
            s_centrale_in_prog = 0x10,
            s_smartlogos_presente = 0x20,
            s_res_interna_batt = 0x40,
            s_corto_circuito_batt = 0x80
        }
        [Flags]
        internal enum byte7 : byte
        {
            s_disconnessione_batt = 0x01,
            s_sovraccarico_alim = 0x02,
            s_sovratemperatura_alim = 0x04,
            s_difetto_di_terra = 0x08,
            s_in_programmazione = 0x10,
            s_wifi_presente = 0x20,
            s_abilitata_e_attiva = 0x40,
            s_free_5 = 0x80
        }
        #endregion

        #endregion

        #region flags_stato_t
        /// <summary>
        /// Sixteen byte-sized fields: _byte0 at 0, _byte1 at 1, free_1 at 2 and 3, then _byte4 to
        /// _byte7 at 4 to 7. Each enum's number therefore matches its byte offset. The last eight
        /// bytes are plain arrays of 2, 4 and 2 bytes.
        /// </summary>
        internal struct flags_stato_t
        {
            private byte0 _byte0;
            private byte1 _byte1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] free_1;
            private byte4 _byte4;
            private byte5 _byte5;
            private byte6 _byte6;
            private byte7 _byte7;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            byte[] s_user_options;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            byte[] s_stato_centrale;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            byte[] s_free_6;
        }
        #endregion

        #region Enums RES_CODE_TYPE_T
        /// <summary>
        /// Implicit values 0 to 3; the first byte of code_type_answer_t holds one.
        /// </summary>
        internal enum RES_CODE_TYPE_T : byte
        {
            CODE_TYPE_VALID, CODE_TYPE_ALL, CODE_TYPE_NOT_IDENTIFIED, CODE_TYPE_DISABLED
        }
        #endregion

        #region Struct code_type_answer
        /// <summary>
        /// Fourteen bytes with Pack = 2: code_type at 0, dummy at 1, code_index at 2,
        /// code_mask_aree at 4 and pin at 8 to 13. dummy keeps code_index on an even offset. The
        /// marshaler copies the 16-bit and 32-bit fields in the host's byte order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        internal struct code_type_answer_t
        {
            private RES_CODE_TYPE_T code_type;
            private byte dummy;
            private UInt16 code_index;
            private UInt32 code_mask_aree; // 30 bits valid
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            private byte[] pin;
        }
        #endregion
        #region Structs arm_scenario_query_t
        /// <summary>
        /// The 16-byte modo_ins (30 / 2 + 1), two single bytes, then the six-byte PIN, 24 bytes in
        /// all.
        /// </summary>
        internal struct get_zone_nonpronte_query_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_AREE_TOT_MAX / 2 + 1)]
            byte[] modo_ins;
            byte quale_scenario;
            byte modo;
            code_type_query_t code;
        }
        #endregion

        #region Struct zones_not_ready
        /// <summary>
        /// The 14-byte header then the same 61-byte zone map as arm_scenario_answer_t, with no
        /// result byte.
        /// </summary>
        internal struct get_zone_nonpronte_answer_t
        {
            private code_type_answer_t code_type_answer;

            /// <summary>
            /// Declared public, unlike the private fields around it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (N_ZONE_MAX / 8 + 1))]
            public byte[] zones_not_ready;
        }
        #endregion

        #region Struct get_peripheral_answer (connessi e presenti)
        /// <summary>
        /// Two 18-byte t_disp_presenti blocks, 36 bytes, with no answer header.
        /// </summary>
        internal struct get_peripheral_answer_t
        {
            private t_disp_presenti disp_connessi;
            private t_disp_presenti disp_presenti;
        }
        #endregion

        #region Struct t_disp_presenti
        /// <summary>
        /// 18 bytes: lett 4, exp 6, then tast, sirene, sl_bus and video at 2 bytes each.
        /// get_stato_disp_answer_t places this block and its two twins back to back, so their sizes
        /// set every later offset there.
        /// </summary>
        internal struct t_disp_presenti
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            private byte[] lett;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_PERIF)]
            private byte[] exp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] tast;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] sirene;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] sl_bus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] video;
        }
        #endregion

        #region Struct t_disp_sabotati and t_disp_scomparsi
        /// <summary>
        /// Repeats the 18-byte field list of t_disp_presenti.
        /// </summary>
        internal struct t_disp_scomparsi
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            private byte[] lett;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_PERIF)]
            private byte[] exp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] tast;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] sirene;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] sl_bus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] video;
        }

        /// <summary>
        /// Repeats the same 18-byte field list.
        /// </summary>
        internal struct t_disp_sabotati
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            private byte[] lett;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_PERIF)]
            private byte[] exp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] tast;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] sirene;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] sl_bus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] video;
        }

        #endregion

        #region Struct get_stato_disp_answer
        /// <summary>
        /// Pack = 1: the 14-byte header, three 18-byte device blocks at 14 to 67, then maps of 4,
        /// 4, 4 and 2 bytes, 82 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct get_stato_disp_answer_t
        {
            private code_type_answer_t code_type_answer;
            private t_disp_presenti disp_presenti;
            private t_disp_scomparsi disp_scomparsi;
            private t_disp_sabotati disp_sabotati;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_TASTIERE_MAX / 8 + 1)]
            private byte[] user_tast_enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_PROXI_MAX / 8 + 1)]
            private byte[] user_proxi_enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_TASTIERE_MAX / 8 + 1)]
            private byte[] tastiere_wls_presenti;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_SIRENE / 8 + 1)]
            private byte[] sirene_wls_presenti;
        }
        #endregion
        #region Struct get_stato_disp_query
        /// <summary>
        /// Carries only the PIN, six bytes.
        /// </summary>
        internal struct get_stato_disp_query_t
        {
            private code_type_query_t code;
        }
        #endregion
        #region Struct get_timers_query answer (GET_TRIGGERS )
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct get_timers_query_t
        {
            private code_type_query_t code;
        }

        /// <summary>
        /// The header then two six-byte maps, 26 bytes. CharSet does not matter because there are
        /// no string fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct get_timers_answer_t
        {
            private code_type_answer_t code_type_answer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (N_TIMERS_MAX / 8 + 1))]
            private byte[] timers_activated;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (N_TIMERS_MAX / 8 + 1))]
            private byte[] timers_enabled;
        }
        #endregion

        #region Struct stato_aree_answer (Stato aree)
        /// <summary>
        /// The header then 30 three-byte aree entries: 14 + 90 = 104 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct stato_aree_answer_t
        {
            private code_type_answer_t code_type_answer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_AREE_TOT_MAX)]
            private aree[] _aree;
        }
        #endregion

        #region Struct stato_aree_query (Stato aree)
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct stato_aree_query_t
        {
            private code_type_query_t code;
        }
        #endregion

        #region Struct status_query status
        /// <summary>
        /// One placeholder byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct status_query_t
        {
            private Byte dummy;
        }
        #endregion

        #region Struct panel_status_query and answer (status)
        internal struct panel_status_query_t
        {
            byte dummy;
        }

        /// <summary>
        /// Two bytes, the nib_io_t pair.
        /// </summary>
        internal struct panel_status_answer_t
        {
            private nib_io_t status;
        }
        #endregion

        #region Struct identify
        /// <summary>
        /// Three 16-bit fields, six bytes.
        /// </summary>
        internal struct identify
        {
            UInt16 is_a_pin;
            UInt16 dummy;
            UInt16 pin_index;
        }
        #endregion

        #region Struct scenario_query_t
        /// <summary>
        /// Pack = 1 puts mask_aree at 0, the PIN at 4 and modo at 10, 11 bytes. Default packing
        /// would round the size up to 12.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct scenario_query_t
        {
            private UInt32 mask_aree;
            private code_type_query_t code;
            private Byte modo;
        }

        /// <summary>
        /// Pack = 1 puts scenario_main at 0, the header at 2 to 15 and the 7-byte scenarios_map
        /// after it, 23 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct scenario_answer_t
        {
            private UInt16 scenario_main;
            private code_type_answer_t code_type_answer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (N_SCENARI_MAX / 8 + 1))]
            private byte[] scenarios_map;
        }
        #endregion
        #region Struct get_dati_termostato_query
        internal struct get_dati_termostato_query_t
        {
            private code_type_query_t code;
        }

        #endregion

        #region Struct get_dati_termostato_answer
        /// <summary>
        /// Pack = 1 puts the 64-bit stato at offset 14, right after the header, instead of padding
        /// it to 16. The temperature words follow at 22, 82 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct get_dati_termostato_answer_t
        {
            private code_type_answer_t code_type_answer;
            private System.UInt64 stato;
            /// <summary>
            /// 10 * 3 gives 30 UInt16 entries, 60 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (10 * 3))]
            private System.UInt16[] temperatura;
        }
        #endregion

        #region Struct get_power_values_query
        internal struct get_power_values_query_t
        {
            Byte dummy;
        }
        #endregion

        #region Struct GetPowerValues_answer (status) (Tensioni)
        /// <summary>
        /// Holds a 28-byte supplier block, 4 fault bytes, then eight 16-bit readings. The fields
        /// are in the same order as the matching readings in status_answer_t.
        /// </summary>
        internal struct get_power_values_answer_t
        {
            /// <summary>
            /// The readings start at offset 32 (28 + 4), and the struct marshals to 48 bytes.
            /// </summary>
            private T_SupplierAnswer supplier_answer;
            private T_GeneralFaultFlags faults;

            private UInt16 tensione_aux_1;
            private UInt16 tensione_aux_2;
            private UInt16 tensione_aux_3;
            private UInt16 tensione_bus;

            private UInt16 corrente_aux_1;
            private UInt16 corrente_aux_2;
            private UInt16 corrente_aux_3;
            private UInt16 corrente_bus;
        }
        #endregion

        #region Enum T_StatusRegister
        /// <summary>
        /// The same two-byte overlay as T_FaultRegister, used for StatusRegister.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 2)]
        internal struct T_StatusRegister
        {
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            private UInt16[] by_int;
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] by_byte;
        }
        #endregion

        #region struct T_SupplierAnswer
        /// <summary>
        /// The 14 words and the 28 bytes share the same space, giving 28 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 28)]
        internal struct T_SupplierAnswer
        {            
            /// <summary>
            /// Both arrays start at offset 0 and span the full 28 bytes.
            /// </summary>
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            private UInt16[] by_int;
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
            private byte[] by_byte;
        }
        #endregion
        #region Flags T_GeneralFaultFlags
        /// <summary>
        /// Four raw bytes that no flag enum names; in get_power_values_answer_t they fill offsets
        /// 28 to 31.
        /// </summary>
        internal struct T_GeneralFaultFlags
        {
            private byte byte0;
            private byte byte1;
            private byte byte2;
            private byte byte3;
        }

        /// <summary>
        /// Twenty-six 16-bit fields in the listed order, 52 bytes.
        /// </summary>
        internal struct by_bit
        {
            UInt16 res_interna_batt;
            UInt16 short_circuit_batt;
            UInt16 disconnected_batt;
            UInt16 power_overload;
            UInt16 power_over_heated;
            UInt16 gnd_fault;
            UInt16 overvoltage_1;
            UInt16 overvoltage_2;
            UInt16 overvoltage_3;
            UInt16 overvoltage_bus;
            UInt16 undervoltage_1;
            UInt16 undervoltage_2;
            UInt16 undervoltage_3;
            UInt16 undervoltage_bus;
            UInt16 short_circuit_1;
            UInt16 short_circuit_2;
            UInt16 short_circuit_3;
            UInt16 short_circuit_bus;
            UInt16 overload_1;
            UInt16 overload_2;
            UInt16 overload_3;
            UInt16 overload_bus;
            UInt16 not_answer_supplier;
            UInt16 empty;
            UInt16 mains_fault;
            UInt16 batt_low_voltage;
        }

        #endregion

        #region Struct get_logger_rules_query 
        internal struct get_logger_rules_query_t
        {
            byte dummy;
        }

        /// <summary>
        /// Three pairs of 32-bit values, 24 bytes with no padding.
        /// </summary>
        internal struct get_logger_rules_answer_t
        {
            UInt32 filter_logger_address;
            UInt32 filter_logger_size;
            UInt32 max_ev_values_address;
            UInt32 max_ev_values_size;
            UInt32 software_data_address;
            UInt32 software_data_size;
        }
        #endregion

        #region Struct leggi_logger_query 
        internal struct leggi_logger_query_t
        {
            byte dummy;
        }

        /// <summary>
        /// Default layout puts the three 16-bit fields at 0, 2 and 4, then two padding bytes so
        /// that logger_address sits at 8. n_logger_elements follows at 12, 16 bytes in all.
        /// </summary>
        internal struct leggi_logger_answer_t
        {
            UInt16 log_head;
            UInt16 log_tail;
            UInt16 size_of_element;
            UInt32 logger_address;
            UInt32 n_logger_elements;
        }
        #endregion 

        #endregion
    }

}
