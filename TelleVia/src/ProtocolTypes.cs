/*
 * Declares internal types with no members, so the signatures that name them compile while none
 * carries data: an instance of each class holds nothing, and the interface asks nothing of an
 * implementer.
 */
namespace TelleVia
{
    // Types only the TalmenexPrimeProtocol interface names (nothing implements it), so they are empty.
    internal class OperationResult { }
    internal interface ICOMPort { }
    internal class u_alimentatori { }
    internal class Aerep_Req { }
    internal class Aerep_Desc { }
    internal class Sked_Req { }
    internal class Sked_Desc { }
    internal class B524_Req { }
    internal class B524_Desc { }
    internal class B501_Req { }
    internal class B501_Desc { }
    internal class Scenari_Req { }
    internal class Scenari_Desc { }
    internal class t_zone_status_t { }
    internal class t_zone { }
    internal class mask_op_aree_t { }
    internal class mask_op_aree_x_t { }
    /// <summary>
    /// With no named members, these enums hold only values made by a cast, and default(InsertMode)
    /// is 0.
    /// </summary>
    internal enum InsertMode { }
    internal enum RondaManagementMode { }
    internal class t_output_status { }
    internal class t_output_status2 { }
    internal class Controltermo_Ctv_Config { }
    internal class ProgrammingWeek { }
    internal class t_Flex10r_current_measures { }
    internal class t_SensButton_status { }
    internal class Ist_Desc { }
}
