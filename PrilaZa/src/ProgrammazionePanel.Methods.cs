/*
 * Checks whether a serial number is already stored in the key or device buffers held in _ram,
 * searching the R0 copy and then the R1 copy and reporting where it was found.
 */
using System;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : MvvmHelpers.BaseViewModel
    {
        #region Metodi

        /// <summary>
        /// Returns true if SN matches in either R0 or R1; OldPos is written only on a match and
        /// otherwise keeps the caller's value.
        /// </summary>
        private bool EsisteSerialNumber(byte IDRic, string SN, byte TipoDispositivo, ref byte OldPos)
        {
            bool trovato = false;

            if (TipoDispositivo == (byte)Generale.TipoDispositivoRiceTrasm.Chiave)
            {
                for (byte i = 0; i < Program.general.MAX_NUM_CHIAVI_BS100_BS200; i++)
                {
                    // Upper-casing both sides makes the match ignore letter case, so "ab12"
                    // matches "AB12".
                    if (_ram.BufferChiavi_R0[i].SN.ToUpper() == SN.ToUpper())
                    {
                        trovato = true;
                        OldPos = i;
                        break;
                    }
                }
            }
            else
            {
                for (byte i = 0; i < Program.general.MAX_NUM_SENSORI_RICEVITORE; i++)
                {
                    if (_ram.BufferDispositivi_R0[i].SN.ToUpper() == SN.ToUpper())
                    {
                        trovato = true;
                        OldPos = i;
                        break;
                    }
                }
            }


            // The R1 search runs even after an R0 match, so when both hold the serial, OldPos ends
            // as the R1 index: R0 at 3 and R1 at 7 gives 7.
            if (TipoDispositivo == (byte)Generale.TipoDispositivoRiceTrasm.Chiave)
            {
                for (byte i = 0; i < Program.general.MAX_NUM_CHIAVI_BS100_BS200; i++)
                {
                    if (_ram.BufferChiavi_R1[i].SN.ToUpper() == SN.ToUpper())
                    {
                        trovato = true;
                        OldPos = i;
                        break;
                    }
                }
            }
            else
            {
                for (byte i = 0; i < Program.general.MAX_NUM_SENSORI_RICEVITORE; i++)
                {
                    if (_ram.BufferDispositivi_R1[i].SN.ToUpper() == SN.ToUpper())
                    {
                        trovato = true;
                        OldPos = i;
                        break;
                    }
                }
            }

            return trovato;
        }

        #endregion

    }
}
