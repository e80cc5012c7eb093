using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Web
{
    /// <summary>
    /// The response body for the System.Web host under Mono: Mono's HttpResponse has no asynchronous
    /// flush, which the OWIN host's stream asks for, so writes and flushes go through the synchronous
    /// calls. Without it, SignalR's long-polling and streaming responses end empty.
    /// </summary>
    internal sealed class SyncFlushResponseStream : Stream
    {
        private readonly Stream _inner;

        public SyncFlushResponseStream(Stream inner)
        {
            _inner = inner;
        }

        public override bool CanRead => false;

        public override bool CanSeek => false;

        public override bool CanWrite => true;

        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public override void Flush()
        {
            _inner.Flush();
        }

        public override Task FlushAsync(CancellationToken cancellationToken)
        {
            _inner.Flush();
            return Task.FromResult(0);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _inner.Write(buffer, offset, count);
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            _inner.Write(buffer, offset, count);
            return Task.FromResult(0);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
