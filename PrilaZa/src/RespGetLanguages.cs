/*
 * Response carrying one LanguagesItem in Data, which the constructor creates empty.
 */
namespace PrilaZa
{
    public class RespGetLanguages : RespBase
    {
        public LanguagesItem Data { get; set; }

        public RespGetLanguages()
        {
            Data = new LanguagesItem();
        }

    }
}
