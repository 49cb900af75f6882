// Stand-in for Dropbox.Api.DropboxOAuth2Helper: the token sign-in without the network. The
// authorize URI it hands out is the redirect URI itself, carrying a freshly made token and the
// caller's state in its fragment, as the service's sign-in page would send the browser back.

using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Dropbox.Api
{
    public enum OAuthResponseType
    {
        Token
    }

    public class OAuth2Response
    {
        internal OAuth2Response(string accessToken, string state)
        {
            AccessToken = accessToken;
            State = state;
        }

        public string AccessToken { get; }
        public string State { get; }
    }

    public static class DropboxOAuth2Helper
    {
        public static Uri GetAuthorizeUri(OAuthResponseType oauthResponseType, string clientId, Uri redirectUri, string state = null)
        {
            if (string.IsNullOrWhiteSpace(clientId))
                throw new ArgumentNullException(nameof(clientId));
            if (redirectUri == null)
                throw new ArgumentNullException(nameof(redirectUri));
            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)).ToLowerInvariant();
            string fragment = "access_token=" + token + "&token_type=bearer";
            if (state != null)
                fragment += "&state=" + Uri.EscapeDataString(state);
            return new UriBuilder(redirectUri) { Fragment = fragment }.Uri;
        }

        /// <summary>
        /// Reads the token and state from a redirect URI's fragment; one with no token throws
        /// ArgumentException.
        /// </summary>
        public static OAuth2Response ParseTokenFragment(Uri redirectedUri)
        {
            var values = new Dictionary<string, string>();
            foreach (string pair in redirectedUri.Fragment.TrimStart('#').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0)
                    values[pair.Substring(0, equals)] = Uri.UnescapeDataString(pair.Substring(equals + 1));
            }
            if (!values.TryGetValue("access_token", out string token) || string.IsNullOrEmpty(token))
                throw new ArgumentException("The supplied uri doesn't contain an access token.", nameof(redirectedUri));
            values.TryGetValue("state", out string state);
            return new OAuth2Response(token, state);
        }
    }
}
