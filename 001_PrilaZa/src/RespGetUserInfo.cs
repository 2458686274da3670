using Xamarin.Essentials;
using Xamarin.Forms;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class RespGetUserInfo : RespBase
    {
        public DataGetUserInfo Data { get; set; }

        /// <summary>
        /// Data is created up front so callers never meet a null payload.
        /// </summary>
        public RespGetUserInfo()
        {
            Data = new DataGetUserInfo();
        }
    }
}
