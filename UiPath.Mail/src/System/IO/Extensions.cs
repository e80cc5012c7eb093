/*
 * Reads a stream from its current position to the end into a byte array; a null stream gives an
 * empty array.
 */
using System;

namespace System.IO
{
    public static class Extensions
    {
        public static byte[] ReadToEnd(this System.IO.Stream stream, int chunkSize = 1024)
        {
            if (stream == null)
                return new byte[] { };

            if (stream.CanSeek)
            {
                // A seekable stream is read in one chunk of its remaining length; with nothing
                // left the size is 0 and the first Read returns 0.
                var bytesLeft = stream.Length - stream.Position;

                if (bytesLeft < Int32.MaxValue)
                    chunkSize = (int)bytesLeft;
            }

            Byte[] buffer = new byte[] { };

            var readBuffer = new byte[chunkSize];
            int bytesRead = 0;

            while ((bytesRead = stream.Read(readBuffer, 0, chunkSize)) > 0)
            {
                // Each read grows the result by its byte count, e.g. 2500 bytes in 1024-byte reads
                // give lengths 1024, 2048, 2500.
                int oldLength = buffer.Length;
                Array.Resize(ref buffer, oldLength + bytesRead);
                System.Array.Copy(readBuffer, 0, buffer, oldLength, bytesRead);
            }

            return buffer;
        }
    }
}
