namespace PrilaZa.Droid
{
    /// <summary>
    /// The resource ids the head uses (Android generates this class from Resources/).
    /// </summary>
    public partial class Resource
    {
        public partial class Layout
        {
            public const int Tabbar = 0x7F0C0070;
            public const int Toolbar = 0x7F0C0071;
        }
    }
}
