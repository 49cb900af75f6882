// Stand-in for Dropbox.Api.Files' argument and result types: metadata of the files and folders
// in the stand-in account folder, commit information, write modes and upload session cursors.

using System;
using System.Collections.Generic;

namespace Dropbox.Api.Files
{
    public abstract class Metadata
    {
        protected Metadata(string name, string pathDisplay)
        {
            Name = name;
            PathDisplay = pathDisplay;
            PathLower = pathDisplay.ToLowerInvariant();
        }

        public string Name { get; }
        public string PathLower { get; }
        public string PathDisplay { get; }
    }

    public class FileMetadata : Metadata
    {
        internal FileMetadata(string name, string pathDisplay, string id, ulong size, DateTime clientModified)
            : base(name, pathDisplay)
        {
            Id = id;
            Size = size;
            ClientModified = clientModified;
        }

        public string Id { get; }
        public ulong Size { get; }
        public DateTime ClientModified { get; }
    }

    public class FolderMetadata : Metadata
    {
        internal FolderMetadata(string name, string pathDisplay, string id)
            : base(name, pathDisplay)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public class CreateFolderArg
    {
        public CreateFolderArg(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class CreateFolderResult
    {
        internal CreateFolderResult(FolderMetadata metadata)
        {
            Metadata = metadata;
        }

        public FolderMetadata Metadata { get; }
    }

    public class ListFolderResult
    {
        internal ListFolderResult(IList<Metadata> entries)
        {
            Entries = entries;
        }

        public IList<Metadata> Entries { get; }
    }

    /// <summary>
    /// How an upload meets a file already at its path: Add keeps the file there (an upload of
    /// other bytes is then a conflict, or renamed with autorename), Overwrite replaces it.
    /// </summary>
    public abstract class WriteMode
    {
        public sealed class Add : WriteMode
        {
            public static readonly Add Instance = new Add();

            private Add()
            {
            }
        }

        public sealed class Overwrite : WriteMode
        {
            public static readonly Overwrite Instance = new Overwrite();

            private Overwrite()
            {
            }
        }
    }

    public class CommitInfo
    {
        public CommitInfo(string path, WriteMode mode = null, bool autorename = false, DateTime? clientModified = null)
        {
            Path = path;
            Mode = mode ?? WriteMode.Add.Instance;
            Autorename = autorename;
            ClientModified = clientModified;
        }

        public string Path { get; }
        public WriteMode Mode { get; }
        public bool Autorename { get; }
        public DateTime? ClientModified { get; }
    }

    public class UploadSessionCursor
    {
        /// <summary>
        /// The offset is the number of bytes the session has received so far.
        /// </summary>
        public UploadSessionCursor(string sessionId, ulong offset)
        {
            SessionId = sessionId;
            Offset = offset;
        }

        public string SessionId { get; }
        public ulong Offset { get; }
    }

    public class UploadSessionStartResult
    {
        internal UploadSessionStartResult(string sessionId)
        {
            SessionId = sessionId;
        }

        public string SessionId { get; }
    }
}
