/*
 * Decodes a panel's device-status reply into a Devices list, and runs a scenario-status query that
 * builds a request buffer and turns the reply bitmap into Scenario entries.
 * Get_Devices_Status_prime_3 walks three 69-byte blocks of per-section bitmaps (presence, then
 * missing, then tampered) and merges them into one Device per type and ID. Enable and wireless
 * flags come from extra bitmaps stored after those blocks. Get_Scenario packs the areas, the code
 * digits and a mode into a shared request/answer buffer and exchanges it through mycomm. It can
 * open and close the connection around that exchange, and it picks request and answer sizes from
 * the panel firmware string before mapping the answer bits onto scenarios.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        #region GET DATI DISPOSITIVI


        /// <summary>
        /// Expects buffRisp to hold three 69-byte status blocks back to back (bytes 0–206), then
        /// four bitmaps from byte 207: keyboard enable, reader enable, keyboard wireless and siren
        /// wireless. Block 0 creates one Device per bit with its present flag. Blocks 1 and 2 find
        /// that Device by ID and type and overwrite missed and tampered. A buffer shorter than
        /// these offsets throws IndexOutOfRangeException, which is not caught here.
        /// </summary>
        private Devices Get_Devices_Status_prime_3(byte[] buffRisp)
        {
            // Size of one status block. The loop below walks three of them, so the bitmaps after
            // them begin at 3 × 69 = 207.
            byte MAX_DEVICES = 69;

            // Result list that all sections of all three blocks add to or update in place.
            Devices devicesList = new Devices();

            // Read cursor for the trailing bitmaps; 207 skips the three status blocks that the
            // main loop decodes separately.
            int MSG_POINTER = 207;

            // Sized for keyboards plus temperature probes, one bit each, as count/8 + 1 bytes; for
            // example a combined count of 20 gives 20/8 + 1 = 3 bytes. The keyboard loop reads its
            // enable flag from this bitmap by byte i and bit b.
            byte[] stato_keypad = new Byte[(Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) / 8 + 1];
            for (int i = 0; i < (Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) / 8 + 1; i++)
            {
                stato_keypad[i] = buffRisp[i + MSG_POINTER];
            }
            // Advance past the keyboard-enable bitmap so the reader-enable bitmap is read from the
            // bytes right after it.
            MSG_POINTER += (Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) / 8 + 1;

            // Reader-enable bitmap. The reader loop indexes it with the same byte and bit as the
            // presence bytes, so bit b of byte i belongs to reader 8*i + b + 1.
            int dimN_Proxi = (Constants.MAX_NUM_PROXI) / 8 + 1;
            byte[] stato_proxi = new Byte[dimN_Proxi];

            for (int i = 0; i < dimN_Proxi; i++)
            {
                stato_proxi[i] = buffRisp[i + MSG_POINTER];
            }
            MSG_POINTER += dimN_Proxi;

            // Keyboard wireless bitmap, the same size as the keyboard-enable one and read by the
            // keyboard loop with the same byte and bit as its status bits.
            int dimN_TastiereSondeT = (Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) / 8 + 1;
            byte[] stato_tastiereSondeT = new Byte[dimN_TastiereSondeT];
            for (int i = 0; i < dimN_TastiereSondeT; i++)
            {
                stato_tastiereSondeT[i] = buffRisp[i + MSG_POINTER];
            }
            MSG_POINTER += dimN_TastiereSondeT;

            // Siren wireless bitmap, the last one read from the tail. The cursor is not advanced
            // after it because nothing else is read from there.
            int dimN_Sirene = (Constants.MAX_NUM_SIRENE) / 8 + 1;
            byte[] stato_sirene = new Byte[dimN_Sirene];
            for (int i = 0; i < dimN_Sirene; i++)
            {
                stato_sirene[i] = buffRisp[i + MSG_POINTER];
            }

            // Scratch copy of the current 69-byte block. It is reused for each of the three blocks
            // because contatore goes back to 0 after every block.
            byte[] buffRisp_intera = new byte[MAX_DEVICES];
            int contatore = 0;
            int posiz_buff = 0;
            // Selects which flag the current block fills: 0 present, 1 missed, 2 tampered. It
            // rises by one after each block is decoded, so the block order in the reply must stay
            // present, missing, tampered.
            int tipo_buff = 0;
            // Copies reply bytes 0–206 one at a time. Each time 69 have been gathered the block is
            // decoded, so decoding happens at j = 68, 137 and 206.
            for (int j = 0; j < MAX_DEVICES * 3; j++)
            {
                // Reply byte j lands at position contatore of the scratch block, so block k holds
                // reply bytes 69k to 69k + 68.
                buffRisp_intera[contatore] = buffRisp[j];
                contatore++;

                if (contatore == MAX_DEVICES)
                {

                    // Section offsets are relative to the start of the block, so the cursor
                    // restarts at 0 for every block.
                    posiz_buff = 0;

                    // Byte widths of the sections in a block, in the order they are laid out.
                    // Expansions use 14 bytes and sirens, radio and video use 2. The others use
                    // one bit per device, rounded as count/8 + 1, or the reader constant.
                    int dimN_Lettori = Constants.SIZE_DISP_LETTORI;
                    int dimN_Espansioni = 14;
                    int dimN_Tastiere = (Constants.MAX_NUM_TASTIERE) / 8 + 1;
                    int dimN_Avvisatori = 2;
                    int dimN_Sirene_radio = 2;
                    int dimN_Sensori = (Constants.N_SENSORI_BUS_MAX) / 8 + 1;
                    int dimN_Video = 2;
                    int dimN_Sonda = (Constants.MAX_NUM_SONDATERMICA) / 8 + 1;
                    int dimN_Tapparelle = (Constants.MAX_NUM_TAPPARELLA) / 8 + 1;
                    int dimN_Flex10_r = (Constants.N_FLEX10R_MAX) / 8 + 1;
                    int dimN_Nebbiogeni = (Constants.N_NEBBIOGENI_MAX) / 8 + 1;
                    int dimN_Staz_alimentazione = (Constants.N_STAZ_ALIM_MAX) / 8 + 1;
                    byte[] stato_status = new byte[dimN_Lettori];
                    byte[] stato_misssing = new byte[dimN_Espansioni];
                    byte[] stato_putrefazione = new byte[dimN_Tastiere];
                    byte[] stato_Avvisatori = new byte[dimN_Avvisatori];
                    byte[] stato_Sirene_radio = new byte[dimN_Sirene_radio];
                    byte[] stato_buses = new byte[dimN_Sensori];
                    byte[] stato_video = new byte[dimN_Video];
                    byte[] stato_sonda_temp = new byte[dimN_Sonda];
                    byte[] stato_tapparelle = new byte[dimN_Tapparelle];
                    byte[] stato_flex10_r = new byte[dimN_Flex10_r];
                    byte[] stato_nebbiogeni = new byte[dimN_Nebbiogeni];
                    byte[] stato_staz_alimentazione = new byte[dimN_Staz_alimentazione];
                    int ngen_aux = 0;
                    // Reader section: the first bytes of the block.
                    for (int i = 0; i < dimN_Lettori; i++)
                    {
                        stato_status[i] = buffRisp_intera[i + posiz_buff];
                    }

                    // ngen_aux is the ID offset of the current byte. It grows by 8 per byte, so
                    // byte 0 covers IDs 1–8 and byte 1 covers IDs 9–16.
                    ngen_aux = 0;
                    for (int i = 0; i < stato_status.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = ngen_aux + 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            // Stops at the configured reader count. With a count of 10, byte 1
                            // yields IDs 9 and 10 and breaks at bit 2. Every later byte breaks at
                            // bit 0, so bits past the count are ignored.
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_PROXI)
                            {
                                break;
                            }
                            Device newLettore = new Device();
                            // IDs are 1-based: byte 2, bit 3 gives ngen_aux 16 and ID 3 + 1 + 16 =
                            // 20.
                            newLettore.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newLettore.type = DeviceType.READER;
                            // The enable flag is set on every new object, but only the object
                            // created in block 0 is kept. In later blocks the new object is
                            // dropped when a match exists, so the block-0 value is the one that
                            // stays.
                            newLettore.enabled = IsBitSet(stato_proxi[i], Convert.ToByte(bit_posiz));
                            // Keyed by ID and type, so a reader and a keyboard with the same ID
                            // stay separate. In block 0 no reader exists yet, so this finds
                            // nothing. In blocks 1 and 2 it finds the block-0 entry.
                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newLettore.deviceID && a.type == newLettore.type);


                            // Block 0 only sets presence on the freshly created Device.
                            if (tipo_buff == 0)
                            {
                                newLettore.present = Convert.ToBoolean(IsBitSet(stato_status[i], (byte)bit_posiz) ? 1 : 0);

                            }
                            else if (tipo_buff == 1)
                            {
                                // Missing block: the bit is stored on the new object and copied
                                // onto the existing Device when one was found.
                                newLettore.missed = Convert.ToBoolean(IsBitSet(stato_status[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newLettore.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                // Tamper block: same pattern as the missing block, writing
                                // tampered instead.
                                newLettore.tampered = Convert.ToBoolean(IsBitSet(stato_status[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newLettore.tampered;
                                }
                            }

                            // Added only when no entry with this ID and type exists, so each
                            // reader appears once even though three blocks describe it.
                            if (dev_ex == null)
                            {
                                devicesList.Add(newLettore);
                            }
                        }
                    }
                    // Move past the reader section to the expansion section.
                    posiz_buff += dimN_Lettori;

                    // Expansion section: 14 bytes, room for 112 bits, cut down by
                    // MAX_NUM_EXPANDER.
                    for (int i = 0; i < dimN_Espansioni; i++)
                    {
                        stato_misssing[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_misssing.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = ngen_aux + 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_EXPANDER)
                            {
                                break;
                            }
                            Device newEspansione = new Device();

                            newEspansione.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newEspansione.type = DeviceType.EXPANSION;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newEspansione.deviceID && a.type == newEspansione.type);


                            // Same three-way flag handling as for readers. Expansions get no
                            // enable or wireless flag.
                            if (tipo_buff == 0)
                            {
                                newEspansione.present = Convert.ToBoolean(IsBitSet(stato_misssing[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newEspansione.missed = Convert.ToBoolean(IsBitSet(stato_misssing[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newEspansione.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newEspansione.tampered = Convert.ToBoolean(IsBitSet(stato_misssing[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newEspansione.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newEspansione);
                            }
                        }
                    }

                    // Next section: keyboards.
                    posiz_buff += dimN_Espansioni;

                    // Keyboard section, one bit per keyboard up to MAX_NUM_TASTIERE.
                    for (int i = 0; i < dimN_Tastiere; i++)
                    {
                        stato_putrefazione[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_putrefazione.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = ngen_aux + 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {

                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_TASTIERE)
                            {
                                break;
                            }
                            Device newTastiera = new Device();

                            newTastiera.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newTastiera.type = DeviceType.KEYBOARD;
                            // Enable and wireless flags come from the trailing bitmaps at the same
                            // byte and bit as the status bit, so keyboard 12 uses bit 3 of byte 1
                            // in all of them.
                            newTastiera.enabled = IsBitSet(stato_keypad[i], Convert.ToByte(bit_posiz));
                            newTastiera.isWireless = IsBitSet(stato_tastiereSondeT[i], Convert.ToByte(bit_posiz));

                            // Same lookup as for readers. Only keyboards created in block 0 carry
                            // the enable and wireless flags read here.
                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newTastiera.deviceID && a.type == newTastiera.type);


                            if (tipo_buff == 0)
                            {
                                newTastiera.present = Convert.ToBoolean(IsBitSet(stato_putrefazione[i], (byte)bit_posiz) ? 1 : 0);

                            }
                            else if (tipo_buff == 1)
                            {
                                newTastiera.missed = Convert.ToBoolean(IsBitSet(stato_putrefazione[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newTastiera.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newTastiera.tampered = Convert.ToBoolean(IsBitSet(stato_putrefazione[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newTastiera.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newTastiera);
                            }

                        }
                    }

                    // Next section: sirens.
                    posiz_buff += dimN_Tastiere;


                    // Siren section: two bytes, IDs capped by MAX_NUM_SIRENE.
                    for (int i = 0; i < dimN_Avvisatori; i++)
                    {
                        stato_Avvisatori[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_Avvisatori.Length; i++)
                    {
                        if (i > 0)
                        {
                            // The offset is set to 8 instead of increased. With two bytes this
                            // still gives IDs 1–8 for byte 0 and 9–16 for byte 1.
                            ngen_aux = 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_SIRENE)
                            {
                                break;
                            }
                            Device newSirena = new Device();
                            newSirena.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newSirena.type = DeviceType.SIRENE;
                            // Wireless flag taken from the siren bitmap read from the tail, at the
                            // same byte and bit.
                            newSirena.isWireless = IsBitSet(stato_sirene[i], Convert.ToByte(bit_posiz));

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newSirena.deviceID && a.type == newSirena.type);


                            if (tipo_buff == 0)
                            {
                                newSirena.present = Convert.ToBoolean(IsBitSet(stato_Avvisatori[i], (byte)bit_posiz) ? 1 : 0);

                            }
                            else if (tipo_buff == 1)
                            {
                                newSirena.missed = Convert.ToBoolean(IsBitSet(stato_Avvisatori[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newSirena.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newSirena.tampered = Convert.ToBoolean(IsBitSet(stato_Avvisatori[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newSirena.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newSirena);
                            }
                        }
                    }

                    // Next section: two bytes decoded as DeviceType.COMMGSM.
                    posiz_buff += dimN_Avvisatori;


                    // Two-byte section whose entries become DeviceType.COMMGSM, with IDs capped by
                    // MAX_NUM_NEXUS.
                    for (int i = 0; i < dimN_Sirene_radio; i++)
                    {
                        stato_Sirene_radio[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_Sirene_radio.Length; i++)
                    {
                        if (i > 0)
                        {
                            // As with sirens, byte 1 uses offset 8, giving IDs 9–16.
                            ngen_aux = 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_NEXUS)
                            {
                                break;
                            }
                            Device newNexus = new Device();
                            newNexus.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newNexus.type = DeviceType.COMMGSM;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newNexus.deviceID && a.type == newNexus.type);


                            if (tipo_buff == 0)
                            {
                                newNexus.present = Convert.ToBoolean(IsBitSet(stato_Sirene_radio[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newNexus.missed = Convert.ToBoolean(IsBitSet(stato_Sirene_radio[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newNexus.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newNexus.tampered = Convert.ToBoolean(IsBitSet(stato_Sirene_radio[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newNexus.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newNexus);
                            }
                        }
                    }

                    // Next section: bus sensors.
                    posiz_buff += dimN_Sirene_radio;


                    // Bus sensor section, one bit per sensor up to N_SENSORI_BUS_MAX, sized as
                    // count/8 + 1 bytes.
                    for (int i = 0; i < dimN_Sensori; i++)
                    {
                        stato_buses[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_buses.Length; i++)
                    {
                        if (i > 0)
                        {
                            // Offset grows by 8 per byte, so sensor IDs run on across bytes
                            // without gaps.
                            ngen_aux = ngen_aux + 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.N_SENSORI_BUS_MAX)
                            {
                                break;
                            }
                            Device newSensore = new Device();
                            newSensore.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newSensore.type = DeviceType.SENSORE;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newSensore.deviceID && a.type == newSensore.type);

                            if (tipo_buff == 0)
                            {
                                newSensore.present = Convert.ToBoolean(IsBitSet(stato_buses[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newSensore.missed = Convert.ToBoolean(IsBitSet(stato_buses[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newSensore.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newSensore.tampered = Convert.ToBoolean(IsBitSet(stato_buses[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newSensore.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newSensore);
                            }
                        }
                    }

                    // Next section: video.
                    posiz_buff += dimN_Sensori;

                    // Two-byte video section, IDs 1–16 at most, capped by MAX_NUM_VIDEO.
                    for (int i = 0; i < dimN_Video; i++)
                    {
                        stato_video[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_video.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_VIDEO)
                            {
                                break;
                            }
                            Device newVideo = new Device();
                            newVideo.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newVideo.type = DeviceType.VIDEO;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newVideo.deviceID && a.type == newVideo.type);

                            if (tipo_buff == 0)
                            {
                                newVideo.present = Convert.ToBoolean(IsBitSet(stato_video[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newVideo.missed = Convert.ToBoolean(IsBitSet(stato_video[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newVideo.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newVideo.tampered = Convert.ToBoolean(IsBitSet(stato_video[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newVideo.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newVideo);
                            }


                        }
                    }

                    // Next section: temperature probes.
                    posiz_buff += dimN_Video;


                    // Probe section; its byte count comes from MAX_NUM_SONDATERMICA and its
                    // entries become DeviceType.SONDA_TEMP.
                    for (int i = 0; i < dimN_Sonda; i++)
                    {
                        stato_sonda_temp[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_sonda_temp.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_SONDATERMICA)
                            {
                                break;
                            }
                            Device newSonda_temp = new Device();
                            newSonda_temp.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newSonda_temp.type = DeviceType.SONDA_TEMP;
                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newSonda_temp.deviceID && a.type == newSonda_temp.type);

                            if (tipo_buff == 0)
                            {
                                newSonda_temp.present = Convert.ToBoolean(IsBitSet(stato_sonda_temp[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newSonda_temp.missed = Convert.ToBoolean(IsBitSet(stato_sonda_temp[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newSonda_temp.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newSonda_temp.tampered = Convert.ToBoolean(IsBitSet(stato_sonda_temp[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newSonda_temp.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newSonda_temp);
                            }

                        }
                    }

                    // Next section: roller shutters.
                    posiz_buff += dimN_Sonda;


                    // Shutter section, one bit per shutter up to MAX_NUM_TAPPARELLA, entries typed
                    // TAPPARELLE.
                    for (int i = 0; i < dimN_Tapparelle; i++)
                    {
                        stato_tapparelle[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_tapparelle.Length; i++)
                    {
                        if (i > 0)
                        {
                            // Offset grows by 8 per byte, so IDs run on across bytes.
                            ngen_aux = ngen_aux + 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_TAPPARELLA)
                            {
                                break;
                            }
                            Device newTapparella = new Device();
                            newTapparella.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newTapparella.type = DeviceType.TAPPARELLE;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newTapparella.deviceID && a.type == newTapparella.type);

                            if (tipo_buff == 0)
                            {
                                newTapparella.present = Convert.ToBoolean(IsBitSet(stato_tapparelle[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newTapparella.missed = Convert.ToBoolean(IsBitSet(stato_tapparelle[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newTapparella.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newTapparella.tampered = Convert.ToBoolean(IsBitSet(stato_tapparelle[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newTapparella.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newTapparella);
                            }

                        }
                    }

                    // Next section: FLEX10_R devices.
                    posiz_buff += dimN_Tapparelle;


                    // FLEX10_R section, sized from N_FLEX10R_MAX and capped by the same constant.
                    for (int i = 0; i < dimN_Flex10_r; i++)
                    {
                        stato_flex10_r[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_flex10_r.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = ngen_aux + 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.N_FLEX10R_MAX)
                            {
                                break;
                            }
                            Device newFlex10_r = new Device();
                            newFlex10_r.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newFlex10_r.type = DeviceType.FLEX10_R;
                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newFlex10_r.deviceID && a.type == newFlex10_r.type);

                            if (tipo_buff == 0)
                            {
                                newFlex10_r.present = Convert.ToBoolean(IsBitSet(stato_flex10_r[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newFlex10_r.missed = Convert.ToBoolean(IsBitSet(stato_flex10_r[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newFlex10_r.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newFlex10_r.tampered = Convert.ToBoolean(IsBitSet(stato_flex10_r[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newFlex10_r.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newFlex10_r);
                            }


                        }
                    }

                    // Next section: fog generators.
                    posiz_buff += dimN_Flex10_r;


                    // Fog generator section, sized from N_NEBBIOGENI_MAX; entries are typed
                    // NEBBIOGENO.
                    for (int i = 0; i < dimN_Nebbiogeni; i++)
                    {
                        stato_nebbiogeni[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_nebbiogeni.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.N_NEBBIOGENI_MAX)
                            {
                                break;
                            }
                            Device newNebbiogeno = new Device();
                            newNebbiogeno.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newNebbiogeno.type = DeviceType.NEBBIOGENO;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newNebbiogeno.deviceID && a.type == newNebbiogeno.type);

                            if (tipo_buff == 0)
                            {
                                newNebbiogeno.present = Convert.ToBoolean(IsBitSet(stato_nebbiogeni[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newNebbiogeno.missed = Convert.ToBoolean(IsBitSet(stato_nebbiogeni[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newNebbiogeno.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newNebbiogeno.tampered = Convert.ToBoolean(IsBitSet(stato_nebbiogeni[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newNebbiogeno.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newNebbiogeno);
                            }

                        }
                    }

                    // Next section: power stations.
                    posiz_buff += dimN_Nebbiogeni;


                    // Power-station section, sized from N_STAZ_ALIM_MAX; entries are typed
                    // STAZ_ALIMENTAZIONE.
                    for (int i = 0; i < dimN_Staz_alimentazione; i++)
                    {
                        stato_staz_alimentazione[i] = buffRisp_intera[i + posiz_buff];
                    }

                    ngen_aux = 0;
                    for (int i = 0; i < stato_staz_alimentazione.Length; i++)
                    {
                        if (i > 0)
                        {
                            ngen_aux = 8;
                        }
                        for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                        {
                            if (bit_posiz + ngen_aux >= Constants.MAX_NUM_NEXUS)
                            {
                                break;
                            }
                            Device newStaz_alimentazione = new Device();
                            newStaz_alimentazione.deviceID = ((int)bit_posiz) + 1 + ngen_aux;
                            newStaz_alimentazione.type = DeviceType.STAZ_ALIMENTAZIONE;

                            Device dev_ex = devicesList.FirstOrDefault(a => a.deviceID == newStaz_alimentazione.deviceID && a.type == newStaz_alimentazione.type);

                            if (tipo_buff == 0)
                            {
                                newStaz_alimentazione.present = Convert.ToBoolean(IsBitSet(stato_staz_alimentazione[i], (byte)bit_posiz) ? 1 : 0);
                            }
                            else if (tipo_buff == 1)
                            {
                                newStaz_alimentazione.missed = Convert.ToBoolean(IsBitSet(stato_staz_alimentazione[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.missed = newStaz_alimentazione.missed;
                                }
                            }
                            else if (tipo_buff == 2)
                            {
                                newStaz_alimentazione.tampered = Convert.ToBoolean(IsBitSet(stato_staz_alimentazione[i], (byte)bit_posiz) ? 1 : 0);

                                if (dev_ex != null)
                                {
                                    dev_ex.tampered = newStaz_alimentazione.tampered;
                                }
                            }

                            if (dev_ex == null)
                            {
                                devicesList.Add(newStaz_alimentazione);
                            }

                        }
                    }

                    posiz_buff += dimN_Staz_alimentazione;

                    // Prepares the next block: the scratch buffer refills from index 0, and the
                    // next block fills the next flag.
                    contatore = 0;
                    tipo_buff++;

                }

            }


            // No step in this method sets a failure, so every path that reaches here reports OK.
            devicesList.outcome.result = Result.OK;
            return devicesList;
        }



        /// <summary>
        /// Asks the panel for scenario states using a user code and a set of areas. modo 0 fills
        /// each Scenario's activation and modo 1 its activable flag. Any other mode is still sent,
        /// but the reply is reported as a read error. With OpenConn set the method opens and closes
        /// the connection itself; otherwise the caller must already have one open.
        /// </summary>
        public Scenarios Get_Scenario(String Code, byte[] aree, int modo, bool OpenConn, int? attemps = null)
        {
            // No attempt count means a single try at the transport level.
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            int ris = 0;
            // Shared request/answer buffer. Request fields go at the start, and the answer is read
            // back from this same array at offset mycomm.COMMAND_SIZE after the exchange.
            byte[] command = new byte[4000];

            Scenarios scns = new Scenarios();

            try
            {
                // The code is split into characters; a null Code throws here and goes to the catch
                // block.
                char[] mychararray = Code.ToString().ToCharArray();

                /*validation code*/
                for (int i = 4; i < 10; i++)
                {
                    // Bytes 4–9 hold up to six code digits, one per byte, and slots past the end
                    // of the code get 0xFF. For example "1234" gives 1, 2, 3, 4, 0xFF, 0xFF.
                    // Characters after the sixth are not sent.
                    if (i >= mychararray.Length + 4)
                    {
                        command[i] = 0xFF;
                    }
                    else
                    {

                        // Each character is sent as its offset from '0', so '7' becomes 7.
                        command[i] = (byte)(mychararray[i - 4] - '0');
                    }
                }

                // Area bits are packed from byte 0: area i sets bit i%8 of byte i/8. For example
                // aree = {1,0,1,0,0,0,0,0,1} gives byte 0 = 0x05 and byte 1 = 0x01.
                int ico = 0;
                int ngen_scen = 0;
                for (int i = 0; i < aree.Count(); i++)
                {
                    bool TMP_VALUE = false;
                    // Only an element equal to exactly 1 marks an area; any other value leaves its
                    // bit clear.
                    if (aree[i] == 1)
                    {
                        TMP_VALUE = true;
                    }

                    // Every eighth area moves to the next byte. Bytes 0–3 hold 32 areas, and byte
                    // 4 onward already holds the code digits written above.
                    if (i > 0 && (i % 8) == 0)
                    {
                        ico++;
                        ngen_scen = 0;
                    }
                    byte ico_aux = Convert.ToByte(ico);
                    // SetBit returns the updated byte, which is stored back in the buffer.
                    command[ico_aux] = SetBit(command[ico_aux], (byte)ngen_scen, TMP_VALUE);
                    ngen_scen++;
                }

                // Byte 10 carries the mode, which also decides below how the reply bitmap is read.
                command[10] = (byte)modo;
                scns.outcome = new Outcome();
                // When the method owns the connection it opens it first. If that fails it returns
                // KO with DEF_COMM_OBJ_ERR before sending anything.
                if (OpenConn)
                {
                    scns.outcome = OpenConnection(null);
                    if (scns.outcome.result == Result.KO)
                    {
                        scns.outcome.result = Result.KO;
                        scns.outcome.error.errorID = (int)ErrorCode.DEF_COMM_OBJ_ERR;
                        scns.outcome.error = scns.outcome.error;
                        return scns;
                    }
                }

                int Dim_read = 0;
                int Dim_ans = 0;

                ris = 0;

                // The firmware string picks the structure layout. A substring match on "3." or
                // "4." selects the StructProgr_3 sizes, and anything else selects StructProgr_1_2.
                if ((PanelFW.Contains("3.")) || (PanelFW.Contains("4.")))
                {
                    // Marshal.SizeOf gives the unmanaged size of each struct. These sizes become
                    // the number of request bytes sent and answer bytes expected.
                    Dim_read = Marshal.SizeOf(typeof(StructProgr_3.scenario_query_t));
                    Dim_ans = Marshal.SizeOf(typeof(StructProgr_3.scenario_answer_t));

                }
                else
                {
                    Dim_read = Marshal.SizeOf(typeof(StructProgr_1_2.scenario_query_t));
                    Dim_ans = Marshal.SizeOf(typeof(StructProgr_1_2.scenario_answer_t));

                }

                // ris is the transport status, and only 0 is treated as success below. The request
                // is sent with ReqCode.ARM_CODE.
                ris = mycomm.read_d_d_command(ref command, Dim_read, Dim_ans, (int)ReqCode.ARM_CODE, 0, 0, 0, attemps.Value);

                // An owned connection is closed as soon as the exchange ends, before the answer is
                // parsed.
                if (OpenConn)
                {
                    CloseConnection();
                }

                byte[] ris_command = new byte[4000];
                // The answer starts at COMMAND_SIZE within the shared buffer. Dim_ans bytes of it
                // are copied to offset 0 of ris_command, so Ans_Stru offsets apply directly.
                Array.Copy(command, mycomm.COMMAND_SIZE, ris_command, 0, Dim_ans);
                // Code validation is checked before the transport status. If the panel rejects the
                // user or master code, the method returns KO with DEF_USER_ERR and the name of the
                // validation type as the description.
                if ((ris_command[(int)Ans_Stru.VALIDATION_CODE_TYPE] == (byte)Code_Type.USER_NOT_VALID) || (ris_command[(int)Ans_Stru.VALIDATION_CODE_TYPE] == (byte)Code_Type.MASTER_NOT_VALID))
                {
                    scns.outcome.answer.userValidation = (Code_Type)ris_command[(int)Ans_Stru.VALIDATION_CODE_TYPE];
                    scns.outcome.result = Result.KO;
                    scns.outcome.error = new Error();
                    scns.outcome.error.errorID = (int)ErrorCode.DEF_USER_ERR;
                    scns.outcome.error.errorDescription = Convert.ToString((Code_Type)ris_command[(int)Ans_Stru.VALIDATION_CODE_TYPE]);
                    return scns;
                }
                else
                {
                    // Any other validation value is recorded as VALID.
                    scns.outcome.answer.userValidation = Code_Type.VALID;
                }
                if (ris == 0)
                {
                    // Scenario bitmap: 7 bytes from answer offset 16, room for 56 scenarios, cut
                    // down to MAX_NUM_SCENARI.
                    byte[] statoscenario = new byte[7];
                    Array.Copy(ris_command, 16, statoscenario, 0, 7);

                    Scenario myscen = null;
                    int i_gen = 0;
                    int _ngen_scen = 0;
                    // Mode 0 reads the bitmap as the activation state of each scenario.
                    if (modo == 0)
                    {

                        for (int i = 0; i < statoscenario.Count(); i++)
                        {

                            // i_gen is the 0-based index of the last bit examined. Once it reaches
                            // the limit the inner loop breaks, and this check then ends the outer
                            // loop too.
                            if (i_gen >= Constants.MAX_NUM_SCENARI)
                            {
                                break;
                            }
                            if (i > 0)
                            {
                                _ngen_scen = _ngen_scen + 8;
                            }

                            for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                            {
                                i_gen = _ngen_scen + bit_posiz;

                                if (i_gen >= Constants.MAX_NUM_SCENARI)
                                {
                                    break;
                                }
                                myscen = new Scenario();
                                // Both fields start as NULL; this mode sets only activation, so
                                // activable stays NULL.
                                myscen.activable = ScenarioActivable.NULL;
                                myscen.activation = ScenarioActivation.NULL;
                                // IDs are 1-based: byte 2, bit 5 gives 16 + 5 + 1 = 22.
                                myscen.scenarioId = _ngen_scen + (bit_posiz + 1);
                                if (IsBitSet(statoscenario[i], (byte)bit_posiz))
                                {
                                    myscen.activation = ScenarioActivation.ACTIVATED;

                                }
                                else
                                {
                                    myscen.activation = ScenarioActivation.NOT_ACTIVATED;
                                }
                                scns.Add(myscen);

                            }

                        }
                    }
                    else if (modo == 1)
                    {
                        // Mode 1 reads the same bitmap as whether each scenario can be activated;
                        // activation stays NULL.
                        for (int i = 0; i < statoscenario.Count(); i++)
                        {

                            if (i_gen >= Constants.MAX_NUM_SCENARI)
                            {
                                break;
                            }

                            if (i > 0)
                            {
                                _ngen_scen = _ngen_scen + 8;
                            }
                            for (int bit_posiz = 0; bit_posiz < 8; bit_posiz++)
                            {

                                i_gen = _ngen_scen + bit_posiz;

                                if (i_gen >= Constants.MAX_NUM_SCENARI)
                                {
                                    break;
                                }
                                myscen = new Scenario();
                                myscen.activable = ScenarioActivable.NULL;
                                myscen.activation = ScenarioActivation.NULL;
                                myscen.scenarioId = _ngen_scen + (bit_posiz + 1);
                                if (IsBitSet(statoscenario[i], (byte)bit_posiz))
                                {
                                    myscen.activable = ScenarioActivable.ACTIVABLE;
                                }
                                else
                                {
                                    myscen.activable = ScenarioActivable.NOT_ACTIVABLE;

                                }
                                scns.Add(myscen);
                            }

                        }
                    }
                    else
                    {
                        // Any other mode: the exchange has already happened, but the bitmap has no
                        // defined meaning. The method returns KO with DEF_READ_ERR and no
                        // scenarios, and validation is reset to NULL.
                        scns.outcome.answer.userValidation = Code_Type.NULL;
                        scns.outcome.result = Result.KO;
                        scns.outcome.error = new Error();
                        scns.outcome.error.errorID = (int)ErrorCode.DEF_READ_ERR;
                        scns.outcome.error.errorDescription = "READING ERROR";
                        if (OpenConn)
                        {
                            CloseConnection();

                        }
                        return scns;
                    }



                    // Reached only for modes 0 and 1 after a zero transport status.
                    scns.outcome.result = Result.OK;
                }
                else
                {
                    // Non-zero transport status: KO with DEF_READ_ERR. The validation byte was
                    // already accepted above.
                    scns.outcome.result = Result.KO;
                    scns.outcome.error = new Error();
                    scns.outcome.error.errorID = (int)ErrorCode.DEF_READ_ERR;
                    scns.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();

                    }
                }

                return scns;


            }
            catch (Exception ex)
            {
                // Any exception, including one from a null Code or a failed copy, closes an owned
                // connection. It then returns KO with DEF_GEN_9, the HResult as errorCode and the
                // stack trace as description.
                if (OpenConn)
                {
                    CloseConnection();

                }
                scns.outcome.result = Result.KO;
                scns.outcome.error = new Error();
                scns.outcome.error.errorID = (int)ErrorCode.DEF_GEN_9;
                scns.outcome.error.errorCode = ex.HResult.ToString();
                scns.outcome.error.errorDescription = ex.StackTrace;
                return scns;
            }

        }

        #endregion
    }
}
