/*
 * Response whose int Data starts at -1 until a value is set.
 */
namespace PrilaZa
{
    public class RespManageWifi : RespBase
    {
        public int Data { get; set; }

        public RespManageWifi()
        {
            Data = -1;
        }
    }
}
