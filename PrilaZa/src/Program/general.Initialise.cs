/*
 * Public initialisation entry point that passes TipoCentrale and Firmware unchanged to
 * InizializzaVariabili_1.
 */
using static System.Net.Mime.MediaTypeNames;
using static PrilaZa.Program.general;

namespace PrilaZa.Program
{
    public partial class general
    {
        public static void InizializzaVariabili(byte TipoCentrale, string Firmware)
        {
            // Nothing is checked here, so a null or empty Firmware reaches InizializzaVariabili_1
            // as is.
            InizializzaVariabili_1(TipoCentrale, Firmware);
        }
    }
}
