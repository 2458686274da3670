/*
 * Holds the id, access and type strings of a login token, with no logic.
 */
namespace PrilaZa
{
    public class LoginToken
    {

        public string id_token { get; set; }

        public string access_token { get; set; }

        public string token_type { get; set; }
    }
}
