/*
 * Per-terminal record: a zone type plus memory and enabled flags, all false by default.
 */
namespace TelleVia
{
    public class Terminal
    {
        public ZoneType zonType { get; set; }
        public bool mem_allarm { get; set; }
        public bool mem_tamper { get; set; }
        public bool mem_short { get; set; }
        public bool enabled { get; set; }
    }
}
