/*
 * Holds three strings: name, picture and email.
 */
using Newtonsoft.Json;

namespace PrilaZa
{
    public class User
    {
        public string name { get; set; }
        public string picture { get; set; }
        public string email { get; set; }
    }
}
