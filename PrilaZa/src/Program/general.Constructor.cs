/*
 * Builds a general object: allocates the release table, fills its first cell, and runs the
 * firmware setup only when the firmware string is non-empty.
 */
namespace PrilaZa.Program
{
    // UTILIZZATA
    public partial class general
    {
        //---------------------------------------------------------------
        // Descrizione:     applicazione corrente
        //---------------------------------------------------------------
        // Update: 12.11.2021



        // costruttore oggetto general
        public general(byte TipoCentrale, string Firmware)
        {
            // Eight rows by three columns; only cell [0,0] is set here, so the other cells stay
            // null.
            Release = new string[8, 3];


            Release[0, 0] = "1.0x";


            if (Firmware != "")
            {
                // The new instance is not stored; only its constructor runs, before
                // InizializzaVariabili.
                new Tag_RAM_Globale(TipoCentrale, Firmware);
                InizializzaVariabili(TipoCentrale, Firmware);
            }
        }

    }
}
