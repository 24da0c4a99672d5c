/*
 * Holds a token endpoint's JSON reply; the property names mirror its field names, and expires_in
 * is kept as text rather than a number.
 */
namespace PelroRio.Services.Authentication
{
    public class Bearer
    {
        public string scope { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string access_token { get; set; }
        public string jti { get; set; }
    }
}
