using System.IO;

namespace App.Xml
{
    public static class StreamReaderUtil
    {
        /// <summary>
        /// Reads the stream to its end, bufferSize bytes at a time.
        /// </summary>
        public static byte[] GetBytes(int bufferSize, Stream stream)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                byte[] buffer = new byte[bufferSize];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    memory.Write(buffer, 0, count);
                return memory.ToArray();
            }
        }
    }
}
