/*
 * Declares the data shapes exchanged with the remote service for device queries: response classes
 * derived from RespBase, each carrying a Data payload, plus the item types they contain. Only the
 * constructors hold logic, and they make a fresh response start with an empty list, dictionary or
 * object instead of null. The list responses cover areas, events, items and devices.
 * RespGetDevicesExtended gathers per-device detail, with nested areas, scenarios, zones,
 * thermostats, peripherals and blinds, into a string-keyed dictionary. Many flags and states are
 * kept as numbers rather than bools.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa
{
    /// <summary>
    /// Data starts as an empty list, so code reading a freshly built response can iterate it
    /// without a null check.
    /// </summary>
    public class RespGetDeviceAreas: RespBase
    {
        public List<DataGetDeviceAreas> Data { get; set; }
        public RespGetDeviceAreas()
        {
            this.Data = new List<DataGetDeviceAreas>();
        }
    }
    /// <summary>
    /// One area of a device; Armed, Alarm, Tamper and their memory counterparts are kept as ints
    /// rather than bools.
    /// </summary>
    public class DataGetDeviceAreas
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Armed { get; set; }
        public int Alarm { get; set; }
        public int AlarmMemory { get; set; }
        public int Tamper { get; set; }
        public int TamperMemory { get; set; }
        public int AutoInsert { get; set; }
    }

    /// <summary>
    /// Here Data is a single object, not a list, and it starts as an empty instance.
    /// </summary>
    public class RespGetDeviceCodeInfo: RespBase
    {
        public DataGetDeviceCodeInfo Data { get; set; }
        public RespGetDeviceCodeInfo()
        {
            this.Data = new DataGetDeviceCodeInfo();
        }
    }
    /// <summary>
    /// AreaMask is a signed 64-bit value, while ReleMask and both output masks are unsigned 64-bit;
    /// a value with the top bit set fits the unsigned ones but would be negative in the signed one.
    /// </summary>
    public class DataGetDeviceCodeInfo
    {
        public int CodeIndex { get; set; }
        public Int64 AreaMask { get; set; }
        public int IsInstaller { get; set; }
        public int ActiveScenario { get; set; }
        public string ActiveScenarios { get; set; }
        public UInt64 ReleMask { get; set; }
        public UInt64 OutputMask0 { get; set; }
        public UInt64 OutputMask1 { get; set; }
    }
    /// <summary>
    /// The event type is nested inside this response, so outside code names it
    /// RespGetDeviceEvents.DataGetDeviceEvents.
    /// </summary>
    public class RespGetDeviceEvents: RespBase
    {
        public List<DataGetDeviceEvents> Data { get; set; }
        public RespGetDeviceEvents()
        {
            this.Data = new List<DataGetDeviceEvents>();
        }
        /// <summary>
        /// One event record: the event fields are followed by the customer's name, company and
        /// phone fields and the device name, flattened into a single object.
        /// </summary>
        public class DataGetDeviceEvents
        {
            public int Id { get; set; }
            public string Channel { get; set; }
            /// <summary>
            /// EventDate and EventLocalDate are not nullable, so an unset value stays at
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime EventDate { get; set; }
            public DateTime EventLocalDate { get; set; }
            public string Type { get; set; }
            public string Category { get; set; }
            public string Data { get; set; }
            public int IsRestore { get; set; }
            public string Info { get; set; }
            public Int64 AreaMask { get; set; }
            public string AreaNames { get; set; }
            public string Agent { get; set; }
            public string AgentNames { get; set; }
            public string Location { get; set; }
            public string LocationName { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Class, ReadStatus, ArchivedStatus, HasAlert and Acknowledged, like IsRestore, are
            /// plain ints that default to 0 when unset.
            /// </summary>
            public int Class { get; set; }
            public int ReadStatus { get; set; }
            public int ArchivedStatus { get; set; }
            public int HasAlert { get; set; }
            public int Acknowledged { get; set; }
            public int DeviceId { get; set; }
            public string CustomerFirstname { get; set; }
            public string CustomerLastname { get; set; }
            public string CustomerCompany { get; set; }
            public string CustomerMobile { get; set; }
            public string CustomerPhone { get; set; }
            public string DeviceName { get; set; }
        }
    }
    /// <summary>
    /// Same empty-list start as the other list responses.
    /// </summary>
    public class RespGetDeviceItems: RespBase
    {
        public List<DataGetDeviceItems> Data { get; set; }
        public RespGetDeviceItems()
        {
            this.Data = new List<DataGetDeviceItems>();
        }
    }
    /// <summary>
    /// One item of a device. Besides the generic fields, it can carry the flat detail object Data
    /// and typed blocks for nexus, siren, wireless siren and wireless keypad items; each of these
    /// reference properties stays null unless assigned.
    /// </summary>
    public class DataGetDeviceItems
    {
        public int Enabled { get; set; }
        public string Firmware { get; set; }
        public int Id { get; set; }
        public int Missing { get; set; }
        public string Name { get; set; }
        public int PeripheralType { get; set; }
        public int Tamper { get; set; }
        public int Type { get; set; }
        public Double Voltage { get; set; }
        public int Present { get; set; }
        /// <summary>
        /// Device_Id and ItemId are separate from Id, and nothing in this type links them.
        /// </summary>
        public int Device_Id { get; set; }
        public int ItemId { get; set; }
        public int Areas { get; set; }
        public int ZoneId { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        /// <summary>
        /// Data is the flat detail type, whose fields overlap those of NexusInfo and SirenWLSInfo.
        /// </summary>
        public DataDataGetDeviceItems Data { get; set; }
        public NexusInfo DataNexusInfo { get; set; }
        public SirenInfo DataSirenInfo { get; set; }
        public SirenWLSInfo DataSirenWLSInfo { get; set; }
        public KeypadWLSInfo DataKeypadWLSInfo { get; set; }
        public int A { get; set; }
        public int R { get; set; }
        public int P { get; set; }
        public int O { get; set; }
    }
    /// <summary>
    /// Flat detail block: Foam, Tamper, Segnale and the LedSegnalazione fields match SirenWLSInfo,
    /// and Operator, Field and Credit match NexusInfo. The later nullable ints stay null when
    /// unset, unlike the plain ints, which default to 0.
    /// </summary>
    public class DataDataGetDeviceItems
    {

        public int Foam { get; set; }
        public int Tamper { get; set; }
        public int Segnale { get; set; }
        public int LedSegnalazione { get; set; }
        public int LedSegnalazione1 { get; set; }
        public int LedSegnalazione2 { get; set; }
        public int Credit { get; set; }
        public int Faults { get; set; }
        public int Field { get; set; }
        public int? HasGPRS { get; set; }
        public string Operator { get; set; }
        public int? Model { get; set; }
        public int? BatteryPresent { get; set; }
        public int? BatteryCharge { get; set; }
        public int? APIBus { get; set; }
        public int? RAT { get; set; }
        public int? Is4G { get; set; }
        public int? VoLTEPresent { get; set; }
        public int? RegCSLimited { get; set; }
        public int? NetStatus { get; set; }
        public int? NetCSStatus { get; set; }
        public int? NetPSStatus { get; set; }
        public int? NetEPSStatus { get; set; }
        /// <summary>
        /// HasGPRS is set to null explicitly, the same value a nullable int already has by default.
        /// </summary>
        public DataDataGetDeviceItems()
        {
            HasGPRS = null;
        }
    }

    /// <summary>
    /// Here Faults is a NexusFault object, whereas the flat detail type keeps Faults as an int;
    /// HasGPRS is a plain int, not nullable.
    /// </summary>
    public class NexusInfo // apparecchi GPRS
    {
        public string Operator { get; set; }
        public int Field { get; set; }
        public int Credit { get; set; }
        public NexusFault Faults { get; set; }
        public int HasGPRS { get; set; }
    }
    /// <summary>
    /// Carries only a status number.
    /// </summary>
    public class SirenInfo
    {
        public int Status { get; set; }
    }
    /// <summary>
    /// Same signal and LED fields as the flat detail type, plus a Status like SirenInfo's.
    /// </summary>
    public class SirenWLSInfo
    {
        public int Foam { get; set; }
        public int Tamper { get; set; }
        public int Segnale { get; set; }
        public int LedSegnalazione { get; set; }
        public int LedSegnalazione1 { get; set; }
        public int LedSegnalazione2 { get; set; }
        public int Status { get; set; }
    }
    public class KeypadWLSInfo
    {
        public int Segnale { get; set; }
    }
    /// <summary>
    /// Same empty-list start as the other list responses.
    /// </summary>
    public class RespGetDevices: RespBase
    {
        public List<DataGetDevices> Data { get; set; }
        public RespGetDevices()
        {
            this.Data = new List<DataGetDevices>();
        }
    }
    /// <summary>
    /// Summary of one device. Unlike the item types, Enabled is a bool here, and Lat and Lng are
    /// nullable floats, so a device without coordinates keeps null.
    /// </summary>
    public class DataGetDevices
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SerialNumber { get; set; }
        public string ModelFamily { get; set; }
        public string ModelNumber { get; set; }
        public string FirmwareVersionMajor { get; set; }
        public string FirmwareVersionMinor { get; set; }
        public string Language { get; set; }
        public int TZOffset { get; set; }
        /// <summary>
        /// Faults is a long beside the FaultList strings; this type does not relate the two.
        /// </summary>
        public long Faults { get; set; }
        public string Distributor { get; set; }
        public string CSS { get; set; }
        public int ControlledBy { get; set; }
        public int BlockUserBinding { get; set; }
        public int InstReqPending { get; set; }
        public int Master { get; set; }
        public bool Enabled { get; set; }
        public DateTime EnrollDate { get; set; }
        public string Site { get; set; }
        public string Address { get; set; }
        public string Locality { get; set; }
        public string PostalCode { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string Contact { get; set; }
        public string Description { get; set; }
        public float? Lat { get; set; }
        public float? Lng { get; set; }
        public int CustomerId { get; set; }
        public string MaintEventDescription { get; set; }
        public int NetworkStatus { get; set; }
        public string PrimaryChannel { get; set; }
        public string PrimaryIPAddress { get; set; }
        public string SecondaryChannel { get; set; }
        public string SecondaryIPAddress { get; set; }
        public DateTime? LastCommunicationDate { get; set; }
        /// <summary>
        /// FaultList and AlarmedAreas have no initializer, so they are null until assigned, unlike
        /// the lists of DataGetDevicesExtended.
        /// </summary>
        public List<string> FaultList { get; set; }
        public List<AlarmedArea> AlarmedAreas { get; set; }
        public int Compliant { get; set; }
        public int CanBindUsers { get; set; }
    }
    /// <summary>
    /// Area entry used by DataGetDevices; its Id and alarm fields are long, while AreaExtended uses
    /// an int AreaId.
    /// </summary>
    public class AlarmedArea
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long Alarm { get; set; }
        public long AlarmMemory { get; set; }
    }
    /// <summary>
    /// Data is keyed by string and starts empty; nothing in this type ties the key to DeviceId.
    /// </summary>
    public class RespGetDevicesExtended: RespBase
    {
        public Dictionary<string, DataGetDevicesExtended> Data { get; set; }
        public RespGetDevicesExtended()
        {
            this.Data = new Dictionary<string, DataGetDevicesExtended>();
        }
    }
    /// <summary>
    /// Extended device record in which most numbers are nullable long, so unset values stay null
    /// instead of 0.
    /// </summary>
    public class DataGetDevicesExtended
    {
        public int DeviceId { get; set; }
        public string Name { get; set; }
        public int ActiveScenario { get; set; }
        public string ActiveScenarios { get; set; }
        public long? Master { get; set; }
        public long? Favorite { get; set; }
        public long? CodeIndex { get; set; }
        public long? AreaMask { get; set; }
        public long? ReleMask { get; set; }
        public long? OutputMask0 { get; set; }
        public double? OutputMask1 { get; set; }
        public long? OutputMask2 { get; set; }
        public long? OutputMask3 { get; set; }
        /// <summary>
        /// Five numbered counters, nullable like the other numeric fields.
        /// </summary>
        public long? counter_0 { get; set; }
        public long? counter_1 { get; set; }
        public long? counter_2 { get; set; }
        public long? counter_3 { get; set; }
        public long? counter_4 { get; set; }
        public string SerialNumber { get; set; }
        public string ModelFamily { get; set; }
        public long? ModelNumber { get; set; }
        public string Language { get; set; }
        public string Distributor { get; set; }
        public long? ControlledBy { get; set; }
        public long? BlockUserBinding { get; set; }
        public long? InstReqPending { get; set; }
        public long? Enabled { get; set; }
        public DateTime? EnrollDate { get; set; }
        public long? NetworkStatus { get; set; }
        public DateTime? LastCommunicationDate { get; set; }
        public string PrimaryIpAddress { get; set; }
        public string PrimaryChannel { get; set; }
        public string SecondaryIpAddress { get; set; }
        public string SecondaryChannel { get; set; }
        public long? FirmwareVersionMajor { get; set; }
        public string FirmwareVersionMinor { get; set; }
        public long? TzOffset { get; set; }
        public long? Options { get; set; }
        public long? Faults { get; set; }
        /// <summary>
        /// FaultList is the only list the constructor leaves null.
        /// </summary>
        public List<string> FaultList { get; set; }
        public string FaultEventDescription { get; set; }
        public double? Voltage { get; set; }
        public string Address { get; set; }
        public double? Lat { get; set; }
        public double? Lng { get; set; }
        public List<AreaExtended> AlarmedAreas { get; set; }
        public string AlarmEventDescription { get; set; }
        public List<AreaExtended> Areas { get; set; }
        public List<ScenarioExtended> Scenarios { get; set; }
        public List<ZoneExtended> Zones { get; set; }
        public List<ThermostatExtended> Thermostats { get; set; }
        public List<PeripheralExtended> Peripherals { get; set; }
        public List<BlindsExtended> Blinds { get; set; }
        public DataGetDevicesExtended()
        {
            // A new instance can be enumerated for areas, scenarios, alarmed areas, zones,
            // thermostats, peripherals and blinds without null checks, though a deserializer can
            // still overwrite any of these lists.
            Areas = new List<AreaExtended>();
            Scenarios = new List<ScenarioExtended>();
            AlarmedAreas = new List<AreaExtended>();
            Zones = new List<ZoneExtended>();
            Thermostats = new List<ThermostatExtended>();
            Peripherals = new List<PeripheralExtended>();
            Blinds = new List<BlindsExtended>();
        }
    }
    /// <summary>
    /// One blind entry; Position is nullable, so a blind with no reported position keeps null, and
    /// Options is an unsigned 16-bit value.
    /// </summary>
    public class BlindsExtended
    {
        public int ItemId { get; set; }
        public string Name { get; set; }
        public int Action { get; set; }
        public int Running { get; set; }
        public int? Position { get; set; }
        public ushort Options { get; set; }
    }
    /// <summary>
    /// Area entry for the extended record; AreaId is an int, but the alarm, tamper and auto-insert
    /// fields are long, wider than the ints in DataGetDeviceAreas.
    /// </summary>
    public class AreaExtended
    {
        public int AreaId { get; set; }
        public string Name { get; set; }
        public int Armed { get; set; }
        public long Alarm { get; set; }
        public long AlarmMemory { get; set; }
        public long Tamper { get; set; }
        public long TamperMemory { get; set; }
        public long AutoInsert { get; set; }
    }
    /// <summary>
    /// Extended peripheral; unlike DataGetDeviceItems, its Data is a plain string rather than a
    /// typed detail object, and its state fields are long rather than int.
    /// </summary>
    public class PeripheralExtended
    {
        public int ItemId { get; set; }
        public long Type { get; set; }
        public long PeripheralType { get; set; }
        public string Name { get; set; }
        public string Firmware { get; set; }
        public long Tamper { get; set; }
        public long Missing { get; set; }
        public long Enabled { get; set; }
        public double Voltage { get; set; }
        public string Data { get; set; }
    }
    public class PeripheralTapparellaExtended
    {
        public int A { get; set; }
        public int R { get; set; }
        public int P { get; set; }
        public ushort O { get; set; }
    }
}
