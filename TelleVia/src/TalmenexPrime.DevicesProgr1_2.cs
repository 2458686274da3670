/*
 * Decodes a panel reply buffer into a Devices collection of readers, expansions, keyboards,
 * sirens, COMMGSM units and video units. The first 54 bytes hold three consecutive 18-byte pages,
 * each with the same layout of per-device bit masks. Page 0 sets present, page 1 missed and page 2
 * tampered. Devices are created while page 0 is decoded and found again by ID and type on the
 * later pages, so the page order matters. Four separate 4-byte masks at offsets 68 to 83 supply
 * the enabled and isWireless flags.
 */
using System;
using System.Linq;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        /// <summary>
        /// buffRisp must hold at least 84 bytes, because offsets up to 83 are read directly; a
        /// shorter buffer throws IndexOutOfRangeException. Bytes 54 to 67 are never read. The
        /// outcome is set to OK whenever decoding reaches the end.
        /// </summary>
        private Devices Get_Devices_Status_prime_1_2(byte[] buffRisp)
        {
            // Each page is 18 bytes: 4 reader bytes, 6 expansion bytes, and 2 bytes each for
            // keyboards, sirens, COMMGSM units and video units.
            byte pagesize = 18;
            Devices devices = new Devices();
            // Byte k of this mask gives the enabled bits for keyboards 8k+1 to 8k+8. Only indexes
            // 0 and 1 are used, because there are two keyboard bytes.
            byte[] hTastiereAttive = new byte[4] { buffRisp[68], buffRisp[69], buffRisp[70], buffRisp[71] };
            // Byte k gives the enabled bits for readers 8k+1 to 8k+8, matching the four reader
            // bytes of each page.
            byte[] hwLettore = new byte[4] { buffRisp[72], buffRisp[73], buffRisp[74], buffRisp[75] };

            // Despite the name, this mask is read only by the keyboard loop, to set isWireless.
            byte[] tlLettore = new byte[4] { buffRisp[76], buffRisp[77], buffRisp[78], buffRisp[79] };
            // Byte k gives the isWireless bits for sirens 8k+1 to 8k+8. Only indexes 0 and 1 are
            // used.
            byte[] hSirene = new byte[4] { buffRisp[80], buffRisp[81], buffRisp[82], buffRisp[83] };

            // The buffer is reused for every page. Its slots are overwritten in place, and j is
            // reset to 0 once a page is complete.
            byte[] page = new byte[pagesize];
            int j = 0;
            // pageIndex picks which flag the current page sets: 0 present, 1 missed, 2 tampered.
            // No other values occur, because the outer loop covers exactly three pages.
            int pageIndex = 0;

            // letture delle 3 pagine consecutive
            for (int i = 0; i < pagesize * 3; i++)
            {
                // Bytes are copied one at a time, so all six groups are decoded only when byte 17,
                // 35 or 53 has just been stored.
                page[j] = buffRisp[i];
                j++;

                // appena completata una pagina faccio l'analisi
                if (j == pagesize)
                {
                    // estrazione informazioni pagina

                    byte[] lettori = new byte[4];                       // lettori  
                    // These arrays are allocated again for each page and only copy slices of the
                    // page, so the decoding never writes back to the page.
                    byte[] espansioni = new byte[6];
                    byte[] tastiere = new byte[2];
                    byte[] sirene = new byte[2];
                    byte[] nexus = new byte[2];
                    byte[] video = new byte[2];
                    int indice = 0;
                    // lettori
                    lettori[0] = page[0];
                    lettori[1] = page[1];
                    lettori[2] = page[2];
                    lettori[3] = page[3];

                    // The base ID offset for the group starts at 0 and grows by 8 for each byte
                    // after the first.
                    indice = 0;
                    Device newLettore = null;
                    // Each bit l of reader byte k stands for the device with ID 8k+l+1. For
                    // example, byte 2, bit 3 gives indice 16 and ID 20.
                    for (int k = 0; k < lettori.Length; k++)
                    {
                        if (k > 0)
                        {
                            indice = indice + 8;
                        }

                        for (int l = 0; l < 8; l++)
                        {
                            // This caps the group at MAX_NUM_PROXI devices. Bits past the limit
                            // are skipped, and because indice only grows, later bytes also break
                            // at once once the limit is reached.
                            if (l + indice >= Constants.MAX_NUM_PROXI)
                            {
                                break;
                            }
                            newLettore = new Device();
                            newLettore.deviceID = (l + 1) + indice;
                            newLettore.type = DeviceType.READER;
                            // A fresh Device is built on every page, but only the page-0 instance
                            // is added to the list. The enabled value that survives is therefore
                            // the one computed on page 0; the mask does not change between pages
                            // anyway.
                            newLettore.enabled = IsBitSet(hwLettore[k], Convert.ToByte(l));

                            // The lookup is by both ID and type, because different device types
                            // reuse the same IDs starting from 1. It is a linear search over the
                            // whole collection for every bit.
                            var deviceStatus = devices.FirstOrDefault(a => a.deviceID == newLettore.deviceID && a.type == newLettore.type);

                            if (pageIndex == 0)
                            {
                                // On page 0 the lookup finds nothing, so this new instance is the
                                // one added below. The ternary and Convert.ToBoolean together just
                                // give the IsBitSet result.
                                newLettore.present = Convert.ToBoolean(IsBitSet(lettori[k], (byte)l) ? 1 : 0);
                            }
                            else if (pageIndex == 1)
                            {
                                // From page 1 onward, the flag is copied onto the instance kept
                                // from page 0, and newLettore is discarded.
                                newLettore.missed = Convert.ToBoolean(IsBitSet(lettori[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.missed = newLettore.missed;
                            }
                            else if (pageIndex == 2)
                            {
                                newLettore.tampered = Convert.ToBoolean(IsBitSet(lettori[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.tampered = newLettore.tampered;
                            }

                            // A device is added only on its first sighting. If a device were first
                            // seen on a later page, it would be added with present left at its
                            // default.
                            if (deviceStatus == null)
                                devices.Add(newLettore);
                        }
                    }




                    // espansioni

                    espansioni[0] = page[4];
                    espansioni[1] = page[5];
                    espansioni[2] = page[6];
                    espansioni[3] = page[7];
                    espansioni[4] = page[8];
                    espansioni[5] = page[9];

                    indice = 0;
                    Device newEspansione = null;
                    // Expansions use six mask bytes, so they can reach IDs up to 48, limited
                    // further by MAX_NUM_EXPANDER.
                    for (int k = 0; k < espansioni.Length; k++)
                    {
                        if (k > 0)
                        {
                            indice = indice + 8;
                        }

                        for (int l = 0; l < 8; l++)
                        {
                            if (l + indice >= Constants.MAX_NUM_EXPANDER)
                            {
                                break;
                            }
                            newEspansione = new Device();
                            newEspansione.deviceID = (l + 1) + indice;
                            newEspansione.type = DeviceType.EXPANSION;

                            var deviceStatus = devices.FirstOrDefault(a => a.deviceID == newEspansione.deviceID && a.type == newEspansione.type);

                            if (pageIndex == 0)
                            {
                                newEspansione.present = Convert.ToBoolean(IsBitSet(espansioni[k], (byte)l) ? 1 : 0);
                            }
                            else if (pageIndex == 1)
                            {
                                newEspansione.missed = Convert.ToBoolean(IsBitSet(espansioni[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.missed = newEspansione.missed;
                            }
                            else if (pageIndex == 2)
                            {
                                newEspansione.tampered = Convert.ToBoolean(IsBitSet(espansioni[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.tampered = newEspansione.tampered;
                            }

                            // Expansions have no enabled or isWireless mask, so only present,
                            // missed and tampered are set for them.
                            if (deviceStatus == null)
                                devices.Add(newEspansione);
                        }


                    }



                    // tastiere
                    tastiere[0] = page[10];
                    tastiere[1] = page[11];
                    indice = 0;
                    Device newTastiera = null;
                    for (int k = 0; k < tastiere.Length; k++)
                    {
                        if (k > 0)
                        {
                            // The two-byte groups set indice to 8 directly rather than adding 8.
                            // With only k=0 and k=1 this gives the same offsets, 0 and 8.
                            indice = 8;
                        }

                        for (int l = 0; l < 8; l++)
                        {
                            if (l + indice >= Constants.MAX_NUM_TASTIERE)
                            {
                                break;
                            }
                            newTastiera = new Device();
                            newTastiera.deviceID = (l + 1) + indice;
                            newTastiera.type = DeviceType.KEYBOARD;
                            // Keyboard k's enabled bit comes from hTastiereAttive[k], and its
                            // wireless bit from tlLettore[k]. Only k = 0 and 1 are read.
                            newTastiera.enabled = IsBitSet(hTastiereAttive[k], Convert.ToByte(l));
                            newTastiera.isWireless = IsBitSet(tlLettore[k], Convert.ToByte(l));

                            var deviceStatus = devices.FirstOrDefault(a => a.deviceID == newTastiera.deviceID && a.type == newTastiera.type);

                            if (pageIndex == 0)
                            {
                                newTastiera.present = Convert.ToBoolean(IsBitSet(tastiere[k], (byte)l) ? 1 : 0);
                            }
                            else if (pageIndex == 1)
                            {
                                newTastiera.missed = Convert.ToBoolean(IsBitSet(tastiere[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.missed = newTastiera.missed;
                            }
                            else if (pageIndex == 2)
                            {
                                newTastiera.tampered = Convert.ToBoolean(IsBitSet(tastiere[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.tampered = newTastiera.tampered;
                            }

                            if (deviceStatus == null)
                                devices.Add(newTastiera);
                        }


                    }

                    // sirene

                    sirene[0] = page[12];
                    // Sirens get only isWireless from hSirene. Their enabled flag is not set here.
                    sirene[1] = page[13];
                    indice = 0;
                    Device newSirena = null;
                    for (int k = 0; k < sirene.Length; k++)
                    {
                        if (k > 0)
                        {
                            indice = 8;
                        }

                        for (int l = 0; l < 8; l++)
                        {
                            if (l + indice >= Constants.MAX_NUM_SIRENE)
                            {
                                break;
                            }

                            newSirena = new Device();
                            newSirena.deviceID = (l + 1) + indice;
                            newSirena.type = DeviceType.SIRENE;

                            // Like the other per-device masks, this value is computed on each page
                            // but survives only through the page-0 instance.
                            newSirena.isWireless = IsBitSet(hSirene[k], Convert.ToByte(l));


                            var deviceStatus = devices.FirstOrDefault(a => a.deviceID == newSirena.deviceID && a.type == newSirena.type);

                            if (pageIndex == 0)
                            {
                                newSirena.present = Convert.ToBoolean(IsBitSet(sirene[k], (byte)l) ? 1 : 0);
                            }
                            else if (pageIndex == 1)
                            {
                                newSirena.missed = Convert.ToBoolean(IsBitSet(sirene[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.missed = newSirena.missed;
                            }
                            else if (pageIndex == 2)
                            {
                                newSirena.tampered = Convert.ToBoolean(IsBitSet(sirene[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.tampered = newSirena.tampered;
                            }

                            if (deviceStatus == null)
                                devices.Add(newSirena);
                        }
                    }




                    // Nexus
                    nexus[0] = page[14];
                    // The Nexus bytes produce devices of type COMMGSM, with IDs from 1 up to the
                    // smaller of 16 and MAX_NUM_NEXUS.
                    nexus[1] = page[15];
                    indice = 0;
                    Device newNexus = null;
                    for (int k = 0; k < nexus.Length; k++)
                    {
                        if (k > 0)
                        {
                            indice = 8;
                        }

                        for (int l = 0; l < 8; l++)
                        {
                            if (l + indice >= Constants.MAX_NUM_NEXUS)
                            {
                                break;
                            }
                            newNexus = new Device();
                            newNexus.deviceID = (l + 1) + indice;
                            // COMMGSM devices get no enabled or wireless mask; only the three page
                            // flags apply.
                            newNexus.type = DeviceType.COMMGSM;

                            var deviceStatus = devices.FirstOrDefault(a => a.deviceID == newNexus.deviceID && a.type == newNexus.type);

                            if (pageIndex == 0)
                            {
                                newNexus.present = Convert.ToBoolean(IsBitSet(nexus[k], (byte)l) ? 1 : 0);
                            }
                            else if (pageIndex == 1)
                            {
                                newNexus.missed = Convert.ToBoolean(IsBitSet(nexus[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.missed = newNexus.missed;
                            }
                            else if (pageIndex == 2)
                            {
                                newNexus.tampered = Convert.ToBoolean(IsBitSet(nexus[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.tampered = newNexus.tampered;
                            }

                            if (deviceStatus == null)
                                devices.Add(newNexus);
                        }
                    }


                    // Video
                    video[0] = page[16];
                    // Video is the last group in the page, at bytes 16 and 17, and so completes
                    // the 18-byte layout.
                    video[1] = page[17];
                    indice = 0;
                    Device newVideo = null;
                    for (int k = 0; k < video.Length; k++)
                    {
                        if (k > 0)
                        {
                            indice = 8;
                        }

                        for (int l = 0; l < 8; l++)
                        {
                            if (l + indice >= Constants.MAX_NUM_VIDEO)
                            {
                                break;
                            }
                            // Video IDs also restart at 1. They stay separate from the other
                            // groups only because the lookup also matches on type.
                            newVideo = new Device();
                            newVideo.deviceID = (l + 1) + indice;
                            newVideo.type = DeviceType.VIDEO;

                            var deviceStatus = devices.FirstOrDefault(a => a.deviceID == newVideo.deviceID && a.type == newVideo.type);

                            if (pageIndex == 0)
                            {
                                newVideo.present = Convert.ToBoolean(IsBitSet(video[k], (byte)l) ? 1 : 0);
                            }
                            else if (pageIndex == 1)
                            {
                                newVideo.missed = Convert.ToBoolean(IsBitSet(video[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.missed = newVideo.missed;
                            }
                            else if (pageIndex == 2)
                            {
                                newVideo.tampered = Convert.ToBoolean(IsBitSet(video[k], (byte)l) ? 1 : 0);
                                if (deviceStatus != null)
                                    deviceStatus.tampered = newVideo.tampered;
                            }

                            // The same rule holds for video: the instance is added only when no
                            // video device with this ID already exists.
                            if (deviceStatus == null)
                                devices.Add(newVideo);
                        }

                    }

                    // Resetting j starts filling the next page from slot 0. Without it, the next
                    // write would fall at index 18 and go out of range.
                    j = 0;
                    // After the third page pageIndex reaches 3. The loop ends at i = 54 at that
                    // same moment, so no fourth page is ever decoded.
                    pageIndex++;
                }
            }
            // No check is made here on the decoded content; the result is set to OK
            // unconditionally.
            devices.outcome.result = Result.OK;
            return devices;
        }
    }
}
