// Stand-in for Dropbox.Api.DropboxClient: a folder on this machine plays the Dropbox account.
// The folder is the DROPBOX_STANDIN_ROOT environment variable, or "dropbox-standin" in the
// system temp folder; it is read when a client is made. Nothing goes to the network.

using System;
using System.IO;
using System.Net.Http;
using Dropbox.Api.Files;

namespace Dropbox.Api
{
    public class DropboxClientConfig
    {
        /// <summary>
        /// Kept as given; the stand-in makes no requests.
        /// </summary>
        public HttpClient HttpClient { get; set; }
    }

    public class DropboxClient : IDisposable
    {
        internal const string RootVariable = "DROPBOX_STANDIN_ROOT";

        public DropboxClient(string oauth2AccessToken)
            : this(oauth2AccessToken, new DropboxClientConfig())
        {
        }

        /// <summary>
        /// A client needs a token, as the service does: a missing one throws.
        /// </summary>
        public DropboxClient(string oauth2AccessToken, DropboxClientConfig config)
        {
            if (string.IsNullOrWhiteSpace(oauth2AccessToken))
                throw new ArgumentNullException(nameof(oauth2AccessToken));
            string root = Environment.GetEnvironmentVariable(RootVariable);
            if (string.IsNullOrWhiteSpace(root))
                root = Path.Combine(Path.GetTempPath(), "dropbox-standin");
            Directory.CreateDirectory(root);
            Files = new FilesUserRoutes(root);
        }

        public FilesUserRoutes Files { get; }

        public void Dispose()
        {
        }
    }
}
