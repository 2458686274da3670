/*
 * Defines public value types nested in the partial class general that hold programming data as
 * public fields, with no methods, constructors or checks of their own. Some structs embed others
 * by value. For example, t_prg_video holds a t_prg_video_gen, which in turn holds
 * t_video_gen_options and t_video_sensor_options. Because these are structs, a default instance
 * has every array and string field null and every number or bool zero or false, so callers must
 * allocate arrays before indexing them. Assigning one of these structs copies its inline fields
 * but only the references of its arrays, so two copies share the same array contents.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PrilaZa.Program
{
    //######################################################################################
    public partial class general
    {
        /// <summary>
        /// Holds four single-byte fields, so each value ranges from 0 to 255, and all start at zero
        /// in a default instance.
        /// </summary>
        public struct t_prg_generic_term_opt
        {
            public byte sensore_video;
            public byte is_video;
            public byte is_wireless;
            public byte free;
        }
        //######################################################################################
        public struct t_prg_mod_ins
        {
            /// <summary>
            /// modo is a byte array that stays null until allocated, and nothing here ties its
            /// length to icona or uscita.
            /// </summary>
            public byte[] modo;
            public byte icona;
            public byte uscita;
        }
        //######################################################################################
        public struct t_prg_out_dimmer
        {
            public string Descrizione;
            /// <summary>
            /// Each entry of out_dimm_evt is a t_single_out_dimm, which pairs an uscita byte with a
            /// valore byte.
            /// </summary>
            public t_single_out_dimm[] out_dimm_evt;
        }
        //######################################################################################
        public struct t_prg_proxi
        {
            /// <summary>
            /// aree is a 32-bit unsigned value that sits beside four fields of the same type, one
            /// for each colour name.
            /// </summary>
            public UInt32 aree;
            public t_macro_code mod_ins_rosso;
            public t_macro_code mod_ins_giallo;
            public t_macro_code mod_ins_verde;
            public t_macro_code mod_ins_blu;
        }
        //######################################################################################
        public struct t_prg_sensori_ricevitore
        {
            /// <summary>
            /// Thirty bytes, data1 to data30, are stored as named inline fields rather than as an
            /// array, so a default instance needs no allocation and copying the struct copies all
            /// thirty values. Code cannot index them in a loop and must name each field.
            /// </summary>
            public byte data1;
            public byte data2;
            public byte data3;
            public byte data4;
            public byte data5;
            public byte data6;
            public byte data7;
            public byte data8;
            public byte data9;
            public byte data10;
            public byte data11;
            public byte data12;
            public byte data13;
            public byte data14;
            public byte data15;
            public byte data16;
            public byte data17;
            public byte data18;
            public byte data19;
            public byte data20;
            public byte data21;
            public byte data22;
            public byte data23;
            public byte data24;
            public byte data25;
            public byte data26;
            public byte data27;
            public byte data28;
            public byte data29;
            public byte data30;
        }
        //######################################################################################
        public struct t_prg_sirena_led
        {
            /// <summary>
            /// All four fields are separate t_att_led arrays, each null until allocated and shared
            /// between copies of this struct.
            /// </summary>
            public t_att_led[] led_verde;
            public t_att_led[] led_rosso;
            public t_att_led[] sirena_off;
            public t_att_led[] unused;
        }
        //######################################################################################
        public struct t_prg_tastiere
        {
            public UInt32 aree;
            public t_macro_tast[] tasti_funzione;
            public byte flags;
            public byte TipoTastiera;
            /// <summary>
            /// The six t_image_alien arrays, with suffixes S_1 to G_3, are independent fields, so
            /// each must be allocated on its own and any one can be null while the others are set.
            /// </summary>
            public t_image_alien[] img_alien_S_1;
            public t_image_alien[] img_alien_S_2;
            public t_image_alien[] img_alien_S_3;
            public t_image_alien[] img_alien_G_1;
            public t_image_alien[] img_alien_G_2;
            public t_image_alien[] img_alien_G_3;
            /// <summary>
            /// skin is a signed int, unlike the byte-sized flags and TipoTastiera, so it can also
            /// hold negative values.
            /// </summary>
            public int skin;
            public t_maps_ALIEN[] MapAlien;
            public t_mapobject_ALIEN[] MapObjectAlien;
        }
        //######################################################################################
        public struct t_prg_temporizz
        {
            /// <summary>
            /// tempo is UInt16 and ranges from 0 to 65535. evento_di_start and evento_reset are
            /// separate arrays and must each be allocated.
            /// </summary>
            public UInt16 tempo;
            public t_evento_temp[] evento_di_start;
            public t_evento_temp[] evento_reset;
            public t_opt_tmp opzioni;
        }
        //######################################################################################
        public struct t_prg_terminals
        {
            /// <summary>
            /// soglie is the only array in this struct, and every other setting is a single byte,
            /// bool or ushort held inline.
            /// </summary>
            public byte[] soglie;
            public byte bilanciamento;
            public byte livelli_1;
            public byte livelli_2;
            public byte livelli_3;
            public byte tempo_mono;
            public t_opt_out opt_out;
            public byte tipo_term;
            /// <summary>
            /// presente and inWizard default to false, so a freshly created entry reads as not
            /// present and not in the wizard until they are set.
            /// </summary>
            public bool presente;
            public bool inWizard;
            public ushort inWizard_ClasseEventi;
        }
        //######################################################################################
        public struct t_prg_timers
        {
            /// <summary>
            /// Each week_days entry is a t_timerange that carries two on/off groups of bytes.
            /// </summary>
            public t_timerange[] week_days;
            public t_exception[] exceptions;
            public UInt32 Aree;
        }
        //######################################################################################
        public struct t_prg_uscite
        {
            public byte tempo_mono;
            public t_opt_out opt_out;
        }
        //######################################################################################
        public struct t_prg_video
        {
            public uint aree;
            /// <summary>
            /// video_gen is a t_prg_video_gen held by value, so unlike video_events it is never
            /// null, and its fields start at zero.
            /// </summary>
            public t_prg_video_gen video_gen;
            public t_prg_video_event[] video_events;
        }
        //######################################################################################
        public struct t_prg_video_event
        {
            /// <summary>
            /// num_evento is a ushort, so it ranges from 0 to 65535.
            /// </summary>
            public ushort num_evento;
            public t_pre_post_trigger post_trigger;
            public t_video_event_options event_options;
            public byte intensita_illuminatore;
        }
        //######################################################################################
        public struct t_prg_video_gen
        {
            public byte exposure;
            /// <summary>
            /// ligth_frequency here is stored separately from the field of the same name inside
            /// video_gen_options, so writing one leaves the other unchanged.
            /// </summary>
            public byte ligth_frequency;
            public byte saturation;
            public byte brightness;
            public byte contrast;
            public byte term_fisico;
            public t_pre_post_trigger pre_trigger;
            public t_video_gen_options video_gen_options;
            public t_video_sensor_options video_sensor_options;
        }
        //######################################################################################
        public struct t_prg_wifi
        {
            /// <summary>
            /// The five string fields are null by default, and the three UInt16 fields range from 0
            /// to 65535.
            /// </summary>
            public string ssid_name;
            public string password;
            public string internet_verify_url;
            public string sicurezza;
            public string bssid;
            public UInt16 internet_verify_port;
            public UInt16 internet_verify_period;
            public UInt16 power;
        }
        //######################################################################################
        public struct t_prg_zones
        {
            /// <summary>
            /// Aree is a 32-bit unsigned value. The seven fields that follow are bytes, each
            /// ranging from 0 to 255.
            /// </summary>
            public UInt32 Aree;
            public byte tipo_zona;
            public byte opzioni;
            public byte opzioni1;
            public byte cicli;
            public byte durata;
            public byte sensibilita;
            public byte impulsi;
        }
        //######################################################################################
        public struct t_ric_dati_extra
        {
            /// <summary>
            /// Seven inline bytes, like the thirty in t_prg_sensori_ricevitore. t_ricevitore holds
            /// this struct by value in ric_dati_extra.
            /// </summary>
            public byte data1;
            public byte data2;
            public byte data3;
            public byte data4;
            public byte data5;
            public byte data6;
            public byte data7;
        }
        //######################################################################################
        public struct t_prgsirena_vr
        {
            /// <summary>
            /// prgsirena is the struct's only field, so a default instance holds just a null array.
            /// </summary>
            public byte[] prgsirena;
        };
        //######################################################################################
        public struct t_ricevitore
        {
            /// <summary>
            /// Three arrays sit beside one inline t_ric_dati_extra. A default t_ricevitore has the
            /// arrays null, while ric_dati_extra already exists with all seven bytes at zero.
            /// </summary>
            public t_prg_chiavi_ricevitore[] prg_chiavi_ricevitore;
            public t_prg_sensori_ricevitore[] prg_sensori_ricevitore;
            public t_associazioni_terminali[] associazioni_terminali;
            public t_ric_dati_extra ric_dati_extra;
            public bool dati;
            public byte TipoRicevitore;
        }
        //######################################################################################
        public struct t_sensvideo_arruolati
        {
            /// <summary>
            /// indirizzo is a byte and is_arruolato starts false in a default instance.
            /// </summary>
            public byte indirizzo;
            public bool is_arruolato;
        }
        //######################################################################################
        public struct t_single_out_dimm
        {
            /// <summary>
            /// Both fields are bytes, so a valore above 255 cannot be stored.
            /// </summary>
            public byte uscita;
            public byte valore;
        }
        //######################################################################################
        public struct t_smartlink_opzioni
        {
            public byte option_req_credit;
        }
        //######################################################################################
        public struct t_smartlink_volume
        {
            /// <summary>
            /// Three byte fields, each ranging from 0 to 255.
            /// </summary>
            public byte bilanciamento;
            public byte ingresso;
            public byte uscita;
        }
        //######################################################################################
        public struct t_sms_smartlink
        {
            public string sms;
        }
        //######################################################################################
        public struct t_stati
        {
            /// <summary>
            /// File and FileToExp are separate byte arrays, and a copy of t_stati shares both with
            /// the original.
            /// </summary>
            public byte[] File;
            public byte[] FileToExp;
            public string FileName;
            public string Stringa;
            /// <summary>
            /// All six uint fields start at zero, numeratore and denominatore included.
            /// </summary>
            public uint img_type;
            public uint numeratore;
            public uint denominatore;
            public uint st_x;
            public uint st_y;
            public uint color_string;
        }
        //######################################################################################
        public struct t_struct_evento_4
        {
            /// <summary>
            /// The struct mixes four nested fields with many single-byte fields, and it holds the
            /// macro_type and macro_param pair inline.
            /// </summary>
            public t_att_num numtel_on;
            public t_att_rip numtel_off;
            public t_ev_opt ev_opt;
            public t_ev_data ev_data;
            public byte mess_tipo;
            public byte mess_a;
            public byte mess_b;
            public byte uscita_on;
            public byte uscita_off;
            public byte event_code_att;
            public byte event_code_rip;
            /// <summary>
            /// output_added_on is UInt16 (0 to 65535) while output_added_off is a byte (0 to 255),
            /// so values above 255 fit only in the on field.
            /// </summary>
            public UInt16 output_added_on;
            public byte output_added_off;
            public byte scelta_sia;
            public t_ev_sms ev_sms;
            public byte uscita_on_dimmer;
            public byte uscita_off_dimmer;
            public byte macro_type;
            public byte macro_param;
            /// <summary>
            /// Nine bytes, free1 to free9, are held inline and start at zero like the other numeric
            /// fields.
            /// </summary>
            public byte free1;
            public byte free2;
            public byte free3;
            public byte free4;
            public byte free5;
            public byte free6;
            public byte free7;
            public byte free8;
            public byte free9;
        }

        //######################################################################################
        public struct t_telecamere_onvif
        {
            /// <summary>
            /// id, porta, idprofilo, freq, pre and post are signed Int32, so the types themselves
            /// impose no range such as non-negative values.
            /// </summary>
            public Int32 id;
            public string descrizione;
            public string ip;
            public Int32 porta;
            public string username;
            public string password;
            public string profile_token;
            public string profile_name;
            public Int32 idprofilo;
            public Int32 freq;
            public Int32 pre;
            public Int32 post;
            public string snapshot_uri;
            public string stream_uri;
            /// <summary>
            /// isSSL defaults to false.
            /// </summary>
            public bool isSSL;
            public string ptz;
            public string sProfiliLetti;
            /// <summary>
            /// ListaPreset is a string array that stays null until allocated, while sProfiliLetti
            /// is a single string.
            /// </summary>
            public string[] ListaPreset;
            public byte Tipo;
        }
        //######################################################################################
        public struct t_timerange
        {
            /// <summary>
            /// The eight bytes form two groups with the same names, the second group ending in 2.
            /// Each byte can hold 0 to 255, and nothing here narrows that range.
            /// </summary>
            public byte h_on;
            public byte min_on;
            public byte h_off;
            public byte min_off;
            public byte h_on2;
            public byte min_on2;
            public byte h_off2;
            public byte min_off2;
        };
        //######################################################################################
        public struct t_video_event_options
        {
            /// <summary>
            /// Five byte fields that start at zero.
            /// </summary>
            public byte bianco_nero;
            public byte illuminatore;
            public byte pre_trigger;
            public byte post_trigger;
            public byte free;
        }
        //######################################################################################
        public struct t_video_gen_options
        {
            /// <summary>
            /// Six byte fields. t_prg_video_gen holds this struct by value in video_gen_options.
            /// </summary>
            public byte day_night_auto;
            public byte ligth_frequency;
            public byte flip;
            public byte mirror;
            public byte sync_rec;
            public byte free;
        }
        //######################################################################################
        public struct t_video_sensor_options
        {
            /// <summary>
            /// Five byte fields. t_prg_video_gen holds this struct by value in
            /// video_sensor_options.
            /// </summary>
            public byte sensitivity;
            public byte pulses_time;
            public byte free_2;
            public byte free_3;
            public byte free_4;
        }
        //######################################################################################
        public struct t_wls_device
        {
            /// <summary>
            /// is_wireless here is a bool, whereas the field of the same name in
            /// t_prg_generic_term_opt is a byte.
            /// </summary>
            public byte lettore;
            public bool is_wireless;
            public byte tipo;
        }
        //######################################################################################
    };
}
