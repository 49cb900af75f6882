// Stand-in for Dropbox.Api.Stone's download response: the content of a file downloaded from the
// stand-in account folder.

using System.Threading.Tasks;

namespace Dropbox.Api.Stone
{
    public interface IDownloadResponse<TResponse>
    {
        Task<byte[]> GetContentAsByteArrayAsync();
    }

    internal sealed class DownloadResponse<TResponse> : IDownloadResponse<TResponse>
    {
        private readonly byte[] content;

        internal DownloadResponse(TResponse response, byte[] content)
        {
            Response = response;
            this.content = content;
        }

        internal TResponse Response { get; }

        public Task<byte[]> GetContentAsByteArrayAsync()
        {
            return Task.FromResult(content);
        }
    }
}
