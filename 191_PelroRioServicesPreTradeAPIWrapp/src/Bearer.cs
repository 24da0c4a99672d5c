/*
 * Holds a bearer-token response as five string properties named in snake_case; expires_in is kept
 * as text, not a number.
 */
namespace PelroRio.Services.PreTradeAPIWrapper
{
    public class Bearer
    {
        public string scope { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string access_token { get; set; }
    }
}
