/*
 * Value structs describe entries of the panel's event log. t_logger_original holds six fields, and
 * t_logger starts with the same six and adds a DateTime, type and counter fields and a set of
 * description strings. The area mask, data word and filter rule sit in their own small structs,
 * and out_logger_t pairs a tipo with an indice.
 */
namespace TelleVia
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack = 2 aligns fields on two-byte boundaries, so indice starts at offset 2 right after tipo
    /// instead of 4, and the marshalled struct is 6 bytes rather than 8; changing the pack or the
    /// field order changes that binary layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Unicode)]
    public struct out_logger_t
    {
        public ushort tipo;
        public uint indice;
    }

    /// <summary>
    /// Being a struct, every assignment copies all its fields, and each string field stays null
    /// until it is set.
    /// </summary>
    public struct t_logger
    {
        public uint event_Time;
        public mask_aree_log_t mask_aree_log;
        public ushort event_number;
        public t_logger_data data;
        public byte locazione;
        public byte video_mask;
        public DateTime event_TimeDate;
        public byte logger_Type;
        public uint eventType;
        public string eventTypeDescr;
        public uint numEvent;
        public byte att_Rip;
        public string retStringRec;
        public string LOG_DESCR_ZONE;
        public string LOG_DESCR_PARTITION;
        public string LOG_DESCR_CODE;
        public string LOG_DESCR_KEY;
        public string LOG_DESCR_TEL;
        public string LOG_DESCR_TIME_T;
        public string LOG_DESCR_SUPT;
        public string LOG_DESCR_EXP;
        public string LOG_DESCR_KEYB;
        public string LOG_DESCR_PROX;
        public string LOG_DESCR_SIRE;
        public string LOG_DESCR_TERM;
        public string LOG_DESCR_SCEN;
        public string LOG_DESCR_EVEP;
        public string LOG_DESCR_PANI;
        public string LOG_DESCR_PERT;
    }

    public struct t_logger_original
    {
        public uint event_time;
        public mask_aree_log_t mask_aree_log;
        public ushort event_number;
        public t_logger_data data;
        public byte locazione;
        public byte video_mask;
    }
    /// <summary>Area mask of a log record and the high bits of its agent.</summary>
    public struct mask_aree_log_t
    {
        public uint mask;
        public ushort agente_2;
    }

    /// <summary>Data word of a log record: agent (low 9 bits), activation and area.</summary>
    public struct t_logger_data
    {
        public ushort agente;
        public byte activation;
        public ushort area;
    }

    /// <summary>Filter rule of one event type (the table read from the panel).</summary>
    public struct t_filter_logger
    {
        public ushort num;
        public byte agente;
        public byte eccezioni;
        public byte locazione;
        public byte str_prg;
    }
}
