/*
 * Adds no members beyond RespBase, so callers read only inherited fields.
 */
namespace PrilaZa
{
    public class RespSetEventFlags : RespBase
    {
        public RespSetEventFlags()
        {
        }
    }
}
