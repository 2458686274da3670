/*
 * Pushes an edited configuration into an alarm control panel in one pass. ProgPanel first picks a
 * firmware code from the panel model and terminal count. It then opens a direct channel through
 * App.talmenexManager and writes each enabled section in a fixed order: wireless removals and
 * updates, then, after Programmazione_ON_OFF("ON"), PIN, panel name, Wi-Fi, language, areas,
 * scenarios, wired terminals, phone numbers, the event table and the wireless table. Most sections
 * copy values into the shared this._ram image before calling a matching Scrivi method that sends
 * it, and checkList flags gate the sections that rely on data read earlier. A failed section
 * returns Status -1 at once, moving any message a lower layer left in err_mess into the response
 * and clearing it. The finally block closes the channel handle on every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;

using PrilaZa.Program;
using PrilaZa.Models.Programmazione;
using static PrilaZa.Program.general;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : MvvmHelpers.BaseViewModel
    {
        /// <summary>
        /// Returns a RespBase whose Status is 0 only when execution reaches the last statement;
        /// every early return and the catch leave Status at -1 with ErrMsg set. programmazione is
        /// both input and output: TipoCentraleSaverio, Handle and, after a successful PIN change,
        /// PinAttuale are written here. checkList must already hold the read flags and the event
        /// ranges (lstAllarmi, lstSabotaggi, lstInserimenti with at least two entries, and so on)
        /// that the wired terminal and phone sections index directly.
        /// </summary>
        public async Task<RespBase> ProgPanel(ProgrammazioneContainer programmazione, ChecksContainer checkList)
        {
            // Clears any message left by a previous call, so the fallback checks below only see
            // messages produced during this run.
            this.err_mess = string.Empty;
            RespBase response = new RespBase();
            // Starts as failure; only the final statement of the method switches it to 0.
            response.Status = -1;

            try
            {
                
              // 255 marks an unsupported combination; each known model and terminal count pair
              // maps to a code from 0 to 4.
              byte versioneFirmwareDaProgrammare = 255;

              // For example, Prime with 120 terminals gives 1 and Sol with 60 gives 4; Sol with
              // 240, or any other model, falls through with 255 still set.
              switch (programmazione.TipoCentrale)
              {
                  case ModelloCentraleType.Prime:
                     switch (programmazione.NumeroTerminali)
                      {
                          case NumeroTerminaliCentraleType.Sessanta:
                             versioneFirmwareDaProgrammare = 0;
                            break;
                        case NumeroTerminaliCentraleType.CentoVenti:
                            versioneFirmwareDaProgrammare = 1;
                            break;
                        case NumeroTerminaliCentraleType.DuecentoQuaranta:
                            versioneFirmwareDaProgrammare = 2;
                            break;
                    }
                       break;
                case ModelloCentraleType.Sol:
                    switch (programmazione.NumeroTerminali)
                    {
                       case NumeroTerminaliCentraleType.Trenta:
                           versioneFirmwareDaProgrammare = 3;
                            break;
                        case NumeroTerminaliCentraleType.Sessanta:
                            versioneFirmwareDaProgrammare = 4;
                           break;
                    }
                    break;
                }
                // Stored before the check below, so an unsupported pair also leaves 255 in the
                // container.
                programmazione.TipoCentraleSaverio = versioneFirmwareDaProgrammare;

               // Rejects the pair before DirectOpen runs, so no channel is opened on this path.
               if (versioneFirmwareDaProgrammare == 255)
               {
                   response.Status = -1;
                    response.ErrMsg = Resx.AppResources.ProgErrModello_Text;
                
                   return response;
             }

              // IdTerminaleCloud is nullable, and .Value throws InvalidOperationException when it
              // is null, which the outer catch turns into an error response. Status 0 means the
              // channel is open, and Data carries the handle string.
              RespBase respOpen = await App.talmenexManager.DirectOpen(programmazione.IdTerminaleCloud.Value.ToString());
              if (respOpen.Status==0)
              {
                  // The handle stored here is what finally uses to close the channel, so it is
                  // saved before any later step can fail.
                  programmazione.Handle = respOpen.Data;
                  // Kept in a field because later steps, such as the area loop and the wireless
                  // database sync, read this._programmazione rather than the parameter.
                  this._programmazione = programmazione;
                  // Becomes true only when ArruolaSerie succeeds; the wireless write section near
                  // the end refuses to continue while it is false.
                  bool isWirelessMappingSuccessful = false;

                   // Wireless work needs both edited sensors and a successful earlier wireless
                   // read; without both, the whole sensor block, removals included, is skipped.
                   if (programmazione.ProgSensori.IsProgrammata==true && checkList.readOkWireless == true)
                   {
                       // The first pass handles only removals, so slots are freed before the
                       // second pass sends the updated devices.
                       foreach (ProgrammazioneSensori.Sensore sensore in programmazione.ProgSensori.lstSensori)
                       {
                           if (sensore.IsBeingDeleted==true)
                           {

                            // Codes 7 and 5 go through the siren removal call, 6 through the
                            // keypad one, 4 through KeyEnroll, and any other code through the
                            // generic sensor removal; continue stops the code checks after a
                            // match.
                            if (sensore.CodiceInterno == 7 || sensore.CodiceInterno == 5)
                            {
                                await this.RimuoviSirena_ViaRadio(Convert.ToByte(sensore.IndiceOggetto));
                                continue;
                            }

                            if (sensore.CodiceInterno == 6)
                            {
                                await this.RimuoviTastiera_ViaRadio(Convert.ToByte(sensore.IndiceOggetto));
                                continue;
                            }
                            if (sensore.CodiceInterno == 4)
                            {
                                // For code 4 the reply buffer, when it is not null, is copied back
                                // into _ram, so the local key state follows what the panel returns
                                // after the removal.
                                byte[] risposta = await this.KeyEnroll(4, 0, Convert.ToUInt16(sensore.IndiceOggetto));
                                if (risposta != null)
                                {
                                    // User_Key_Acquisite takes reply bytes starting at offset 126,
                                    // one per element, so the reply has to be at least 126 plus
                                    // that array length bytes long.
                                    for (int i = 0; i < this._ram.User_Key_Acquisite.Length; i++)
                                    {
                                        this._ram.User_Key_Acquisite[i] = risposta[126 + i];
                                    }
                                    // Each key's presence is one bit of a bitmap at the start of
                                    // the reply: key i reads bit i % 8 of byte i / 8, so key 10
                                    // reads bit 2 of byte 1. That bit is copied into bit 7 of the
                                    // key's option byte.
                                    for (int i = 0; i < this._ram.Chiavi.Length; i++)
                                    {
                                        bool isKey = general.IsBitSet(risposta[i / 8], Convert.ToByte(i % 8));
                                        this._ram.Chiavi[i].opzioni.byte_opzioni = general.SetBit(this._ram.Chiavi[i].opzioni.byte_opzioni, 7, isKey);
                                    }
                                }

                                continue;
                            }
                            // A failed removal does not stop the loop or the programming run; the
                            // next sensor is processed.
                            if (await this.RimuoviSensore_ViaRadio(Convert.ToByte(sensore.IndiceOggetto)) == false)
                                continue;
                        }
                    }

                    // The second pass sends only sensors flagged as updated and not being deleted.
                    foreach (ProgrammazioneSensori.Sensore sensore in programmazione.ProgSensori.lstSensori)
                    {
                        if (sensore.IsBeingDeleted == true || sensore.IsBeingUpdated == false) continue;
                        // Per-device defaults; only the branches below for specific codes or
                        // receiver types change them.
                        byte DT200TPowerByte = 0;
                        byte DT200TElectronicModuleTypeByte = 0;
                        byte DT200TInputTypeByte =0;
                        bool DT200TIsNcByte = false;
                        string DT200TBilanciamento = string.Empty;
                        // INT maps to 0 and EXT to 1; any other receiver type keeps 0.
                        if (sensore.TipoRicevitoreSensore == SensoriRicevitoreType.INT)
                        {
                            DT200TInputTypeByte = 0;
                        }
                        else if (sensore.TipoRicevitoreSensore == SensoriRicevitoreType.EXT)
                        {
                            DT200TInputTypeByte = 1;
                        }
                        // Codes 7 and 5 skip the area mask and send an empty string in its place.
                        if (sensore.CodiceInterno != 7 && sensore.CodiceInterno != 5)
                        {
                             
                            // Builds a bitmask with bit i set when area i is selected, then sends
                            // it as a decimal string. For example, areas [selected, not selected,
                            // selected] give 0b101 = 5 and the string "5".
                            uint assAree = 0;
                            for (int i = 0; i < sensore.LstAree.Count; i++)
                             {
                                ProgrammazioneAree.Aree area = sensore.LstAree[i];
                                assAree = general.SetBit32(assAree, (byte)i, area.IsSelezionata);

                            }
                            // When fewer than five areas are listed, bits up to index 4 are
                            // written as false, so the mask always covers at least five areas.
                            if (sensore.LstAree.Count < 5)
                            {
                                for (int i = sensore.LstAree.Count; i < 5; i++)
                                {
                                    assAree = general.SetBit32(assAree, (byte)i, false);
                                }
                            }
                            DT200TBilanciamento = assAree.ToString();
                        }
                            // For code 3 the MC300 sensor type chooses the power and module bytes:
                            // both magnetic contact types give 0/0, Terminale1 gives 1/1 and
                            // Terminale2 gives 2/1; any other type keeps 0/0.
                            if(sensore.CodiceInterno==3)
                        {
                            switch (sensore.MC300SensoreTipo)
                            {
                                case MC300TipoSensoreType.ContattoMagneticoLatoLungo:
                                    DT200TPowerByte = 0;
                                    DT200TElectronicModuleTypeByte = 0;
                                    break;
                                case MC300TipoSensoreType.ContattoMagneticoLatoCorto:
                                    DT200TPowerByte = 0;
                                    DT200TElectronicModuleTypeByte = 0;
                                    break;
                                case MC300TipoSensoreType.Terminale1:
                                    DT200TPowerByte = 1;
                                    DT200TElectronicModuleTypeByte = 1;
                                    break;
                                case MC300TipoSensoreType.Terminale2:
                                    DT200TPowerByte = 2;
                                    DT200TElectronicModuleTypeByte = 1;
                                    break;
                            }

                        }
                        // For code 9 the curtain type keeps the NC flag false.
                        if (sensore.CodiceInterno == 9)
                        {
                            if(sensore.DT200TSensoreTipo== DT200TTipoSensoreType.Tenda)
                            {
                                DT200TIsNcByte = false;
                           }
                        }

                        // Sends the prepared values for one device into the panel configuration. A
                        // false result only skips to the next sensor, so one device failing here
                        // does not fail the run.
                        if(await this.AggiornaDispositivoInConf(
                            sensore.IndiceOggetto,
                            DT200TInputTypeByte,
                            Convert.ToByte(sensore.CodiceInterno),
                            DT200TIsNcByte,
                            DT200TPowerByte,
                            DT200TElectronicModuleTypeByte,
                            sensore.Descrizione,
                            DT200TBilanciamento,
                            sensore)==false)
                        {
                            continue;
                        }

                    }

                    // Runs after all removals and updates, with readOkTC passed through as read by
                    // the caller. Its result decides whether the wireless write near the end may
                    // proceed.
                    if (await this.ArruolaSerie(checkList.readOkTC))
                    {
                        isWirelessMappingSuccessful = true;
                    }
                }

                  // Switches the panel into programming mode before the section writes. The
                  // matching OFF call sits at the end of the success path, and the early returns
                  // below do not reach it.
                  await  this.Programmazione_ON_OFF("ON");

                    #region "Pin - manageable also with readOk OK and wireless mapping KO"

                    // The PIN is written only when the earlier PIN read worked and the container
                    // flags a PIN change.
                    if (checkList.readOkPIN == true && programmazione.IsAggiornaPIN == true)
                  {
                      // AggiornaMessaggioSenderMessage carries the text of the current step;
                      // CambiaAlfaResocontoMessage carries a section number, here 0, which is sent
                      // after the step.
                      MessagingCenter.Send(Resx.AppResources.ProgScriviPIN_Text, "AggiornaMessaggioSenderMessage", "");
                      // PinAttuale is updated only on success. A failure neither aborts the run
                      // nor stops the section-0 message below.
                      if (await this.ModificaPinUtente(general.MAX_NUM_CODICI, programmazione.PinAggiornato))
                          programmazione.PinAttuale = programmazione.PinAggiornato;

                        MessagingCenter.Send(0.ToString(), "CambiaAlfaResocontoMessage", "");
                    }
                    #endregion

                    #region "Descrizione - manageable also with readOk OK and wireless mapping KO"
                    if (checkList.readOkDescrizione == true && programmazione.IsAggiornaDescrizione == true)
                  {
                      MessagingCenter.Send(Resx.AppResources.ProgScriviInfoCentrale_Text, "AggiornaMessaggioSenderMessage", "");
                      // The new name goes into the RAM image first, so the image matches what is
                      // written.
                      this._ram.Centrale.Descrizione = programmazione.NomeCentrale;

                        byte[] data = new byte[50];
                        // The name is padded with spaces to 50 characters before conversion, so a
                        // shorter name overwrites the whole field; "Casa" becomes "Casa" followed
                        // by 46 spaces.
                        data = this.MyGetBytes(this._ram.Centrale.Descrizione.PadRight(50, ' '));
                        // A nonzero return means failure. The error block below is the pattern
                        // every section uses: take err_mess if a lower layer filled it, otherwise
                        // the resource text, clear err_mess, and return at once, skipping all
                        // later sections.
                        if (await this.write_d_d(data, 50, this.mappaRam.exf_peppe_data, 50, 255, 0, this.PortaSeriale) != 0)
                        {
                            response.Status = -1;
                            if (string.IsNullOrEmpty(this.err_mess))
                                response.ErrMsg = Resx.AppResources.ProgErrScriviDesc_Text;
                            else
                            {
                                response.ErrMsg = this.err_mess;
                                this.err_mess = string.Empty;
                            }
                            return response;
                      }

                      // Section number 2 is sent only after the name write succeeded.
                      MessagingCenter.Send(2.ToString(), "CambiaAlfaResocontoMessage", "");

                  }
                  #endregion

                  #region "Wifi - manageable also with readOk OK and wireless mapping KO"

                  // Wi-Fi has no checkList gate; the SSID and password are placed in the RAM image
                  // and ScriviImpostazioniWifi sends them.
                  if (programmazione.ProgWifi.IsProgrammata == true )
                  {
                        this._ram.WifiSettings.ssid_name = programmazione.ProgWifi.Ssid;
                        this._ram.WifiSettings.password = programmazione.ProgWifi.Password;

                        if (await this.ScriviImpostazioniWifi() == false)
                        {
                            response.Status = -1;
                            if (string.IsNullOrEmpty(this.err_mess))
                                response.ErrMsg = Resx.AppResources.ProgErrScriviAreeDescr_Text;
                            else
                            {
                                response.ErrMsg = this.err_mess;
                                this.err_mess = string.Empty;
                            }
                            return response;
                      }

                      // Section number 4. These numbers identify sections rather than their order,
                      // since 2 and 4 are sent before 1.
                      MessagingCenter.Send(4.ToString(), "CambiaAlfaResocontoMessage", "");

                  }
                  #endregion

                  #region "Languge - manageable also with readOk OK and wireless mapping KO"

                  // Language has no checkList gate of its own either; the needsLanguageProgramming
                  // flag is only passed through to SetLanguage together with the chosen index.
                  if (programmazione.ProgLingua.IsProgrammata == true)
                  {

                      if (await this.SetLanguage(programmazione.ProgLingua.SelectedIndex, checkList.needsLanguageProgramming) == false)
                        {
                            response.Status = -1;
                            if (string.IsNullOrEmpty(this.err_mess))
                                response.ErrMsg = "Language change failed";
                            else
                            {
                                response.ErrMsg = this.err_mess;
                                this.err_mess = string.Empty;
                            }
                            return response;
                      }

                      MessagingCenter.Send(1.ToString(), "CambiaAlfaResocontoMessage", "");

                  }
                  #endregion

                  #region "Aree - manageable also with readOk OK and wireless mapping KO"

                  // Areas are copied into the RAM image by list position, so entry i of LstAree
                  // overwrites Aree[i] and its description; the list cannot be longer than those
                  // arrays.
                  if (programmazione.ProgAree.IsProgrammata == true )
                  {
                      MessagingCenter.Send(Resx.AppResources.ProgScriviAree_Text, "AggiornaMessaggioSenderMessage", "");
                      for (int i = 0; i < programmazione.ProgAree.LstAree.Count; i++)
                            {
                          // Reads from the field set after DirectOpen, which holds the same
                          // container as the parameter.
                          UnitaMisuraType unitaTempoIngresso = this._programmazione.ProgAree.LstAree[i].UnitaMisuraIngresso;
                          UnitaMisuraType unitaTempoUscita = this._programmazione.ProgAree.LstAree[i].UnitaMisuraUscita;

                          this._ram.Descrizioni.aree[i].descrizione = this._programmazione.ProgAree.LstAree[i].Descrizione;

                          // Times are stored as bytes; Convert.ToByte throws OverflowException
                          // above 255, which ends the run through the outer catch.
                          this._ram.Aree[i].tempo_uscita = Convert.ToByte(this._programmazione.ProgAree.LstAree[i].TempoUscita);
                          this._ram.Aree[i].tempo_ingresso = Convert.ToByte(this._programmazione.ProgAree.LstAree[i].TempoIngresso);


                          // Bit 7 of each time byte is the unit flag, cleared for seconds and set
                          // for minutes. For example, 30 minutes becomes 30 with bit 7 set, which
                          // is 158, so the count itself has to stay below 128. Any other unit
                          // leaves the byte exactly as converted.
                          if (unitaTempoIngresso == UnitaMisuraType.Secondi)
                                this._ram.Aree[i].tempo_ingresso = general.SetBit(this._ram.Aree[i].tempo_ingresso, 7, false);
                          else if (unitaTempoIngresso == UnitaMisuraType.Minuti)
                                this._ram.Aree[i].tempo_ingresso = general.SetBit(this._ram.Aree[i].tempo_ingresso, 7, true);

                          if (unitaTempoUscita == UnitaMisuraType.Secondi)
                                this._ram.Aree[i].tempo_uscita = general.SetBit(this._ram.Aree[i].tempo_uscita, 7, false);
                          else if (unitaTempoUscita == UnitaMisuraType.Minuti)
                                this._ram.Aree[i].tempo_uscita = general.SetBit(this._ram.Aree[i].tempo_uscita, 7, true);
                      }

                    // Partitions are written before their descriptions, and the description write
                    // is attempted only if the partition write succeeded. Both receive the same
                    // 65535 argument used by the other section writes.
                    if (await this.ScriviPartizioni(Convert.ToUInt16(65535)) == true)
                    {
                        if (await this.ScriviDescrizioniAree(Convert.ToUInt16(65535)) == false)
                        {
                            response.Status = -1;
                            if (string.IsNullOrEmpty(this.err_mess))
                                response.ErrMsg = Resx.AppResources.ProgErrScriviAreeDescr_Text;
                            else
                            {
                                response.ErrMsg = this.err_mess;
                                this.err_mess = string.Empty;
                            }
                            return response;
                        }
                        // Section 3 is sent only after both the partition and the description
                        // writes succeeded.
                        MessagingCenter.Send(3.ToString(), "CambiaAlfaResocontoMessage", "");
                    }
                    else
                    {
                        response.Status = -1;
                        if (string.IsNullOrEmpty(this.err_mess))
                            response.ErrMsg = Resx.AppResources.ProgErrScriviAree_Text;
                        else
                        {
                            response.ErrMsg = this.err_mess;
                            this.err_mess = string.Empty;
                        }
                        return response;
                  }

                      
                  }

                    #endregion

                    #region "Scenari - manageable also with readOk OK and wireless mapping KO"
                    // Scenario i of LstScenari fills slot i of ModoIns and of the scenario
                    // descriptions, in list order.
                    if (programmazione.ProgScenari.IsProgrammata == true )
                   {
                        int indexScenario = 0;
                        foreach (ProgrammazioneScenari.Scenari scenario in programmazione.ProgScenari.LstScenari)
                       {
                            this._ram.Descrizioni.modins[indexScenario].descrizione = scenario.Descrizione;

                            int indexModo = 0;
                            // Each associated area's arming type goes into one of two positions
                            // per byte: areas 0 and 1 share modo[0], areas 2 and 3 share modo[1],
                            // and area 4 uses position 0 of modo[2]. Areas after the fifth are
                            // ignored. For example, area 3 writes position 1 of modo[1].
                            foreach (ProgrammazioneScenari.AreaScenario aree in scenario.LstAreeAssociate)
                            {
                                if (indexModo <= 1)
                                    general.ImpostaNibble((byte)indexModo, ref this._ram.ModoIns[indexScenario].modo[0], Convert.ToByte(aree.TipoInserimento));
                                else if (indexModo <= 3)
                                    general.ImpostaNibble((byte)(indexModo - 2), ref this._ram.ModoIns[indexScenario].modo[1], Convert.ToByte(aree.TipoInserimento));
                                else if (indexModo == 4)
                                    general.ImpostaNibble((byte)(indexModo - 4), ref this._ram.ModoIns[indexScenario].modo[2], Convert.ToByte(aree.TipoInserimento));

                                indexModo++;
                            }

                            // A null icon leaves the existing icon byte unchanged.
                            if (scenario.IdIcona != null)
                                this._ram.ModoIns[indexScenario].icona = Convert.ToByte(scenario.IdIcona.Value);

                            indexScenario++;
                        }

                        // Same two-step write as for areas: modes first, then descriptions only
                        // after the modes succeed.
                        if (await this.ScriviModiInserimento(Convert.ToUInt16(65535)) == true)
                        {
                            if (await this.ScriviDescrizioniModins(Convert.ToUInt16(65535)) == false)
                            {
                                response.Status = -1;
                                if (string.IsNullOrEmpty(this.err_mess))
                                    response.ErrMsg = "scrittura descrizioni scenari fallita";
                                else
                                {
                                    response.ErrMsg = this.err_mess;
                                    this.err_mess = string.Empty;
                                }
                                return response;
                            }
                            MessagingCenter.Send(5.ToString(), "CambiaAlfaResocontoMessage", "");
                        }
                        else
                        {
                            response.Status = -1;
                            if (string.IsNullOrEmpty(this.err_mess))
                                response.ErrMsg = "scrittura scenari fallita";
                            else
                            {
                                response.ErrMsg = this.err_mess;
                                this.err_mess = string.Empty;
                            }
                            return response;
                      }

                      
                  }
                  #endregion

                    #region "Terminali - manageable also with readOk OK and wireless mapping KO"
                    // This block only edits the RAM image; ScriviTerminali at its end sends all
                    // wired terminals at once.
                    if (programmazione.ProgTerminaliCablati.IsProgrammata == true )
                   {
                      MessagingCenter.Send(Resx.AppResources.ProgScriviTerm_Text, "AggiornaMessaggioSenderMessage", "");

                        // Shared by the event loops below; each loop reloads it from its own
                        // checkList range before use.
                        short pesoAlarmesStart = 0;
                        int pesoAlarmesEnd = 0;

                        // The entries with physical index 0 and 1 are collected only to test for
                        // emptiness: when no entry uses one of those indexes, EliminaTerminale is
                        // called for it.
                        List<ProgrammazioneTerminaliCablati.TerminaleCablato> terminaliIn = programmazione.ProgTerminaliCablati.LstTerminaliCablati.Where(s => s.PhysicalIndex == 0).ToList();
                        List<ProgrammazioneTerminaliCablati.TerminaleCablato> terminaliOut = programmazione.ProgTerminaliCablati.LstTerminaliCablati.Where(s => s.PhysicalIndex == 1).ToList();


                        if (terminaliIn.Count == 0)
                        {
                            this.EliminaTerminale(0);
                        }

                        if (terminaliOut.Count == 0)
                        {
                            this.EliminaTerminale(1);
                        }

                        // Input/output terminals are handled in a separate loop after the plain
                        // ones and get tipo_term 2 whatever their direction.
                        List<ProgrammazioneTerminaliCablati.TerminaleCablato> terminaliOutDi3 = programmazione.ProgTerminaliCablati.LstTerminaliCablati.Where(s => s.isInputOutput == true).ToList();

                        foreach (ProgrammazioneTerminaliCablati.TerminaleCablato terminale in programmazione.ProgTerminaliCablati.LstTerminaliCablati)
                        {
                           // This loop handles only plain terminals; PhysicalIndex is used
                           // directly as the slot in Terminali, Zone and the description arrays.
                           if (terminale.isInputOutput == false)
                            {
                                int index = terminale.PhysicalIndex;
                               if (terminale.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                               {
                                    // Type 0 marks an input; its description is copied to both the
                                    // logical and the physical name arrays.
                                    this._ram.Terminali[index].tipo_term = 0;

                                    this._ram.Descrizioni.logici[index].descrizione = terminale.Descrizione;
                                    this._ram.Descrizioni.fisici[index].descrizione = terminale.Descrizione;

                                    bool autoescludibile = false;
                                    bool campanello = false;
                                    bool interna = false;
                                    bool rapina = false;

                                    // Options are gathered into flags first, so each bit is
                                    // written exactly once, set or cleared, even when the option
                                    // list has repeats or is empty.
                                    foreach (TerminaleCablatoOpzioni opzioni in terminale.LstIN_OpzioniTerminaleCablato)
                                    {
                                        switch (opzioni)
                                        {
                                            case TerminaleCablatoOpzioni.Autoescludibile:
                                                autoescludibile = true;
                                                break;
                                            case TerminaleCablatoOpzioni.Campanello:
                                                campanello = true;
                                                break;
                                            case TerminaleCablatoOpzioni.Interna:
                                                interna = true;
                                                break;
                                            case TerminaleCablatoOpzioni.Rapina:
                                                rapina = true;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    // Zone option bit layout: Autoescludibile is bit 1, Campanello
                                    // bit 3 and Interna bit 0 of opzioni, while Rapina is bit 5 of
                                    // opzioni1 (10 minus 5).
                                    this._ram.Zone[index].opzioni = general.SetBit(this._ram.Zone[index].opzioni, Convert.ToByte(1), autoescludibile);
                                    this._ram.Zone[index].opzioni = general.SetBit(this._ram.Zone[index].opzioni, Convert.ToByte(3), campanello);
                                    this._ram.Zone[index].opzioni = general.SetBit(this._ram.Zone[index].opzioni, Convert.ToByte(0), interna);
                                    this._ram.Zone[index].opzioni1 = general.SetBit(this._ram.Zone[index].opzioni1, Convert.ToByte(Convert.ToByte(10) - 5), rapina);

                                    // The arming type and the balancing type are enum values cast
                                    // straight to bytes, so the enum numbering has to match the
                                    // panel's codes.
                                    this._ram.Zone[index].tipo_zona = Convert.ToByte((int)terminale.IN_TipoInserimentoTerminaleCablato);
                                    this._ram.Terminali[index].bilanciamento = Convert.ToByte((int)terminale.IN_TipoBilanciamento);

                                    // Only bits for listed areas are written; bits beyond the list
                                    // length keep their previous values.
                                    for (int i = 0; i < terminale.LstIN_AreeAssociate.Count; i++)
                                    {
                                        this._ram.Zone[index].Aree = general.SetBit32(this._ram.Zone[index].Aree, (byte)i, Convert.ToBoolean(terminale.LstIN_AreeAssociate[i].IsSelezionata));
                                    }

                               }
                              else if (terminale.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                                {
                                   // Type 1 marks an output; outputs get only the logical
                                   // description.
                                   this._ram.Terminali[index].tipo_term = 1;

                                    this._ram.Descrizioni.logici[index].descrizione = terminale.Descrizione;

                                    // For a monostable output the time goes in the low bits, bit 7
                                    // is set when the unit is minutes, and option bit 1 is set;
                                    // otherwise option bit 1 is cleared. For example, 5 minutes
                                    // gives 5 with bit 7 set, which is 133.
                                    if (terminale.OUT_TipoStabileTerminaleCablato == TerminaleCablatoStabileType.Monostabile)
                                    {
                                       this._ram.Terminali[index].tempo_mono = Convert.ToByte(terminale.OUT_TempoMonostabile);
                                       this._ram.Terminali[index].tempo_mono = general.SetBit(this._ram.Terminali[index].tempo_mono, 7, terminale.OUT_UnitaMisura == UnitaMisuraType.Minuti);
                                    this._ram.Terminali[index].opt_out.opzioni = general.SetBit(this._ram.Terminali[index].opt_out.opzioni, 1, true);
                                }
                                else
                                    {
                                        this._ram.Terminali[index].tempo_mono = Convert.ToByte(0);
                                        this._ram.Terminali[index].tempo_mono = general.SetBit(this._ram.Uscite[index].tempo_mono, 7, false);
                                        this._ram.Terminali[index].opt_out.opzioni = general.SetBit(this._ram.Terminali[index].opt_out.opzioni, 1, false);
                                    }

                                    // Item1 lists the event indexes linked to this output; only
                                    // events found there are ever passed to SetEventiValues.
                                    var outputEvents = this.GetEventIndexesForOutput(index);
                                    List<int> allEvents = outputEvents.Item1;

                                    // The value handed to SetEventiValues is index + 1 when the
                                    // event class is selected for this output and 0 when it is
                                    // not, so output 2 passes 3 or 0 for each event of the class.
                                    int pesoArrayEventi = 0;

                                    if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Allarmi))
                                    {
                                        pesoArrayEventi = index + 1;
                                    }
                                    else
                                    {
                                        pesoArrayEventi = 0;
                                    }

                                    // Alarm events use only the first range, and the loop covers
                                    // LBound to HBound inclusive. For example, LBound 10 and
                                    // HBound 14 give end 4 and check events 10 to 14.
                                    pesoAlarmesStart = checkList.lstAllarmi[0].LBound;
                                    pesoAlarmesEnd = checkList.lstAllarmi[0].HBound - pesoAlarmesStart;

                                    for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                    {
                                        if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                        {
                                            // When the matching flag is set, every linked event in
                                            // the range is written; otherwise only events already
                                            // listed in OriginalEventIndexes are touched.
                                            if (terminale.alarmEventsMatching)
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                            }
                                            else
                                            {
                                                if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                }
                                            }
                                        }
                                    }



                                    if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Sabotaggi))
                                    {
                                        pesoArrayEventi = index + 1;
                                    }
                                    else
                                    {
                                        pesoArrayEventi = 0;
                                    }

                                    // Tamper events span every range in lstSabotaggi, and each
                                    // range is processed the same way as the alarm range.
                                    for (int j = 0; j < checkList.lstSabotaggi.Count; j++)
                                    {
                                        pesoAlarmesStart = checkList.lstSabotaggi[j].LBound;
                                        pesoAlarmesEnd = checkList.lstSabotaggi[j].HBound - pesoAlarmesStart;

                                        for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                        {
                                            if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                            {
                                                if (terminale.tamperEventsMatching)
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                                }
                                                else
                                                {
                                                    if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                    {
                                                        SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                    }
                                                }
                                            }
                                        }

                                    }

                                    if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Inserimenti))
                                    {
                                        pesoArrayEventi = index + 1;
                                    }
                                    else
                                    {
                                        pesoArrayEventi = 0;
                                    }

                                    // Arming events run from the first range's LBound to the
                                    // second range's HBound, so lstInserimenti needs two entries.
                                    // For example, ranges 20–25 and 30–35 give start 20 and end
                                    // 15, and check events 20 to 35, including any indexes between
                                    // the two ranges.
                                    pesoAlarmesStart = checkList.lstInserimenti[0].LBound;
                                    pesoAlarmesEnd = checkList.lstInserimenti[1].HBound - pesoAlarmesStart;

                                    for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                    {
                                        if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                        {
                                            if (terminale.armingEventsMatching)
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                            }
                                            else
                                            {
                                                if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                }
                                            }
                                        }
                                    }

                                    if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Disinserimenti))
                                    {
                                        pesoArrayEventi = index + 1;
                                    }
                                    else
                                    {
                                        pesoArrayEventi = 0;
                                    }

                                    // Disarming events use only the first range of
                                    // lstDisinserimenti.
                                    pesoAlarmesStart = checkList.lstDisinserimenti[0].LBound;
                                    pesoAlarmesEnd = checkList.lstDisinserimenti[0].HBound - pesoAlarmesStart;

                                    for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                    {
                                        if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                        {
                                            if (terminale.disarmingEventsMatching)
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                            }
                                            else
                                            {
                                                if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                }
                                            }
                                        }
                                    }

                                    if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Guasti))
                                    {
                                        pesoArrayEventi = index + 1;
                                    }
                                    else
                                    {
                                        pesoArrayEventi = 0;
                                    }
                                    
                                    // Fault events, like tamper events, cover every range in
                                    // lstGuasti.
                                    for (int k = 0; k < checkList.lstGuasti.Count; k++)
                                    {
                                        pesoAlarmesStart = checkList.lstGuasti[k].LBound;
                                        pesoAlarmesEnd = checkList.lstGuasti[k].HBound - pesoAlarmesStart;

                                        for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                        {
                                            if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                            {
                                                if (terminale.faultEventsMatching)
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                                }
                                                else
                                                {
                                                    if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                    {
                                                        SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Esclusioni))
                                    {
                                        pesoArrayEventi = index + 1;
                                    }
                                    else
                                    {
                                        pesoArrayEventi = 0;
                                    }

                                    // Bypass events use only the first range of lstEsclusioni;
                                    // this is the last event class handled for an output.
                                    pesoAlarmesStart = checkList.lstEsclusioni[0].LBound;
                                    pesoAlarmesEnd = checkList.lstEsclusioni[0].HBound - pesoAlarmesStart;

                                    for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                    {
                                        if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                        {
                                            if (terminale.bypassingEventsMatching)
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                            }
                                            else
                                            {
                                                if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }

                        // Input/output terminals repeat the input or output settings above, but
                        // tipo_term is set to 2 before the direction check.
                        foreach (ProgrammazioneTerminaliCablati.TerminaleCablato terminale in terminaliOutDi3)
                        {
                            int index = terminale.PhysicalIndex;
                            this._ram.Terminali[index].tipo_term = 2;

                            if (terminale.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                            {
                                this._ram.Descrizioni.logici[index].descrizione = terminale.Descrizione;
                                this._ram.Descrizioni.fisici[index].descrizione = terminale.Descrizione;


                                bool autoescludibile = false;
                                bool campanello = false;
                                bool interna = false;
                                bool rapina = false;

                                foreach (TerminaleCablatoOpzioni opzioni in terminale.LstIN_OpzioniTerminaleCablato)
                                {
                                    switch (opzioni)
                                    {
                                        case TerminaleCablatoOpzioni.Autoescludibile:
                                            autoescludibile = true;
                                            break;
                                        case TerminaleCablatoOpzioni.Campanello:
                                            campanello = true;
                                            break;
                                        case TerminaleCablatoOpzioni.Interna:
                                            interna = true;
                                            break;
                                        case TerminaleCablatoOpzioni.Rapina:
                                            rapina = true;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                this._ram.Zone[index].opzioni = general.SetBit(this._ram.Zone[index].opzioni, Convert.ToByte(1), autoescludibile);
                                this._ram.Zone[index].opzioni = general.SetBit(this._ram.Zone[index].opzioni, Convert.ToByte(3), campanello);
                                this._ram.Zone[index].opzioni = general.SetBit(this._ram.Zone[index].opzioni, Convert.ToByte(0), interna);
                                this._ram.Zone[index].opzioni1 = general.SetBit(this._ram.Zone[index].opzioni1, Convert.ToByte(Convert.ToByte(10) - 5), rapina);

                                this._ram.Zone[index].tipo_zona = Convert.ToByte((int)terminale.IN_TipoInserimentoTerminaleCablato);
                                this._ram.Terminali[index].bilanciamento = Convert.ToByte((int)terminale.IN_TipoBilanciamento);

                                for (int i = 0; i < terminale.LstIN_AreeAssociate.Count; i++)
                                {
                                    {
                                        this._ram.Zone[index].Aree = general.SetBit32(this._ram.Zone[index].Aree, (byte)i, Convert.ToBoolean(terminale.LstIN_AreeAssociate[i].IsSelezionata));
                                    }
                                }
                            }
                            else if (terminale.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                            { 
                                this._ram.Descrizioni.logici[index].descrizione = terminale.Descrizione;

                                if (terminale.OUT_TipoStabileTerminaleCablato == TerminaleCablatoStabileType.Monostabile)
                                {
                                    this._ram.Terminali[index].tempo_mono = Convert.ToByte(terminale.OUT_TempoMonostabile);
                                    this._ram.Terminali[index].tempo_mono = general.SetBit(this._ram.Terminali[index].tempo_mono, 7, terminale.OUT_UnitaMisura == UnitaMisuraType.Minuti);
                                    this._ram.Terminali[index].opt_out.opzioni = general.SetBit(this._ram.Terminali[index].opt_out.opzioni, 1, true);
                                }
                                else
                                {
                                    this._ram.Terminali[index].tempo_mono = Convert.ToByte(0);
                                    this._ram.Terminali[index].tempo_mono = general.SetBit(this._ram.Uscite[index].tempo_mono, 7, false);
                                    this._ram.Terminali[index].opt_out.opzioni = general.SetBit(this._ram.Terminali[index].opt_out.opzioni, 1, false);
                                }

                                // Same event assignment as for plain outputs, with the same ranges
                                // and matching flags.
                                var outputEvents = this.GetEventIndexesForOutput(index);
                                List<int> allEvents = outputEvents.Item1;

                                int pesoArrayEventi = 0;

                                if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Allarmi))
                                {
                                    pesoArrayEventi = index + 1;
                                }
                                else
                                {
                                    pesoArrayEventi = 0;
                                }

                                pesoAlarmesStart = checkList.lstAllarmi[0].LBound;
                                pesoAlarmesEnd = checkList.lstAllarmi[0].HBound - pesoAlarmesStart;

                                for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                {
                                    if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                    {
                                        if (terminale.alarmEventsMatching)
                                        {
                                            SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                        }
                                        else
                                        {
                                            if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                            }
                                        }
                                    }
                                }

                                if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Sabotaggi))
                                {
                                    pesoArrayEventi = index + 1;
                                }
                                else
                                {
                                    pesoArrayEventi = 0;
                                }

                                for (int j = 0; j < checkList.lstSabotaggi.Count; j++)
                                {
                                    pesoAlarmesStart = checkList.lstSabotaggi[j].LBound;
                                    pesoAlarmesEnd = checkList.lstSabotaggi[j].HBound - pesoAlarmesStart;

                                    for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                    {
                                        if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                        {
                                            if (terminale.tamperEventsMatching)
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                            }
                                            else
                                            {
                                                if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                }
                                            }
                                        }
                                    }

                                }

                                if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Inserimenti))
                                {
                                    pesoArrayEventi = index + 1;
                                }
                                else
                                {
                                    pesoArrayEventi = 0;
                                }

                                pesoAlarmesStart = checkList.lstInserimenti[0].LBound;
                                pesoAlarmesEnd = checkList.lstInserimenti[1].HBound - pesoAlarmesStart;

                                for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                {
                                    if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                    {
                                        if (terminale.armingEventsMatching)
                                        {
                                            SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                        }
                                        else
                                        {
                                            if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                            }
                                        }
                                    }
                                }

                                if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Disinserimenti))
                                {
                                    pesoArrayEventi = index + 1;
                                }
                                else
                                {
                                    pesoArrayEventi = 0;
                                }

                                pesoAlarmesStart = checkList.lstDisinserimenti[0].LBound;
                                pesoAlarmesEnd = checkList.lstDisinserimenti[0].HBound - pesoAlarmesStart;

                                for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                {
                                    if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                    {
                                        if (terminale.disarmingEventsMatching)
                                        {
                                            SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                        }
                                        else
                                        {
                                            if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                            }
                                        }
                                    }
                                }

                                if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Guasti))
                                {
                                    pesoArrayEventi = index + 1;
                                }
                                else
                                {
                                    pesoArrayEventi = 0;
                                }

                                for (int k = 0; k < checkList.lstGuasti.Count; k++)
                                {
                                    pesoAlarmesStart = checkList.lstGuasti[k].LBound;
                                    pesoAlarmesEnd = checkList.lstGuasti[k].HBound - pesoAlarmesStart;

                                    for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                    {
                                        if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                        {
                                            if (terminale.faultEventsMatching)
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                            }
                                            else
                                            {
                                                if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                                {
                                                    SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                                }
                                            }
                                        }
                                    }
                                }

                                if (terminale.OUT_LstEventiAttivazioneTerminaleCablato.Contains(TerminaleCablatoTipoEventi.Esclusioni))
                                {
                                    pesoArrayEventi = index + 1;
                                }
                                else
                                {
                                    pesoArrayEventi = 0;
                                }

                                pesoAlarmesStart = checkList.lstEsclusioni[0].LBound;
                                pesoAlarmesEnd = checkList.lstEsclusioni[0].HBound - pesoAlarmesStart;

                                for (short eventIndexA = 0; eventIndexA <= pesoAlarmesEnd; eventIndexA++)
                                {
                                    if (allEvents.Contains(pesoAlarmesStart + eventIndexA))
                                    {
                                        if (terminale.bypassingEventsMatching)
                                        {
                                            SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);
                                        }
                                        else
                                        {
                                            if (terminale.OriginalEventIndexes.Contains(pesoAlarmesStart + eventIndexA))
                                            {
                                                SetEventiValues(index, pesoArrayEventi, pesoAlarmesStart, eventIndexA);

                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // Sends the whole terminal RAM image; section 6 is sent only after this
                        // write succeeds.
                        if (await this.ScriviTerminali())
                      {
                          MessagingCenter.Send(6.ToString(), "CambiaAlfaResocontoMessage", "");
                      }
                      else
                      {
                          response.Status = -1;
                          if (string.IsNullOrEmpty(this.err_mess))
                              response.ErrMsg = Resx.AppResources.ProgErrScriviTerm_Text;
                          else
                          {
                              response.ErrMsg = this.err_mess;
                              this.err_mess = string.Empty;
                          }
                          return response;
                      }
                  }
                  #endregion

                  #region "Telefoni - manageable both with readOk OK and WL KO"
                  // Phone numbers need both a successful earlier phone read and edits in the main
                  // phone list; the ContactID and SIA-IP lists are written only when both hold.
                  if (checkList.readOkTelefoni == true && programmazione.ProgNumeriTelefonici.IsProgrammata == true )
                  {
                      MessagingCenter.Send(Resx.AppResources.ProgScriviTel_Text, "AggiornaMessaggioSenderMessage", "");

                        // The three lists are joined in a fixed order: plain numbers, then
                        // ContactID, then SIA-IP. A number's position in the joined list is both
                        // its NumeriTel slot and its bit in the event masks, so reordering any
                        // list moves numbers between slots.
                        List<ProgrammazioneNumeriTelefonici.NumeroTelefonico> lstNumeriDaProgrammare = new List<ProgrammazioneNumeriTelefonici.NumeroTelefonico>();
                        lstNumeriDaProgrammare.AddRange(programmazione.ProgNumeriTelefonici.LstNumeriTelefonici);
                        lstNumeriDaProgrammare.AddRange(programmazione.ProgNumeriContactID.LstNumeriTelefonici);
                        lstNumeriDaProgrammare.AddRange(programmazione.ProgNumeriSIAIP.LstNumeriTelefonici);

                        // With an empty joined list nothing is written and section 7 is not sent,
                        // but the run continues without an error.
                        if (lstNumeriDaProgrammare.Count > 0)
                      {

                          string chiaveHEX = "";
                          ProgrammazioneNumeriTelefonici.NumeroTelefonico numeroTelefonico = null;

                            // Polling periods are written only when some SIA-IP entry has polling
                            // on, and a null period becomes 0. Without such an entry the previous
                            // RAM values stay.
                            if (lstNumeriDaProgrammare.Count(s => (s.TipoNumeroTelefonico == NumeroTelefonicoTipoType.SIAIP) && (s.IsPollingEnabled)) > 0)
                          {
                                if (programmazione.ProgNumeriSIAIP.PeriodoPollingSIAIP_LAN != null)
                                    this._ram.Centrale.PeriodoTestSiaIP_1 = Convert.ToUInt32(programmazione.ProgNumeriSIAIP.PeriodoPollingSIAIP_LAN.Value);
                              else
                                    this._ram.Centrale.PeriodoTestSiaIP_1 = 0;

                              if (programmazione.ProgNumeriSIAIP.PeriodoPollingSIAIP_Nexus != null)
                                    this._ram.Centrale.PeriodoTestSiaIP_2 = Convert.ToUInt32(programmazione.ProgNumeriSIAIP.PeriodoPollingSIAIP_Nexus.Value);
                                else
                                    this._ram.Centrale.PeriodoTestSiaIP_2 = 0;
                            }

                            // Every entry is written to its slot, including entries flagged for
                            // deletion; here deletion only affects the SMS flag.
                            for (int index = 0; index < lstNumeriDaProgrammare.Count; index++)
                            {
                                numeroTelefonico = lstNumeriDaProgrammare[index];

                                this._ram.Descrizioni.telefono[index].descrizione = numeroTelefonico.Descrizione;
                                this._ram.NumeriTel[index].data.tipo = Convert.ToByte((int)numeroTelefonico.TipoNumeroTelefonico);
                                // SMS is turned off for a number being deleted even if ReceivesSMS
                                // is set; the bool converts to 1 or 0.
                                this._ram.NumeriTel[index].data.opzioni.send_sms = Convert.ToByte(numeroTelefonico.ReceivesSMS && (!numeroTelefonico.IsBeingDeleted));

                                // Voice numbers and a type with value 0 store only the number; the
                                // receiver formats in the next branch also store the customer
                                // code.
                                if (numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Vocale || (int)numeroTelefonico.TipoNumeroTelefonico == 0)
                                {
                                    this._ram.NumeriTel[index].numero = numeroTelefonico.Numero;
                                }
                                else if (numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.ContactID || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Ademco10
                                    || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Ademco14 || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Franklin
                                    || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Radionics || numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Scantronic)
                                {
                                    this._ram.NumeriTel[index].numero = numeroTelefonico.Numero;
                                    this._ram.NumeriTel[index].data.codice_cliente = numeroTelefonico.CodiceCliente;
                                }
                                else if (numeroTelefonico.TipoNumeroTelefonico == NumeroTelefonicoTipoType.SIAIP)
                                {
                                    // SIA-IP entries store the address and port, combined by
                                    // EntryHelper.FormToIp, in place of a phone number.
                                    this._ram.NumeriTel[index].numero = EntryHelper.FormToIp(numeroTelefonico.IndirizzoIP_URL, numeroTelefonico.Porta);
                                    this._ram.NumeriTel[index].data.codice_cliente = numeroTelefonico.CodiceCliente;
                                    this._ram.NumeriTel[index].data.opzioni.nexus_polling = Convert.ToByte(numeroTelefonico.IsAlternaCanaliEnabled == true ? 1 : 0);
                                    this._ram.NumeriTel[index].data.opzioni.sia_ip_polling = Convert.ToByte(numeroTelefonico.IsPollingEnabled == true ? 1 : 0);
                                    this._ram.portaNexus[index].portaNexus = Convert.ToUInt16(numeroTelefonico.PortaNexus);
                                        
                                        // The channel code is 2 for LAN and 1 for anything else.
                                        // Its bit 0 goes to free5 and bit 1 to free6, so LAN gives
                                        // free5 0 and free6 1, while other channels give free5 1
                                        // and free6 0.
                                        byte v_nexus = 1;
                                        if (numeroTelefonico.TipoCanale == CanaleTipoType.Lan)
                                            v_nexus = 2;

                                        this._ram.NumeriTel[index].data.opzioni.free5 = 0;
                                        this._ram.NumeriTel[index].data.opzioni.free6 = 0;
                                        if (general.IsBitSet(Convert.ToByte(v_nexus), 0))
                                            this._ram.NumeriTel[index].data.opzioni.free5 = 1;
                                        if (general.IsBitSet(Convert.ToByte(v_nexus), 1))
                                            this._ram.NumeriTel[index].data.opzioni.free6 = 1;




                                        // Unknown encryption is stored as 0; every other type is
                                        // stored as its enum value.
                                        if (numeroTelefonico.TipoCriptazione == CriptazioneTipoType.Sconosciuto)
                                    {
                                        this._ram.NumeriTel[index].data.criptazione = Convert.ToByte(0);
                                    }
                                    else
                                    {
                                        this._ram.NumeriTel[index].data.criptazione = Convert.ToByte((int)numeroTelefonico.TipoCriptazione);
                                    }

                                    // A hex key is padded on the left with spaces to half of
                                    // ChiaveLenght before ConversioneAsciiExa, for example to 16
                                    // characters for a length of 32; a plain key is padded to the
                                    // full length. PadLeft never shortens a key that is already
                                    // longer.
                                    if (numeroTelefonico.IsHex)
                                    {
                                        chiaveHEX = numeroTelefonico.Chiave.PadLeft(numeroTelefonico.ChiaveLenght / 2, ' ');
                                        chiaveHEX = this.ConversioneAsciiExa(chiaveHEX, true);
                                        this._ram.NumeriTel[index].data.chiave = chiaveHEX;
                                    }
                                    else
                                    {
                                        this._ram.NumeriTel[index].data.chiave = numeroTelefonico.Chiave.PadLeft(numeroTelefonico.ChiaveLenght, ' ');
                                    }

                                    this._ram.NumeriTel[index].data.Esa = numeroTelefonico.IsHex;

                                    // Only the first four slots have a URL entry; it is cleared
                                    // first, so a slot that no longer holds a URL drops the old
                                    // one.
                                    if (index < 4)
                                    {
                                        this._ram.sia_ip_url[index] = "";
                                        if (numeroTelefonico.IsURL)
                                            this._ram.sia_ip_url[index] = numeroTelefonico.IndirizzoIP_URL.Trim();
                                    }
                                    
                                }

                                #region "Chiamate"
                                // These flags are declared inside the slot loop, so each starts
                                // false and reflects only the current number's call types.
                                bool allarmi = false;
                                bool sabotaggi = false;
                                bool inserimenti = false;
                                bool disinserimenti = false;
                                bool guasti = false;
                                bool esclusioni = false;
                                bool periodici = false;
                                bool emergenza = false;
                                bool allarmiRestore = false;
                                bool sabotaggiRestore = false;
                                bool inserimentiRestore = false;
                                bool disinserimentiRestore = false;
                                bool guastiRestore = false;
                                bool esclusioniRestore = false;
                                bool periodiciRestore = false;
                                bool emergenzaRestore = false;



                                #region estrazione delle varie abilitazioni a chiamare su ogni numero in liste da programmare

                                if (!allarmi) allarmi = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Allarmi);
                                    if (!sabotaggi) sabotaggi = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Sabotaggi);
                                    if (!inserimenti) inserimenti = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Inserimenti);
                                    if (!disinserimenti) disinserimenti = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Disinserimenti);
                                    if (!guasti) guasti = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Guasti);
                                    if (!esclusioni) esclusioni = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Esclusioni);
                                    if (!periodici) periodici = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Periodici);
                                    if (!emergenza) emergenza = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.Emergenza);
                                    if (!allarmiRestore) allarmiRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.AllarmiRestore);
                                    if (!sabotaggiRestore) sabotaggiRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.SabotaggiRestore);
                                    if (!inserimentiRestore) inserimentiRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.InserimentiRestore);
                                    if (!disinserimentiRestore) disinserimentiRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore);
                                    if (!guastiRestore) guastiRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.GuastiRestore);
                                    if (!esclusioniRestore) esclusioniRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.EsclusioniRestore);
                                    if (!periodiciRestore) periodiciRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.PeriodiciRestore);
                                    if (!emergenzaRestore) emergenzaRestore = numeroTelefonico.LstTipologieChiamateNumeroTelefonico.Contains(NumeroTelefonicoTipologieChiamateType.EmergenzaRestore);
                                    #endregion

                                #region "Valorizzazione delle varie chiamate"

                                // Ranges hold 1-based event numbers, while evento4 is indexed from
                                // 0: start is LBound minus 1 and end is the count of events. For
                                // example, LBound 10 and HBound 14 give start 9 and end 5,
                                // covering entries 9 to 13. In each entry, bit index of numtel_on
                                // marks a call for the event and bit index of numtel_off a call
                                // for its restore.
                                short start = (short)(checkList.lstAllarmi[0].LBound - 1);
                                int end = checkList.lstAllarmi[0].HBound - start;

                                for (short i = 0; i < end; i++)
                                {
                                    this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, allarmi);
                                    this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, allarmiRestore);
                                }

                                for (int j = 0; j < checkList.lstSabotaggi.Count; j++)
                                {
                                    start = (short)(checkList.lstSabotaggi[j].LBound - 1);
                                    end = checkList.lstSabotaggi[j].HBound - start;

                                    for (short i = 0; i < end; i++)
                                    {
                                        this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, sabotaggi);
                                        this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, sabotaggiRestore);
                                    }
                                }

                                start = (short)(checkList.lstInserimenti[0].LBound - 1);
                                // As for wired outputs, arming spans from the first range's start
                                // to the second range's end.
                                end = checkList.lstInserimenti[1].HBound - start;

                                for (short i = 0; i < end; i++)
                                {
                                    this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, inserimenti);
                                    this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, inserimentiRestore);
                                }

                                start = (short)(checkList.lstDisinserimenti[0].LBound - 1);
                                end = checkList.lstDisinserimenti[0].HBound - start;

                                for (short i = 0; i < end; i++)
                                {
                                    this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, disinserimenti);
                                    this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, disinserimentiRestore);
                                }

                                start = (short)(checkList.lstEsclusioni[0].LBound - 1);
                                end = checkList.lstEsclusioni[0].HBound - start;

                                for (short i = 0; i < end; i++)
                                {
                                    this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, esclusioni);
                                    this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, esclusioniRestore);
                                }

                                // Faults and tampers cover every range in their lists, while
                                // alarms, arming, disarming and bypass use their first range
                                // (arming also the second's end); periodic and emergency calls use
                                // their own lists.
                                for (int j = 0; j < checkList.lstGuasti.Count; j++)
                                {
                                    start = (short)(checkList.lstGuasti[j].LBound - 1);
                                    end = checkList.lstGuasti[j].HBound - start;

                                    for (short i = 0; i < end; i++)
                                    {
                                        this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, guasti);
                                        this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, guastiRestore);
                                    }
                                }

                                start = (short)(checkList.lstEventiPeriodici[0].LBound - 1);
                                end = checkList.lstEventiPeriodici[0].HBound - start;

                                for (short i = 0; i < end; i++)
                                {
                                    this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, periodici);
                                    this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, periodiciRestore);
                                }

                                start = (short)(checkList.lstEmergencyCall[0].LBound - 1);
                                end = checkList.lstEmergencyCall[0].HBound - start;

                                for (short i = 0; i < end; i++)
                                {
                                    this._ram.evento4[start + i].numtel_on.num = general.SetBit16(this._ram.evento4[start + i].numtel_on.num, (byte)index, emergenza);
                                    this._ram.evento4[start + i].numtel_off.num = general.SetBit16(this._ram.evento4[start + i].numtel_off.num, (byte)index, emergenzaRestore);
                                }


                                #endregion

                                #endregion

                            }

                            MessagingCenter.Send(Resx.AppResources.ProgScriviTel_Text, "AggiornaMessaggioSenderMessage", "");

                            // Three writes in order: numbers, phone info, then descriptions. Each
                            // runs only if the one before succeeded, and section 7 is sent only
                            // after all three.
                            if (await this.ScriviTelefono(Convert.ToUInt16(65535)) == true)
                            {
                                if (await this.ScriviInfoTelefono() == true)
                                {
                                    if (await this.ScriviDescrizioniNumtel(Convert.ToUInt16(65535)) == false)
                                    {
                                        response.Status = -1;
                                        if (string.IsNullOrEmpty(this.err_mess))
                                            response.ErrMsg = Resx.AppResources.ProgErrScriviTelDesc_Text;
                                        else
                                        {
                                            response.ErrMsg = this.err_mess;
                                            this.err_mess = string.Empty;
                                        }
                                      
                                      return response;

                                    }
                                    //Programmazione Ok
                                    MessagingCenter.Send(7.ToString(), "CambiaAlfaResocontoMessage", "");
                                }
                                else
                                {
                                    response.Status = -1;
                                    if (string.IsNullOrEmpty(this.err_mess))
                                        response.ErrMsg = Resx.AppResources.ProgErrScriviTel_Text;
                                    else
                                    {
                                        response.ErrMsg = this.err_mess;
                                        this.err_mess = string.Empty;
                                    }
                                  
                                  return response;
                                }
                            }
                            else
                            {
                                response.Status = -1;
                                if (string.IsNullOrEmpty(this.err_mess))
                                    response.ErrMsg = Resx.AppResources.ProgErrScriviTel_Text;
                                else
                                {
                                    response.ErrMsg = this.err_mess;
                                    this.err_mess = string.Empty;
                                }
                               
                               return response;
                            }
                      }

                  }
                  #endregion

                  #region "Registrazione Eventi - manageable also in case of readOK KO and wireless mapping OK"

                  // The event table is sent when phone numbers or wired terminals were edited,
                  // since both change event entries in the RAM image; it also needs the event data
                  // to have been read.
                  if (programmazione.ProgNumeriTelefonici.IsProgrammata == true || programmazione.ProgTerminaliCablati.IsProgrammata == true)
                  {
                      if (checkList.isAllarmiLetti == true)
                      {
                          MessagingCenter.Send(Resx.AppResources.ProgScritturaEventiAll_Text, "AggiornaMessaggioSenderMessage", "");
                          // A failed event write aborts the run here, after the phone and terminal
                          // writes have already gone out.
                          if (await this.ScriviEventi() == false)
                          {
                              response.Status = -1;
                              if (string.IsNullOrEmpty(this.err_mess))
                                  response.ErrMsg = Resx.AppResources.ProgErrScriviEventiTel_Text;
                              else
                              {
                                  response.ErrMsg = this.err_mess;
                                  this.err_mess = string.Empty;
                              }
                              return response;
                          }
                      }
                  }
                  #endregion
                  #region "Dispositivi in program. - manageable only if readOK OK and wireless mapping OK"

                  // Same gate as the sensor block at the start; a failed ArruolaSerie from that
                  // block is reported here, before anything else is written.
                  if (programmazione.ProgSensori.IsProgrammata == true && checkList.readOkWireless == true)
                  {
                        
                      MessagingCenter.Send(Resx.AppResources.ProgScriviTermWireless_Text, "AggiornaMessaggioSenderMessage", "");

                      if (isWirelessMappingSuccessful == false)
                      {
                          response.Status = -1;
                          if (string.IsNullOrEmpty(this.err_mess))
                              response.ErrMsg = Resx.AppResources.ProgErrScriviTermWireless_Text;
                          else
                          {
                              response.ErrMsg = this.err_mess;
                              this.err_mess = string.Empty;
                          }
                          return response;
                      }

                      // Sends the wireless table to the panel; the local database is updated only
                      // after this succeeds.
                      if (await this.ScriviWireless() == false)
                      {
                          response.Status = -1;
                          if (string.IsNullOrEmpty(this.err_mess))
                              response.ErrMsg = Resx.AppResources.ProgErrScriviTermWireless_Text;
                          else
                          {
                              response.ErrMsg = this.err_mess;
                              this.err_mess = string.Empty;
                          }
                          return response;
                      }

                      // Copies each labelled sensor's serial and description into the local
                      // database, updating the record when one exists for that serial and adding
                      // one otherwise; sensors with no description are skipped.
                      foreach (ProgrammazioneSensori.Sensore sensore in this._programmazione.ProgSensori.lstSensori)
                      {
                          // Errors are caught per sensor and logged to App Center and the console;
                          // they do not stop the loop or fail the run.
                          try
                          {
                              if (string.IsNullOrEmpty(sensore.Descrizione) == false)
                              {
                                  WirelessInfo winfo = new WirelessInfo();
                                  winfo.Seriale = sensore.Seriale;
                                  winfo.Etichetta = sensore.Descrizione;

                                  var winfoFtrd = await App.db.GetAsyncSensoreBySeriale(sensore.Seriale);
                                  if (winfoFtrd != null)
                                  {
                                      await App.db.UpdateWirelessAsync(winfo);
                                  }
                                  else
                                  {
                                      await App.db.AddWirelessAsync(winfo);
                                  }
                                  winfo = null;
                              }
                          }
                          catch (Exception ex)
                          {
                              Crashes.TrackError(ex);
                              Console.WriteLine(ex.Message);
                          }
                      }

                      MessagingCenter.Send(8.ToString(), "CambiaAlfaResocontoMessage", "");
                  }
                  #endregion

                  // Ends programming mode; reached only when every enabled section above
                  // succeeded.
                  await this.Programmazione_ON_OFF("OFF");


              }
              else
              {
                  // DirectOpen failed, so no section ran and the panel was never switched into
                  // programming mode.
                  response.Status = -1;
                  if (string.IsNullOrEmpty(this.err_mess))
                      response.ErrMsg = Resx.AppResources.ProgErrLetturaKO_Text;
                  else
                  {
                      response.ErrMsg = this.err_mess;
                      this.err_mess = string.Empty;
                  }
                  return response;
              }
          
               
              
            }
            catch (Exception ex)
            {

                // Any exception from the steps above, including byte conversion overflows, lands
                // here. It is reported to App Center, and its message is appended to any pending
                // err_mess.
                Crashes.TrackError(ex);

                if (string.IsNullOrEmpty(this.err_mess))
                    response.ErrMsg = "Errore: " + ex.Message;
                else
                {
                    response.ErrMsg = this.err_mess + Environment.NewLine + "Errore: " + ex.Message;
                    this.err_mess = string.Empty;
                }

                response.Status = -1;
                return response;
            }
            finally
            {
                // Runs on every path, early returns included; the handle is closed and cleared so
                // the container does not carry a stale handle into a later call.
                if (programmazione != null)
                {
                    if (string.IsNullOrWhiteSpace(programmazione.Handle) == false)
                    {
                        await App.talmenexManager.DirectClose(programmazione.Handle);
                        programmazione.Handle = string.Empty;
                    }
                }
            }

            // Reached only on the success path, since every failure returned earlier.
            response.Status = 0;
            return response;
        }

    }
}
