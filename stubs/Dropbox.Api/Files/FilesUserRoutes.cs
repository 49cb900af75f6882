// Stand-in for Dropbox.Api.Files' routes (DropboxClient.Files): folders, listing, uploads (whole
// and in sessions) and downloads, done on the stand-in account folder. A Dropbox path is "/"
// and the names below the account folder; "" is the account's top for listing. An upload
// session keeps its bytes in a file of the account's ".upload_sessions" folder until it is
// finished. Errors throw InvalidOperationException with the service's error tag.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Dropbox.Api.Stone;

namespace Dropbox.Api.Files
{
    /// <summary>
    /// Maps each Dropbox path onto a file or folder under the account folder through ToLocal, and
    /// builds metadata back from the local files, with ids hashed from the lower-cased path.
    /// Uploads, whole or through a session, all end in CommitAsync, which reads the whole body into
    /// memory before checking for conflicts. A session file grows by appends that must match the
    /// cursor's offset, and it is deleted once its bytes are committed.
    /// </summary>
    public class FilesUserRoutes
    {
        private const string SessionFolder = ".upload_sessions";

        private readonly string root;

        internal FilesUserRoutes(string root)
        {
            this.root = Path.GetFullPath(root);
        }

        /// <summary>
        /// Makes the folder and any missing parents; a folder or file already there is a conflict.
        /// </summary>
        public Task<CreateFolderResult> CreateFolderV2Async(CreateFolderArg createFolderArg)
        {
            string local = ToLocal(createFolderArg.Path, false);
            if (Directory.Exists(local))
                throw new InvalidOperationException("path/conflict/folder/");
            if (File.Exists(local))
                throw new InvalidOperationException("path/conflict/file/");
            Directory.CreateDirectory(local);
            return Task.FromResult(new CreateFolderResult(FolderMeta(local)));
        }

        /// <summary>
        /// The files and folders directly in the folder, by name.
        /// </summary>
        public Task<ListFolderResult> ListFolderAsync(string path)
        {
            string local = ToLocal(path, true);
            if (!Directory.Exists(local))
                throw new InvalidOperationException(File.Exists(local) ? "path/not_folder/" : "path/not_found/");
            var entries = new List<Metadata>();
            foreach (string entry in Directory.GetFileSystemEntries(local).OrderBy(e => e, StringComparer.Ordinal))
            {
                if (local == root && Path.GetFileName(entry) == SessionFolder)
                    continue;
                entries.Add(Directory.Exists(entry) ? FolderMeta(entry) : FileMeta(entry));
            }
            // Every entry comes back in this one result, where the service may split a long
            // listing into pages that the caller continues with a cursor.
            return Task.FromResult(new ListFolderResult(entries));
        }

        public async Task<IDownloadResponse<FileMetadata>> DownloadAsync(string path)
        {
            string local = ToLocal(path, false);
            if (!File.Exists(local))
                throw new InvalidOperationException(Directory.Exists(local) ? "path/not_file/" : "path/not_found/");
            byte[] content = await File.ReadAllBytesAsync(local);
            return new DownloadResponse<FileMetadata>(FileMeta(local), content);
        }

        public Task<FileMetadata> UploadAsync(CommitInfo commitInfo, Stream body)
        {
            return CommitAsync(commitInfo, body);
        }

        public Task<FileMetadata> UploadAsync(string path, WriteMode mode = null, bool autorename = false, DateTime? clientModified = null, Stream body = null)
        {
            return CommitAsync(new CommitInfo(path, mode, autorename, clientModified), body);
        }

        public async Task<UploadSessionStartResult> UploadSessionStartAsync(bool close = false, Stream body = null)
        {
            string sessionId = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            Directory.CreateDirectory(Path.Combine(root, SessionFolder));
            using (FileStream session = File.Create(SessionFile(sessionId)))
            {
                if (body != null)
                    await body.CopyToAsync(session);
            }
            return new UploadSessionStartResult(sessionId);
        }

        public async Task UploadSessionAppendV2Async(UploadSessionCursor cursor, bool close = false, Stream body = null)
        {
            string session = CheckedSession(cursor);
            using (FileStream stream = new FileStream(session, FileMode.Append))
            {
                if (body != null)
                    await body.CopyToAsync(stream);
            }
        }

