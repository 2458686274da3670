/*
 * Platform contract with a single asynchronous request for notification permission.
 */
using System.Threading.Tasks;

namespace PrilaZa
{
    public interface INotificationManager
    {
        Task RequestPermission();
    }
}
