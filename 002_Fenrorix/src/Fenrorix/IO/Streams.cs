using System;
using System.IO;

namespace Fenrorix.IO
{
    /// <summary>
    /// Reads a stream into whole buffers; Read returns 0 at the end of the stream.
    /// </summary>
    public class InputStreamAdapter : IDisposable
    {
        private readonly Stream stream;

        public InputStreamAdapter(Stream stream)
        {
            this.stream = stream;
        }

        public int Read(byte[] buffer)
        {
            return stream.Read(buffer, 0, buffer.Length);
        }

        public void Dispose()
        {
            stream.Dispose();
        }

        /// <summary>
        /// Disposes an adapter or output stream; null is allowed.
        /// </summary>
        public static void Dispose(IDisposable disposable)
        {
            if (disposable != null)
                disposable.Dispose();
        }
    }

    /// <summary>
    /// Writes to a file.
    /// </summary>
    public class FileOutputStream : IDisposable
    {
        private readonly Stream stream;

        public FileOutputStream(Stream stream)
        {
            this.stream = stream;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
