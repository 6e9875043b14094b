/*
 * Pairs token data with an optional error that carries a message and the related content.
 */
namespace Selletec.ErpLink.Contracts
{
    public class Token
    {
        public string TokenData { get; set; }

        public TokenError Error { get; set; }
    }

    public class TokenError
    {
        public string Message { get; set; }

        public string Content { get; set; }
    }
}
