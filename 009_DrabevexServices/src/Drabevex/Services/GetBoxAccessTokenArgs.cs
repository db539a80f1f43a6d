/*
 * Pairs a box access token string with an Exception so one object reports a token request's
 * result.
 */
using System;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class GetBoxAccessTokenArgs
    {
        public string BoxAccessToken { get; set; }
        public Exception Error { get; set; }

        public GetBoxAccessTokenArgs(string boxAccessToken, Exception error)
        {
            this.BoxAccessToken = boxAccessToken;
            this.Error = error;
        }
    }
}
