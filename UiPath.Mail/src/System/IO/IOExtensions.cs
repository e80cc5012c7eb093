/*
 * Reads the rest of a stream into a byte array. The synchronous and asynchronous entry points
 * share one core that differs only in its read delegate. A MemoryStream is copied directly. Other
 * streams are read in chunks, and each chunk is appended by growing the result array.
 */
using System.Threading.Tasks;

namespace System.IO
{
    internal static class IOExtensions
    {
        /// <summary>
        /// The read delegate returns already-completed tasks, so the core never yields and .Result
        /// returns once the reads finish.
        /// </summary>
        public static byte[] ReadToEnd(this Stream stream, int chunkSize = 1024) => ReadToEndAsync(stream, chunkSize, (s, b, o, c) => Task.FromResult(s.Read(b, o, c))).Result;

        /// <summary>
        /// ToArray returns the whole buffer regardless of Position, so only the bytes from Position
        /// onward are kept; for example, length 10 at position 4 gives 6 bytes. The stream position
        /// is not advanced.
        /// </summary>
        private static byte[] ReadToEnd(MemoryStream stream)
        {
            var result = stream.ToArray();
            if (stream.Position != 0)
            {
                var source = result;
                result = new byte[source.Length - stream.Position];
                Array.Copy(source, stream.Position, result, 0, result.Length);
            }
            return result;
        }

        private static async Task<byte[]> ReadToEndAsync(Stream stream, int chunkSize, Func<Stream, byte[], int, int, Task<int>> onRead)
        {
            if (stream is MemoryStream memoryStream)
            {
                return ReadToEnd(memoryStream);
            }
            var result = new byte[0];
            // For a seekable stream the buffer is sized to the bytes left, and a first read that
            // fills it is returned as the whole result.
            chunkSize = GetChunkSize(stream, chunkSize, out var totalLength);

            var buffer = new byte[chunkSize];
            int length;
            // If a seekable stream is already at its end, chunkSize is 0 and the first read
            // returns 0, which gives an empty array.
            while ((length = await onRead(stream, buffer, 0, chunkSize)) > 0)
            {
                if (totalLength && result.Length == 0 && length == chunkSize)
                {
                    return buffer;
                }
                AddData(buffer, ref result, length);
            }
            return result;
        }

        public static Task<byte[]> ReadToEndAsync(this Stream stream, int chunkSize = 1024) => ReadToEndAsync(stream, chunkSize, (s, b, o, c) => s.ReadAsync(b, o, c));

        /// <summary>
        /// Each chunk resizes the result, so the total cost grows with the number of chunks.
        /// </summary>
        private static void AddData(byte[] buffer, ref byte[] result, int length)
        {
            var offset = result.Length;
            Array.Resize(ref result, offset + length);
            Array.Copy(buffer, 0, result, offset, length);
        }

        private static int GetChunkSize(Stream stream, int chunkSize, out bool totalLength)
        {
            totalLength = false;
            if (stream.CanSeek)
            {
                var dist = stream.Length - stream.Position;
                // For example, a seekable stream of length 5000 at position 1000 gets a 4000-byte
                // buffer. At int.MaxValue or beyond, the caller's chunk size is kept.
                if (dist < int.MaxValue)
                {
                    chunkSize = (int)dist;
                    totalLength = true;
                }
            }
            return chunkSize;
        }
    }
}