        /// <summary>
        /// Appends the last bytes, then commits the session's bytes to the commit's path.
        /// </summary>
        public async Task<FileMetadata> UploadSessionFinishAsync(UploadSessionCursor cursor, CommitInfo commit, Stream body = null)
        {
            string session = CheckedSession(cursor);
            using (FileStream stream = new FileStream(session, FileMode.Append))
            {
                if (body != null)
                    await body.CopyToAsync(stream);
            }
            FileMetadata metadata;
            using (FileStream content = File.OpenRead(session))
            {
                metadata = await CommitAsync(commit, content);
            }
            File.Delete(session);
            return metadata;
        }

        private async Task<FileMetadata> CommitAsync(CommitInfo commit, Stream body)
        {
            string local = ToLocal(commit.Path, false);
            var bytes = new MemoryStream();
            if (body != null)
                await body.CopyToAsync(bytes);
            byte[] content = bytes.ToArray();

            if (Directory.Exists(local))
                throw new InvalidOperationException("path/conflict/folder/");
            if (File.Exists(local) && commit.Mode is WriteMode.Add)
            {
                byte[] existing = await File.ReadAllBytesAsync(local);
                if (existing.SequenceEqual(content))
                    return FileMeta(local);
                if (!commit.Autorename)
                    throw new InvalidOperationException("path/conflict/file/");
                local = FreeName(local);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            await File.WriteAllBytesAsync(local, content);
            if (commit.ClientModified.HasValue)
                File.SetLastWriteTimeUtc(local, commit.ClientModified.Value.ToUniversalTime());
            return FileMeta(local);
        }

        private static string FreeName(string local)
        {
            string folder = Path.GetDirectoryName(local);
            string name = Path.GetFileNameWithoutExtension(local);
            string extension = Path.GetExtension(local);
            for (int n = 1; ; n++)
            {
                string candidate = Path.Combine(folder, name + " (" + n + ")" + extension);
                if (!File.Exists(candidate) && !Directory.Exists(candidate))
                    return candidate;
            }
        }

        /// <summary>
        /// The session's file, when the session exists and the cursor's offset is the number of
        /// bytes it has received.
        /// </summary>
        private string CheckedSession(UploadSessionCursor cursor)
        {
            string session = SessionFile(cursor.SessionId);
            if (!File.Exists(session))
                throw new InvalidOperationException("lookup_failed/not_found/");
            if ((ulong)new FileInfo(session).Length != cursor.Offset)
                throw new InvalidOperationException("lookup_failed/incorrect_offset/");
            return session;
        }

        private string SessionFile(string sessionId)
        {
            if (string.IsNullOrEmpty(sessionId) || sessionId.Any(c => !Uri.IsHexDigit(c)))
                throw new InvalidOperationException("lookup_failed/not_found/");
            return Path.Combine(root, SessionFolder, sessionId);
        }

        /// <summary>
        /// The account folder's path for a Dropbox path: "/" and names, or "" for the top where
        /// allowed. A malformed path throws ArgumentException.
        /// </summary>
        private string ToLocal(string path, bool allowTop)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));
            if (path.Length == 0 && allowTop)
                return root;
            string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (!path.StartsWith("/", StringComparison.Ordinal) || names.Length == 0
                || names.Any(n => n == "." || n == "..") || names[0] == SessionFolder)
                throw new ArgumentException("path: '" + path + "' is not a valid Dropbox path.", nameof(path));
            // Names are matched by the host's file system, which may tell upper and lower case
            // apart, where Dropbox paths are case-insensitive.
            return Path.Combine(root, Path.Combine(names));
        }

        private string ToDropboxPath(string local)
        {
            return "/" + Path.GetRelativePath(root, local).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>
        /// Ids stay the same for a path, as the service's do for an item that isn't moved.
        /// </summary>
        private string IdOf(string dropboxPath)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(dropboxPath.ToLowerInvariant()));
            return "id:" + Convert.ToBase64String(hash, 0, 16).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private FileMetadata FileMeta(string local)
        {
            var info = new FileInfo(local);
            string path = ToDropboxPath(local);
            return new FileMetadata(info.Name, path, IdOf(path), (ulong)info.Length, info.LastWriteTimeUtc);
        }

        private FolderMetadata FolderMeta(string local)
        {
            string path = ToDropboxPath(local);
            return new FolderMetadata(Path.GetFileName(local), path, IdOf(path));
        }
    }
}
