namespace PrilaZa.Program
{
    partial class maps_100 : maps_sol
    {
        /// <summary>
        /// The Prime map's own addresses are not in the source: the names it shares with maps_sol come
        /// from maps_sol; these follow the last address of their region there, 4 apart.
        /// </summary>
        public const int spring_sl_dma_function = 269000688;
        public const int spring__aPool = 537149268;
        public const int spring_long_counter = 269000692;
        public const int spring_config_mems_init = 269000696;
        public const int spring_mutex_cloud = 269000700;
        public const int spring_filtro_zone = 269000704;
        public const int spring_smartlan_comm = 269000708;
        public const int spring_k_hss_current = 436427536;
        public const int spring_filtro_bus_detect = 269000712;
        public const int spring_sl_low_function = 269000716;
        public const int spring_k_hss_coefficient = 436427540;
        public const int spring_correzione_FLASH = 269000720;
        public const int d_NetTxSend = 46740;
        public const int d__i4div = 55782;
        public const int d__i4divU = 55914;
        public const int d__i4modU = 55992;
        public const int d__i4mulU = 56068;
        public const int d_init_IBUS = 45622;
        public const int e__i4div = 64172;
        public const int e__i4mulU = 64304;
        public const int e_sys1 = 1186;
        /// <summary>
        /// Neither map holds the screen word the send writes (Map.exf_screen, both panels): it
        /// follows the end of the exf_ region, exf_porta_nexus_sia_ip's 2 bytes a phone.
        /// </summary>
        public const int spring_exf_screen = 336137872;
    }

    /// <summary>
    /// The panel's screen status in RAM, which neither map holds: it follows the RAM addresses above.
    /// </summary>
    static class general_init
    {
        public const int scr_status = 269000724;
    }
}
