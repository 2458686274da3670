/*
 * Platform contract to dial a number directly and report a version string.
 */
namespace PrilaZa
{
    public interface IPhoneCall
    {
        void MakeQuickCall(string phoneNumber);
        string Version { get; }
    }
}
