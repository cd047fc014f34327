/*
 * A plain property bag holding a token, its secret, a user id and a screen name, with no behavior
 * of its own.
 */
using UnityEngine;

namespace Twitter
{
    using UnityEngine.Networking;

    public class AccessTokenResponse
    {
        public string Token {get; set;}
        public string TokenSecret {get; set;}
        public string UserId { get; set; }
        public string ScreenName { get; set; }
    }
}
