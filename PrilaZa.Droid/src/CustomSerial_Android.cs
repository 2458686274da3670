using PrilaZa.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(CustomSerial_Android))]
namespace PrilaZa.Droid
{
    public class CustomSerial_Android : ICustomSerial
    {
        // The phone reaches the panel through the cloud or a TCP link, which has no RTS line to set.
        public void SetRTS(bool value)
        {
        }
    }
}
