/*
 * Menu entries numbered implicitly from Home at 0 to Broadcast at 9.
 */
namespace PrilaZa
{
    public enum MenuType
    {
        Home,
        Alerts,
        Clienti,
        Calendario,
        Profilo,
        Scan,
        Maps,
        Programmazione,
        Servizi,
        Broadcast
    }
}
