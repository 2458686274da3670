/*
 * Internal interface through which the rest of the assembly talks to the panel: connecting through
 * an ICOMPort, the clock, peripheral, zone, output and area status, raw memory, language labels,
 * thermostat settings and newer boards. Most members return an OperationResult and hand data back
 * through out or ref parameters or by filling a list the caller passes. Those list parameters are
 * not ref, so results reach the caller only through the instance it supplies. A few members return
 * their data directly and give no OperationResult.
 */
namespace TelleVia
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Interface that defines the methods access the protocol PRIME object for the communication with the Central and Ports.
    /// </summary>
    internal interface TalmenexPrimeProtocol
    {
        #region interface to device

        OperationResult readCommunicationPort(commChannel type, out string porta);

        /// <summary>
        /// Takes the port through the TelleVia.ICOMPort abstraction, so serial and network links
        /// share one connection path.
        /// </summary>
        OperationResult Connect(TelleVia.ICOMPort com);

        OperationResult readDeviceName(out string name, out string firmware);

        string readDeviceSerial();

        OperationResult readPanelIsInLocalMode();

        OperationResult ForceAPISmartLang();

        OperationResult WriteCommunicationPort(commChannel type, string porta);

        #endregion interface to device

        #region RTC

        string ReadRTC();

        /// <summary>
        /// Callers that omit unixtime pass 0; the default is compiled into each call site, so
        /// changing it here affects only code rebuilt against the new value.
        /// </summary>
        OperationResult writeDeviceRTC(int unixtime = 0);


        #endregion RTC

        #region Peripheral

        OperationResult ReadInputTrubleMask(List<byte> out_buffer);
        OperationResult ReadOutputTrubleMask(List<byte> out_buffer);
        OperationResult ReadSupervisionTrubleMask(List<byte> out_buffer);
        OperationResult ReadZonesExcluded(List<byte> out_buffer);
        OperationResult ReadZonesIsolated(List<byte> out_buffer);

        OperationResult ReadTECHMask(List<bool> out_buffer);
        OperationResult ReadSupplyStatusMask(List<bool> out_buffer);
        OperationResult ReadPeripheralTrubleMask(List<byte> out_buffer);
        OperationResult ReadPeripheralFaultMask(List<bool> out_buffer);
        OperationResult ReadPeripheralParameterMask(List<bool> out_buffer);

        OperationResult ReadPresentPeripherals(List<byte> out_buffer);
        /// <summary>
        /// With ref, the caller must initialise the byte before the call and the implementation may
        /// read and overwrite it; the same holds for the power-supply struct below.
        /// </summary>
        OperationResult ReadWirelessExpansion(ref byte out_buffer);

        OperationResult ReadPeripheralVoltageStatus(ref u_alimentatori out_buffer);

        List<byte> ReadOil();

        /// <summary>
        /// Unlike the plain list parameters, these ref lists let the implementation replace the
        /// caller's list with a new instance, so callers should read the variable after the call,
        /// not a reference saved before it.
        /// </summary>
        OperationResult ReadPeripheral_Aerep(Aerep_Req req, ref List<Aerep_Desc> Aereps);
        OperationResult ReadPeripheral_Sked(Sked_Req req, ref List<Sked_Desc> Skeds);
        OperationResult ReadPeripheral_B524(B524_Req req, ref List<B524_Desc> B524s);
        OperationResult ReadPeripheral_B501(B501_Req req, ref List<B501_Desc> B501s);

        OperationResult ReadScenariOutputStatus(Scenari_Req req, ref List<Scenari_Desc> Scenari);

        bool IsPowerSupply2WithinRange();

        OperationResult ReadTechTempsITA(ref int techTempsValue);

        List<bool> ParseSupplyStatusMask(List<bool> out_buffer);
        #endregion Peripheral

        #region Memory

        OperationResult readMemoryMap(tabellaIndirizzi ind, List<byte> out_buffer);

        /// <summary>
        /// The three readMemoryMap overloads are picked by argument shape: a tabellaIndirizzi, two
        /// ints for start and length, or three ints with a leading index.
        /// </summary>
        OperationResult readMemoryMap(int addr_start, int len, List<byte> out_buffer);

        OperationResult readMemoryMap(int idx, int addr_start, int len, List<byte> out_buffer);

        OperationResult readRawCentral(int idx_start, int idx_end);

        #endregion Memory

        #region Zone e T

        OperationResult read_StatusZoneT(List<t_zone_status_t> out_buffer);

        List<t_zone> parse_ZoneConfig(List<byte> zoneRaw);

        OperationResult ReplaceNotRead(List<t_zone_status_t> zoneStatus);

        #endregion

        #region User Parameters

        OperationResult readLanguageStrings(int index, ref string str, bool isPatternDescr = false);

        #endregion

        #region Management

        OperationResult executeMacro(int macroIndex);

        /// <summary>
        /// These two overloads differ only in the list's element type; List&lt;T&gt; is not
        /// covariant, so a caller must build exactly a List&lt;mask_op_aree_t&gt; or a
        /// List&lt;mask_op_aree_x_t&gt; to pick one.
        /// </summary>
        OperationResult setInsertStatusForAreas(List<mask_op_aree_t> areasNumber, InsertMode insMode);

        OperationResult setInsertStatusForAreas(List<mask_op_aree_x_t> areasNumber, InsertMode insMode);

        OperationResult ReadInsertStatus(List<byte> out_buffer);

        OperationResult SetRonda(List<byte> aree, List<byte> zone, RondaManagementMode ronda_mode);

        OperationResult ReadRonda(List<byte> out_aree, List<byte> out_zone);

        OperationResult read_SingleAreaZonesInsertStatus(int areaIdx, List<byte> out_buffer);

        OperationResult read_Command(byte command_value);

        #endregion

        #region Output status

        OperationResult read_outputs_status(List<t_output_status> out_buffer);

        string ParseOutputsStatus(List<t_output_status> out_buffer);

        string ParseOutputsStatus2(List<t_output_status2> out_buffer);
        #endregion

        #region Language 

        /// <summary>
        /// Language_Get takes the dictionary by ref and may replace it, while Language_Set only
        /// receives a reference to the caller's dictionary.
        /// </summary>
        OperationResult Language_Get(ref Dictionary<int, string> labels);

        OperationResult Language_Set(Dictionary<int, string> labels);

        #endregion

        #region CTV

        OperationResult Ctv_GetStatus(ref Int32 status);

        OperationResult Ctv_SetStatus(Int32 status);

        OperationResult Ctv_ExecCommand(Int32 command);

        OperationResult Ctv_GetConfig(ref Controltermo_Ctv_Config config);

        OperationResult Ctv_SetConfig(Controltermo_Ctv_Config config);


        /// <summary>
        /// Each out parameter here must be assigned before any normal return, so a failed read
        /// still hands back a value, and only the OperationResult tells whether it is valid.
        /// </summary>
        OperationResult Ctv_GetSeason(out ThermSeason season);

        OperationResult Ctv_SetSeason(ThermSeason season);

        OperationResult Ctv_GetSettings(out ThermSetting setting);

        OperationResult Ctv_SetSettings(ThermSetting setting);

        OperationResult Ctv_GetSpentTime(out int currentSpentTimeS);

        /// <summary>
        /// The three values go in the same order in which Ctv_GetAntifreeze returns them.
        /// </summary>
        OperationResult Ctv_SetAntifreeze(int externalTemp, int freezeDegree, int maxTemp);

        OperationResult Ctv_GetAntifreeze(out int externalTemp, out int freezeDegree, out int maxTemp);

        OperationResult Ctv_GetProgrammingWeek(out ProgrammingWeek programmingWeek);

        OperationResult Ctv_SetProgrammingWeek(ProgrammingWeek programmingWeek);

        #endregion CTV

        #region New Boards

        List<t_Flex10r_current_measures> Light_ReadFlex10rStatus();
        List<t_SensButton_status> Light_ReadSensBusStatus();

        OperationResult Ist_ReadIstStatus(ref List<Ist_Desc> Ists);
        OperationResult Ist_WriteIstStatus(List<Ist_Desc> Ists);
        #endregion
    }
}
