/*
 * Flat state record: one boolean per fault, tamper or mode condition, two integer arrays, and
 * measured supply voltages and currents. Nothing here computes or validates values; every flag
 * starts false, the doubles start at 0 and both arrays start null until a caller fills them.
 */
namespace TelleVia
{
    public class Status : BaseElement
    {
        public bool avaible_1 { get; set; }
        public bool avaible_2 { get; set; }
        public bool low_battery { get; set; }
        public bool network_fault { get; set; }
        public bool no_linetel { get; set; }
        public bool jam_radio { get; set; }
        public bool low_bat_wls { get; set; }
        public bool ev_miss_wls { get; set; }
        public bool gsm_fault { get; set; }
        public bool dusty_detector { get; set; }
        public bool zone_fault { get; set; }
        public bool sirenes { get; set; }
        public bool supply { get; set; }
        public bool radio_keyboards { get; set; }
        public bool miss_sab { get; set; }
        public bool miss_internet { get; set; }
        /// <summary>
        /// The over_voltage, under_voltage, short_circuit and overcharge groups each use the same
        /// four suffixes, a1, a2, a3 and bus, so adding or removing a line means changing a member
        /// in all four groups.
        /// </summary>
        public bool over_voltage_a1 { get; set; }
        public bool over_voltage_a2 { get; set; }
        public bool over_voltage_a3 { get; set; }
        public bool over_voltage_bus { get; set; }
        public bool under_voltage_a1 { get; set; }
        public bool under_voltage_a2 { get; set; }
        public bool under_voltage_a3 { get; set; }
        public bool under_voltage_bus { get; set; }
        public bool short_circuit_a1 { get; set; }
        public bool short_circuit_a2 { get; set; }
        public bool short_circuit_a3 { get; set; }
        public bool short_circuit_bus { get; set; }
        public bool overcharge_a1 { get; set; }
        public bool overcharge_a2 { get; set; }
        public bool overcharge_a3 { get; set; }
        public bool overcharge_bus { get; set; }
        public bool dislodgedPanelTamper { get; set; }
        public bool openPanelTamper { get; set; }
        public bool internet_connection { get; set; }
        public bool service_jumper { get; set; }
        public bool panel_in_prog { get; set; }
        public bool smartlogos_present { get; set; }
        public bool res_internal_batt { get; set; }
        public bool short_circuit_batt { get; set; }
        public bool disconnection_batt { get; set; }
        public bool overload_power { get; set; }
        public bool overheating_power { get; set; }
        public bool ground_fault { get; set; }
        public bool programming { get; set; }

        /// <summary>
        /// free_3, free_4 and free_5 are plain flags with no logic attached here, starting false
        /// like the others.
        /// </summary>
        public bool free_3 { get; set; }
        public bool free_4 { get; set; }
        public bool free_5 { get; set; }
        public bool communicator { get; set; }
        public bool responder { get; set; }

        public bool teleservice_int { get; set; }
        public bool internet { get; set; }
        public bool installer { get; set; }
        public bool teleservice { get; set; }
        public bool gsm_responder { get; set; }
        public bool status_board_vox { get; set; }
        public bool status_prog_keyboard { get; set; }
        public bool status_service { get; set; }
        public bool status_internet { get; set; }
        public bool status_disarm { get; set; }
        public bool status_just_reset { get; set; }
        public bool status_bus_reset { get; set; }
        public bool status_tamp_expansions { get; set; }
        public bool status_tamp_keyboards { get; set; }
        public bool status_tamper_proxi { get; set; }
        public bool status_rt_open_panel { get; set; }
        public bool status_rt_dislodged_panel { get; set; }
        public bool status_new_hardware { get; set; }
        public bool status_tamper_sirenes { get; set; }
        public bool status_enabled_installer { get; set; }

        /// <summary>
        /// Both arrays have no initializer, so they stay null until assigned; code that iterates
        /// them must check for null first, and nothing here fixes their lengths or keeps them the
        /// same size.
        /// </summary>
        public int[] status_timers { get; set; }
        public int[] abil_timers { get; set; }

        /// <summary>
        /// The measurements below are public fields rather than properties, each starting at 0, so
        /// a reading of 0 cannot be told apart from one that was never set.
        /// </summary>
        public double voltage_alim = 0;              //tensione alim. (Volt)
        public double voltage_battery = 0;           //tensione batteria (Volt)
        public double voltage_aux_1 = 0;             //tensione Aux 1 (Volt)
        public double voltage_aux_2 = 0;             //tensione Aux 2 (Volt)
        public double voltage_aux_3 = 0;             //tensione Aux 3 (Volt)
        public double voltage_bus = 0;               //tensione Bus (Volt)
        /// <summary>
        /// Currents are in milliamps while the voltages above are in volts, so a value such as 250
        /// here means 0.25 A; convert before combining it with a voltage.
        /// </summary>
        public double current_aux_1 = 0;             //corrente Aux 1 (mA)
        public double current_aux_2 = 0;             //corrente Aux 2 (mA)
        public double current_aux_3 = 0;             //corrente Aux 3 (mA)
        public double current_bus = 0;               //corrente Bus (mA)
    }
}
