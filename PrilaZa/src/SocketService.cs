/*
 * Declares a service type that holds no state and has an empty constructor.
 */
namespace PrilaZa
{
	public class SocketService
	{
		public SocketService()
		{
		}
	}
}
