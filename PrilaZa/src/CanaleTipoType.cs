/*
 * Numeric codes for a channel kind; Sconosciuto is -1, so 0 matches no member.
 */
namespace PrilaZa
{
    public enum CanaleTipoType
    {
        Sconosciuto = -1,
        Lan = 1,
        Nexus = 2
    }
}
