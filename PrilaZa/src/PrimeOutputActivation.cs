/*
 * Output commands: OFF to FLASH take 0 to 4, and the shutter commands follow at 5 to 9.
 */
using System.Net.Http.Headers;
using Xamarin.Forms;

namespace PrilaZa
{
    public enum PrimeOutputActivation
    {
        OFF = 0,
        ON = 1,
        FORCE_ON = 2,
        TOGGLE = 3,
        FLASH = 4,
        TAPP_APERTA = 5,
        TAPP_CHIUSA = 6,
        TAPP_META = 7,
        TAPP_1_4 = 8,
        TAPP_3_4 = 9
    }
}
