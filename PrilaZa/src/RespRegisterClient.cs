/*
 * Response whose Data holds a DataRegisterClient with a token plus the user's language, company,
 * email and names. Data is created empty, so it is non-null on a new instance.
 */
namespace PrilaZa
{
    public class RespRegisterClient: RespBase
    {
        public DataRegisterClient Data { get; set; }

        public RespRegisterClient()
        {
            Data = new DataRegisterClient();
        }
    }

    public class DataRegisterClient
    {
        public string Token { get; set; }
        public string Language { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
    }
}
