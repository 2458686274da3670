/*
 * Adds nothing to RespBase; only the inherited members carry the result.
 */
namespace PrilaZa
{
    public class RespSetDeviceInfo:RespBase
    {
        public RespSetDeviceInfo()
        {
        }
    }
}
