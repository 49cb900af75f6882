/*
 * Connects the app to a Dropbox account and moves files between the device and Dropbox. Authorize
 * either reuses a token already in memory or saved in the Xamarin.Forms application properties, or
 * returns a WebView showing Dropbox's token-flow authorize page. WebViewOnNavigated catches the
 * redirect, checks the state value, stores and persists the token and raises OnAuthenticated.
 * Every transfer method builds a fresh DropboxClient through GetClient, so each one uses whatever
 * AccessToken holds at call time. Large uploads run as a session in this order: start, zero or
 * more appends, then finish. UploadChunked does this itself, or a caller can drive the Backup*
 * methods in the same order, passing the session id and cursor along.
 */
using Dropbox.Api;
using Dropbox.Api.Files;
using DrPrescription.Domain.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DrPrescription.DropBox
{
    class DropBoxService
    {
        // Information required from DropBox

        #region Clé DropBox
        private const string Dropboxtoken = "<DROPBOX_TOKEN_KEY_PLACEHOLDER>";
        #endregion

        private const string AppKey = "<DROPBOX_APP_KEY_PLACEHOLDER>"; // App Key de l'application DrPrescription

        /// <summary>
        /// Random value sent with the authorize request and compared with the state in the
        /// redirect; it stays null until Authorize starts a login.
        /// </summary>
        private string oauth2State;

        //Used to notify class user when authentication has been completed
        //This should be set from the class user
        public Action OnAuthenticated;

        /// <summary>
        /// Empty until a token is read from settings or from the redirect; GetClient passes
        /// whatever value it holds into each new client.
        /// </summary>
        string AccessToken { get; set; }

        private Uri RedirectUri => new Uri("https://www.dropbox.com/1/oauth2/redirect_receiver");

        /// <summary>
        /// Returns null after raising OnAuthenticated when a token is already held or was saved in
        /// the application properties. Otherwise the caller must display the returned WebView.
        /// </summary>
        public async Task<WebView> Authorize()
        {
            // Settings are read only when no token is in memory; on success
            // GetAccessTokenFromSettings has already raised OnAuthenticated, so returning here
            // avoids raising it twice.
            if (string.IsNullOrWhiteSpace(AccessToken) && GetAccessTokenFromSettings())
            {
                return null;
            }

            if (!string.IsNullOrWhiteSpace(AccessToken))
            {
                OnAuthenticated?.Invoke();
                return null;
            }

            // The "N" format gives 32 hex digits without hyphens, a fresh value for each login
            // attempt.
            oauth2State = Guid.NewGuid().ToString("N");

            // OAuthResponseType.Token makes Dropbox put the access token straight into the
            // redirect URL fragment, which ParseTokenFragment reads later.
            var authorizeUri = DropboxOAuth2Helper.GetAuthorizeUri(OAuthResponseType.Token, AppKey, RedirectUri, state: oauth2State);

            var webView = new WebView
            {
                Source = new UrlWebViewSource
                {
                    Url = authorizeUri.AbsoluteUri
                }
            };

            // The handler is attached to Navigating, so it sees the redirect URL before that page
            // loads and can take the token from it.
            webView.Navigating += WebViewOnNavigated;

            return await Task.FromResult(webView);
        }

        private async Task<FolderMetadata> CreateFolder(DropboxClient client, string path)
        {
            var arg = new CreateFolderArg(path);
            var folder = await client.Files.CreateFolderV2Async(arg);
            return folder.Metadata;
        }

        /// <summary>
        /// Returns the entries of a single ListFolderAsync response for path, or null when the call
        /// throws for any reason, such as no token, a bad path or a network failure.
        /// </summary>
        public async Task<IList<Metadata>> ListFiles(string path)
        {
            IList<Metadata> listv = null;

            try
            {
                using (var client = GetClient())
                {
                    var list = await client.Files.ListFolderAsync(path);
                    listv = list?.Entries;
                }
            }
            catch (Exception)
            {
            }

            return listv;
        }

        /// <summary>
        /// Reads the whole file into memory; null comes back on any exception or when the response
        /// is null.
        /// </summary>
        public async Task<byte[]> DownloadFile(string file)
        {
            byte[] bytesRes = null;
            try
            {
                using (DropboxClient client = GetClient())
                {
                    var res = await client.Files.DownloadAsync(file);
                    var contentTask = res?.GetContentAsByteArrayAsync();
                    bytesRes = contentTask?.Result;
                }

            }
            catch (Exception)
            {
            }

            return bytesRes;
        }

        /// <summary>
        /// chunks = ceil(Length / chunkSize). 10 MB in 4 MB chunks gives 3: start the session,
        /// append at 4 MB, then finish at 8 MB. A stream that fits in one chunk is uploaded in a
        /// single call. An empty stream makes no call.
        /// </summary>
        public async Task<FileMetadata> UploadChunked(string fullDestinationPath, Stream fs, int chunkSize, WriteModes writeMode, CancellationToken cancellationToken, IProgress<long> progress)
        {
            int chunks = (int)Math.Ceiling((double)fs.Length / chunkSize);
            byte[] buffer = new byte[chunkSize];

            string sessionId = null;

            FileMetadata resultMetadata = null;

            // Overwrite is the default; only WriteModes.Add switches to Add mode, and the same
            // commit is used by both the single-call upload and the session finish.
            CommitInfo commitInfo = new CommitInfo(fullDestinationPath, mode: WriteMode.Overwrite.Instance);
            if (writeMode == WriteModes.Add)
            {
                commitInfo = new CommitInfo(fullDestinationPath, WriteMode.Add.Instance);
            }

            for (var i = 0; i < chunks; i++)
            {
                // Checked before each chunk, so cancellation throws between chunks; a request
                // already in flight is not stopped here.
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }

                // One buffer is reused for every chunk; the MemoryStream wraps only the bytes just
                // read, so the shorter last chunk sends only what was read.
                int read = fs.Read(buffer, 0, chunkSize);
                using (var memStream = new MemoryStream(buffer, 0, read))
                {
                    if (i == 0 && chunks == 1)
                    {
                        resultMetadata = await GetClient().Files.UploadAsync(commitInfo, memStream);
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            progress.Report(fs.Length);
                        }
                    }
                    else if (i == 0)
                    {
                        var result = await GetClient().Files.UploadSessionStartAsync(body: memStream);
                        sessionId = result.SessionId;
                    }
                    else
                    {
                        // The offset is chunkSize * i, the number of bytes sent before this chunk,
                        // which holds while each earlier Read filled the whole buffer; with 4 MB
                        // chunks the third chunk (i = 2) starts at 8 MB.
                        UploadSessionCursor cursor = new UploadSessionCursor(sessionId, (ulong)(chunkSize * i));

                        if (i == chunks - 1)
                        {
                            resultMetadata = await GetClient().Files.UploadSessionFinishAsync(cursor, commitInfo, memStream);
                            if (cancellationToken.IsCancellationRequested)
                            {
                                // The file is already committed by the finish call; on
                                // cancellation the loop ends without a final progress report, but
                                // resultMetadata is still returned.
                                break;
                            }
                            progress.Report(fs.Length);
                        }
                        else
                        {
                            await GetClient().Files.UploadSessionAppendV2Async(cursor, body: memStream);
                            if (!cancellationToken.IsCancellationRequested)
                            {
                                // Reports i * chunkSize, the offset at which this chunk began;
                                // after appending chunk i = 1 with 4 MB chunks it reports 4 MB.
                                progress.Report(i * chunkSize);
                            }
                        }
                    }
                }
            }

            return resultMetadata;
        }

        public async Task<FileMetadata> BackupFileAsync(Stream fileContent, string filename)
        {
            FileMetadata metadata = null;
            try
            {
                // Overwrites any file at filename, with autorename off and the device's local time
                // as the client-modified time.
                var commitInfo = new CommitInfo(filename, WriteMode.Overwrite.Instance, false, DateTime.Now);
                using (var dc = GetClient())
                {
                    metadata = await dc.Files.UploadAsync(commitInfo, fileContent);
                    return metadata;
                }

            }
            catch (Exception )
            {
                // Null signals a failed upload; the exception itself is not passed on.
                return null;
            }
        }

        /// <summary>
        /// Opens a session with the first block of data; the returned SessionId goes into
        /// BackupSessionCursor for the later append and finish calls.
        /// </summary>
        public async Task<UploadSessionStartResult> BackupSessionStartAsync(bool close = false, Stream memStream = null)
        {
            using (var dc = GetClient())
            {
                return await dc.Files.UploadSessionStartAsync(false, memStream);
            }
        }

        /// <summary>
        /// offset must equal the total bytes already sent in the session, as UploadChunked computes
        /// with chunkSize * i.
        /// </summary>
        public UploadSessionCursor BackupSessionCursor(string sessionId, ulong offset)
        {
            return new UploadSessionCursor(sessionId, offset);
        }
        /// <summary>
        /// Commits the session's bytes plus memStream to the path in commit; each Backup* call
        /// disposes its own client, so only the session id inside the cursor links the calls
        /// together.
        /// </summary>
        public async Task<FileMetadata> BackupSessionFinishAsync(UploadSessionCursor cursor, CommitInfo commit, Stream memStream)
        {
            using (var dc = GetClient())
            {
                return await dc.Files.UploadSessionFinishAsync(cursor, commit, memStream);
            }
        }

        public async Task BackupSessionAppendV2Async(UploadSessionCursor cursor, bool close = false, Stream body = null)
        {
            using (var dc = GetClient())
            {
                await dc.Files.UploadSessionAppendV2Async(cursor, false, body);
            }
        }

        /// <summary>
        /// A null token is not saved; any failure while writing or persisting the properties is
        /// ignored, leaving the token only in memory.
        /// </summary>
        private static async Task SaveDropboxToken(string token)
        {
            if (token == null)
                return;
            try
            {
                Application.Current.Properties[Dropboxtoken] = token;
                // SavePropertiesAsync persists the properties dictionary, so the token survives an
                // app restart and GetAccessTokenFromSettings can find it.
                await Application.Current.SavePropertiesAsync();
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Same as GetClient, except that on Android it uses a plain HttpClientHandler instead of
        /// MyAndroidMessageHandler.
        /// </summary>
        public DropboxClient GetClientWithDefaultHandler()
        {
            if (Device.RuntimePlatform == "Android")
            {
                return new DropboxClient(AccessToken,
                    new DropboxClientConfig { HttpClient = new HttpClient(new HttpClientHandler()) });
            }
            return new DropboxClient(AccessToken);
        }


        /// <summary>
        /// On Android every request goes through MyAndroidMessageHandler; other platforms use the
        /// library's default HTTP client. ListFiles, DownloadFile and the Backup* methods dispose
        /// the returned client through using.
        /// </summary>
        public DropboxClient GetClient()
        {
            if (Device.RuntimePlatform == "Android")
            {
                return new DropboxClient(AccessToken,
                    new DropboxClientConfig { HttpClient = new HttpClient(new MyAndroidMessageHandler()) });
            }
            return new DropboxClient(AccessToken);
        }

        /// <summary>
        /// Returns false when the key is missing, its value is null or reading throws; on success
        /// it sets AccessToken and raises OnAuthenticated before returning true.
        /// </summary>
        private bool GetAccessTokenFromSettings()
        {
            try
            {
                if (!Application.Current.Properties.ContainsKey(Dropboxtoken))
                {
                    return false;
                }

                AccessToken = Application.Current.Properties[Dropboxtoken]?.ToString();
                if (AccessToken != null)
                {
                    OnAuthenticated.Invoke();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async void WebViewOnNavigated(object sender, WebNavigatingEventArgs e)
        {
            // The WebView also passes through Dropbox's own login and consent pages; only a URL
            // that starts with the redirect receiver, compared without regard to case, carries the
            // token.
            if (!e.Url.StartsWith(RedirectUri.OriginalString, StringComparison.OrdinalIgnoreCase))
            {
                // we need to ignore all navigation that isn't to the redirect uri.
                return;
            }

            try
            {
                OAuth2Response result = DropboxOAuth2Helper.ParseTokenFragment(new Uri(e.Url));
                // A mismatched state means the redirect does not answer this instance's latest
                // Authorize request, so nothing is saved.
                if (result.State != oauth2State)
                {
                    //
                    // The state in the response doesn't match the state in the request.
                    //
                    return;
                }

                AccessToken = result.AccessToken;
                // Persisting before raising OnAuthenticated lets a later Authorize call on a fresh
                // instance load the token from settings.
                await SaveDropboxToken(AccessToken);

                OnAuthenticated?.Invoke();
            }
            catch (ArgumentException)
            {
                // There was an error in the URI passed to ParseTokenFragment
            }
        }

        /// <summary>
        /// On Android, a request whose path contains files/download gets its content type set to
        /// application/octet-stream before it is sent on; all other requests pass through
        /// unchanged.
        /// </summary>
        public class MyAndroidMessageHandler : HttpClientHandler
        {
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.RequestUri.AbsolutePath.Contains("files/download"))
                {
                    request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                }

                return await base.SendAsync(request, cancellationToken);
            }
        }
    }
}
