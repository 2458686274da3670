/*
 * Response carrying a raw byte array in PuntApp, null until assigned.
 */
namespace PrilaZa
{
    public class RespReadRaw : RespBase
    {

        public byte[] PuntApp { get; set; }
        public RespReadRaw()
        {
        }
    }
}
