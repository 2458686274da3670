/*
 * Gives the shapes in which calls report back. BaseElement pairs an Outcome with an untyped
 * element that the caller casts to whatever the call puts there, such as the ulong of
 * Get_Indirizzo or the string[] of Get_Descrizioni, and subclasses such as PanelInfo add typed
 * fields. Outcome creates its Error and Answer at once, so a failing call can set
 * result.outcome.error.errorID without a null check, as the table readers do.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleVia
{
    /// <summary>Result of a call: its outcome and, for most calls, a payload.</summary>
    public class BaseElement
    {
        public Outcome outcome = new Outcome();
        /// <summary>
        /// The caller casts it, and a cast to the wrong type throws InvalidCastException; the table
        /// readers leave it null when they fail.
        /// </summary>
        public object element;
    }

    public class Outcome
    {
        public Result result;
        public Error error = new Error();
        public Answer answer = new Answer();
        public int answerValue;
        public string answerDescription;
    }

    public class Error
    {
        public int errorID;
        public string errorCode;
        public string errorDescription;
        public string errorStackTrace;
    }

    /// <summary>The panel's code-validation header (code_type_answer_t) that opens most answers.</summary>
    public class Answer
    {
        public Code_Type userValidation;
        public byte dummy;
        public ushort code_index;
        public byte[] code_mask_aree;
        public string pin;
    }

    /// <summary>
    /// The errorID values the table readers set: CONNECTION_FAILED when OpenConnection fails,
    /// READ_ERROR when a read fails, and WRONG_PARAMETER for an index outside the table.
    /// </summary>
    public static class ERROR_CODE
    {
        public const int CONNECTION_FAILED = 100;
        public const int WRONG_OR_TIMEOUT_CODE = 200;
        public const int READ_ERROR = 300;
        public const int EXCEPTION = 400;
        public const int WRONG_PARAMETER = 500;
    }

    public enum ErrorCode
    {
        /// <summary>
        /// The first three equal ERROR_CODE's 100, 200 and 300, so an errorID compares the same
        /// against either set.
        /// </summary>
        DEF_COMM_OBJ_ERR = 100,
        DEF_USER_ERR = 200,
        DEF_READ_ERR = 300,
        DEF_GEN_9 = 999,
    }

    public class PanelInfo : BaseElement
    {
        public string serialNumber;
        public string firmwareVer;
        public string model;
        public Panels modelEnum;
    }

    public class Partitions : BaseElement
    {
        /// <summary>
        /// Null until the call that fills it assigns a list.
        /// </summary>
        public List<Partition> partitions;
    }

    public class Partition
    {
        public int partitionId;
        public RT_Partitions rt_Partitions;
        public INS_Partitions ins_Partitions;
        public bool memAllarm, memTamper, memShort, memFault, validPartition;
    }

    /// <summary>
    /// A result and a collection at once: foreach gives the devices in the order Add received them,
    /// and the list itself cannot be replaced from outside.
    /// </summary>
    public class Devices : BaseElement, IEnumerable<Device>
    {
        private List<Device> devices = new List<Device>();
        public IEnumerator<Device> GetEnumerator() => devices.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Add(Device device) => devices.Add(device);
    }

    public class Device
    {
        public int deviceID;
        public DeviceType type;
        public bool enabled, present, missed, tampered, isWireless;
    }

    public class Output : BaseElement
    {
    }

    public class OutputMultiple
    {
        public int numUscita;
        public byte valore;
    }

    /// <summary>Power supply readings (command 49); each flag is 1 when clear, 2 when set.</summary>
    public class PowerValues : BaseElement
    {
        public GeneralFaultFlags generalFaultFlags = new GeneralFaultFlags();
        /// <summary>
        /// Unlike generalFaultFlags and supplier_answer, both lists start null and must be assigned
        /// before use.
        /// </summary>
        public List<T_ValueString> valueString;
        public List<T_ControlledOut> controlledOut;
        public SupplierAnswer supplier_answer = new SupplierAnswer();
    }

    public class GeneralFaultFlags
    {
        public byte res_internal_batt, short_circuit_batt, disconnected_batt, power_overload, power_over_heated, gnd_fault,
            overvoltage_1, overvoltage_2, overvoltage_3, overvoltage_bus, undervoltage_1, undervoltage_2, undervoltage_3, undervoltage_bus,
            short_circuit_1, short_circuit_2, short_circuit_3, short_circuit_bus, overload_1, overload_2, overload_3, overload_bus,
            not_answer_supplier, mains_fault, batt_low_voltage;
    }

    public class SupplierAnswer
    {
        public ushort batt_charger_temperature, diodes_temperature, battery_temperature, R_BATT, V_BATT, I_SOURCE_BATT, I_CHARGE_BATT, I_OUT, V_OUT, V_SW;
        public SupplierStatusRegister StatusRegister = new SupplierStatusRegister();
    }

    public class SupplierStatusRegister
    {
        public byte Main_RT, BATT_in_charge, BATT_charger_limited, BATT_oversink, BATT_low_voltage_rt, BATT_disconnect_rt, VOUT_Reduced_by_THT;
    }

    public class T_ValueString
    {
        public string volt, curr;
    }

    public class T_ControlledOut
    {
        public ushort currentValue;
    }

    public class Logger : BaseElement
    {
        public t_logger[] loggers;
    }
}
