/*
 * Reads a binary image container. Its header holds a byte-order flag, a 16-bit check value and a
 * 32-bit offset to the first directory, and the directories form a chain: each has a 16-bit entry
 * count, its entries, and a 32-bit offset to the next directory. GetDirectoryCount follows that
 * chain until it finds a zero offset. GetEmbeddedProfile reads the header, rewinds, walks to the
 * requested directory, indexes its entries by tag and copies out the byte block those entries
 * locate. Every multi-byte value goes through the ReadUInt16/ReadUInt32 overloads, using the byte
 * order taken from the header.
 */
using System.Collections.Generic;
using System.IO;

namespace App.Xml {
    internal class TiffProfileReader {
        public TiffProfileReader() {
        }

        /// <summary>
        /// Reads from the stream's current position, so the caller must put the stream at the start
        /// of the header. The count comes from walking the directory chain: a zero next offset ends
        /// it and returns the loop index reached. For example, if the first directory's next offset
        /// is zero, the result is the loop's start value.
        /// </summary>
        public static int GetDirectoryCount(Stream stream) {
            byte[] header = new byte[IntConstants.Get(4288)];
            StreamRead.Invoke(stream, header, IntConstants.Get(4292), IntConstants.Get(4296));
            // The byte order is decided from header bytes alone. If the first tested byte does not
            // match, a fixed constant decides the order; otherwise the second byte decides it.
            bool littleEndian = (header[IntConstants.Get(4300)] != IntConstants.Get(4304)
                ? IntConstants.Get(4316)
                : header[IntConstants.Get(4308)] == IntConstants.Get(4312) ? 1 : 0) != 0;
            ushort magic = ReadUInt16(stream, littleEndian);
            // A wrong check value means the stream is not in the expected format, so the method
            // throws instead of walking random offsets.
            if (magic != IntConstants.Get(4320)) {
                throw NewException.Create(PropertyNameTable.GetString(18357));
            }
            uint offset = ReadUInt32(stream, littleEndian);
            SetStreamPosition.Invoke(stream, offset);
            // The loop has a fixed upper bound, so a chain that loops back on itself or never ends
            // raises the exception below instead of running forever.
            for (int i = IntConstants.Get(4324); i < IntConstants.Get(4340); i += IntConstants.Get(4336)) {
                ushort entryCount = ReadUInt16(stream, littleEndian);
                // The position of the next-directory offset is the directory start, plus the size
                // of the count field, plus entryCount times the entry size. This is unchecked uint
                // arithmetic, so a huge offset wraps around.
                uint nextOffsetPosition = offset + (uint)IntConstants.Get(4328) + ((uint)entryCount) * (uint)IntConstants.Get(4332);
                SetStreamPosition.Invoke(stream, nextOffsetPosition);
                offset = ReadUInt32(stream, littleEndian);
                if (offset == 0U) {
                    return i;
                }
                SetStreamPosition.Invoke(stream, offset);
            }
            throw NewException.Create(PropertyNameTable.GetString(18402));
        }

        /// <summary>
        /// Any failure returns null, including a missing tag, a bad check value, end of stream, or
        /// an exception from the stream helpers. Callers cannot tell "no profile" apart from
        /// "unreadable".
        /// </summary>
        public static byte[] GetEmbeddedProfile(Stream stream, int directoryIndex) {
            try {
                byte[] profile = new byte[IntConstants.Get(4344)];
                bool littleEndian;
                long headerStart = stream.Position;
                ReadHeader(stream, out littleEndian);
                // ReadHeader only sets littleEndian here. The stream is rewound because
                // SeekToDirectory reads the header again from the same start position.
                stream.Position = headerStart;
                SeekToDirectory(stream, directoryIndex);
                uint num = ReadUInt16(stream, littleEndian);
                Dictionary<ushort, DirectoryEntry> dictionary = new Dictionary<ushort, DirectoryEntry>();
                // Entries are keyed by tag, so when a tag repeats, the last entry read wins.
                for (int i = IntConstants.Get(4348); i < (long)num; i += IntConstants.Get(4352)) {
                    DirectoryEntry entry = ReadEntry(stream, littleEndian);
                    dictionary[entry.Tag] = entry;
                }
                if (!dictionary.ContainsKey((ushort)IntConstants.Get(4356))) {
                    return null;
                }

                DirectoryEntry profileEntry = dictionary[(ushort)IntConstants.Get(4360)];
                // The entry's Value field must equal the expected constant, or there is no usable
                // block.
                if ((int)profileEntry.Value != IntConstants.Get(4364)) {
                    return null;
                }

                if (!dictionary.ContainsKey((ushort)IntConstants.Get(4368))) {
                    return null;
                }

                // The length comes from an entry's Value when that tag is present, and falls back
                // to a constant otherwise.
                int length = dictionary.ContainsKey((ushort)IntConstants.Get(4372))
                    ? (int)dictionary[(ushort)IntConstants.Get(4380)].Value
                    : IntConstants.Get(4376);
                DirectoryEntry dataEntry = dictionary[(ushort)IntConstants.Get(4384)];
                num = dataEntry.Value;
                // When the length is below the threshold, it is measured by scanning bytes from
                // the data offset. The scan stops at end of stream (a negative read) or when the
                // current/next byte pair matches a fixed terminator pair.
                if (length < IntConstants.Get(4388)) {
                    SetStreamPosition.Invoke(stream, num);
                    int current = StreamReadByte.Invoke(stream);
                    int next = current > IntConstants.Get(4392)
                        ? StreamReadByte.Invoke(stream)
                        : IntConstants.Get(4396);
                    length = IntConstants.Get(4400);
                    // Each step adds to length and slides the two-byte window forward by one byte,
                    // so the terminator pair itself is not counted in full.
                    while (current >= IntConstants.Get(4408) &&
                           (next >= IntConstants.Get(4412) &&
                            (current != IntConstants.Get(4416) || next != IntConstants.Get(4420)))) {
                        length += IntConstants.Get(4404);
                        current = next;
                        next = StreamReadByte.Invoke(stream);
                    }
                }

                // The stream goes back to the data offset, because the scan above may have
                // consumed bytes.
                SetStreamPosition.Invoke(stream, num);
                // An upper limit on length stops a corrupt entry from requesting a huge
                // allocation.
                if (length > IntConstants.Get(4424)) {
                    return null;
                }

                profile = new byte[length];
                int filled = IntConstants.Get(4428);
                // Stream reads may return fewer bytes than asked for, so the loop repeats until
                // the buffer is full. A result below the threshold counts as a truncated stream
                // and gives null.
                while (filled < length) {
                    int read = StreamRead.Invoke(stream, profile, filled, length - filled);
                    if (read < IntConstants.Get(4432)) {
                        return null;
                    }

                    filled += read;
                }

                return profile;
            } catch
            {
                return null;
            }
        }

        public static string GetEmbeddedProfileName(Stream stream, int directoryIndex) {
            return null;
        }

        /// <summary>
        /// Uses the same byte-order and check-value rules as GetDirectoryCount. It leaves the
        /// stream at the first directory and the byte order in littleEndian.
        /// </summary>
        private static void ReadHeader(Stream stream, out bool littleEndian) {
            byte[] header = new byte[IntConstants.Get(4436)];
            int bytesRead = StreamRead.Invoke(stream, header, IntConstants.Get(4440), IntConstants.Get(4444));
            int littleEndianValue;
            if (header[IntConstants.Get(4448)] == IntConstants.Get(4452)) {
                littleEndianValue = (header[IntConstants.Get(4456)] == IntConstants.Get(4460) ? 1 : 0);
            } else {
                littleEndianValue = IntConstants.Get(4464);
            }

            littleEndian = littleEndianValue != 0;
            if (ReadUInt16(stream, littleEndian) != IntConstants.Get(4468)) {
                throw NewException.Create(PropertyNameTable.GetString(18459));
            }

            uint offset = ReadUInt32(stream, littleEndian);
            SetStreamPosition.Invoke(stream, offset);
        }

        /// <summary>
        /// Rereads the header itself instead of taking littleEndian from its caller. It then skips
        /// directoryIndex directories by following each next offset, leaving the stream at the
        /// start of the target directory's entry count. An index of zero or less stays on the first
        /// directory.
        /// </summary>
        private static void SeekToDirectory(Stream stream, int directoryIndex) {
            byte[] header = new byte[IntConstants.Get(4472)];
            int bytesRead = StreamRead.Invoke(stream, header, IntConstants.Get(4476), IntConstants.Get(4480));
            bool littleEndian = (header[IntConstants.Get(4484)] != IntConstants.Get(4488)
                ? IntConstants.Get(4500)
                : header[IntConstants.Get(4492)] == IntConstants.Get(4496) ? 1 : 0) != 0;
            if (ReadUInt16(stream, littleEndian) != IntConstants.Get(4504)) {
                throw NewException.Create(PropertyNameTable.GetString(18459));
            }

            uint offset = ReadUInt32(stream, littleEndian);
            SetStreamPosition.Invoke(stream, offset);
            for (int i = IntConstants.Get(4508); i < directoryIndex; i += IntConstants.Get(4520)) {
                uint entryCount = ReadUInt16(stream, littleEndian);
                // The sum is computed in int and then cast to uint, so an overflow wraps instead
                // of throwing.
                SetStreamPosition.Invoke(stream,
                    (uint)((int)offset + IntConstants.Get(4512) + (int)entryCount * IntConstants.Get(4516)));
                offset = ReadUInt32(stream, littleEndian);
                SetStreamPosition.Invoke(stream, offset);
            }
        }

        /// <summary>
        /// In little-endian order, b1 is the high byte; otherwise b0 is.
        /// </summary>
        private static ushort ReadUInt16(byte b0, byte b1, bool littleEndian) {
            return (ushort)(littleEndian
                ? b1 << IntConstants.Get(4528) | b0
                : b0 << IntConstants.Get(4524) | b1);
        }

        private static ushort ReadUInt16(byte[] buffer, int offset, bool littleEndian) {
            return ReadUInt16(buffer[offset], buffer[offset + IntConstants.Get(4532)], littleEndian);
        }

        /// <summary>
        /// A negative result from the byte reader means end of stream, which throws. This gives
        /// GetEmbeddedProfile's catch-all the path that produces null.
        /// </summary>
        private static ushort ReadUInt16(Stream stream, bool littleEndian) {
            int first = StreamReadByte.Invoke(stream);
            if (first < IntConstants.Get(4536)) {
                throw NewEndOfStreamException.Create();
            }

            int second = StreamReadByte.Invoke(stream);
            if (second < IntConstants.Get(4540)) {
                throw NewEndOfStreamException.Create();
            }

            return ReadUInt16((byte)first, (byte)second, littleEndian);
        }

        /// <summary>
        /// In big-endian order, b0 is the most significant byte; in little-endian order, b3 is.
        /// </summary>
        private static uint ReadUInt32(byte b0, byte b1, byte b2, byte b3, bool littleEndian) {
            if (!littleEndian) {
                return (uint)b0 << IntConstants.Get(4544) |
                       (uint)b1 << IntConstants.Get(4548) |
                       (uint)b2 << IntConstants.Get(4552) |
                       b3;
            }

            return (uint)b3 << IntConstants.Get(4556) |
                   (uint)b2 << IntConstants.Get(4560) |
                   (uint)b1 << IntConstants.Get(4564) |
                   b0;
        }

        /// <summary>
        /// Takes four consecutive bytes starting at offset. The caller must make sure offset plus
        /// three is inside the buffer, or indexing throws.
        /// </summary>
        public static uint ReadUInt32(byte[] buffer, int offset, bool littleEndian) {
            return ReadUInt32(
                buffer[offset],
                buffer[offset + IntConstants.Get(4568)],
                buffer[offset + IntConstants.Get(4572)],
                buffer[offset + IntConstants.Get(4576)], littleEndian);
        }

        private static uint ReadUInt32(Stream stream, bool littleEndian) {
            int first = StreamReadByte.Invoke(stream);
            if (first < IntConstants.Get(4580)) {
                throw NewEndOfStreamException.Create();
            }

            int second = StreamReadByte.Invoke(stream);
            if (second < IntConstants.Get(4584)) {
                throw NewEndOfStreamException.Create();
            }

            int third = StreamReadByte.Invoke(stream);
            if (third < IntConstants.Get(4588)) {
                throw NewEndOfStreamException.Create();
            }

            int fourth = StreamReadByte.Invoke(stream);
            if (fourth < IntConstants.Get(4592)) {
                throw NewEndOfStreamException.Create();
            }

            return ReadUInt32((byte)first, (byte)second, (byte)third, (byte)fourth, littleEndian);
        }

        /// <summary>
        /// An object initializer runs in source order, so the fields are read from the stream
        /// exactly as Tag, Type, Count, Value.
        /// </summary>
        private static DirectoryEntry ReadEntry(Stream stream, bool littleEndian) {
            return new DirectoryEntry {
                Tag = ReadUInt16(stream, littleEndian),
                Type = ReadUInt16(stream, littleEndian),
                Count = ReadUInt32(stream, littleEndian),
                Value = ReadUInt32(stream, littleEndian)
            };
        }

        /// <summary>
        /// One directory entry as stored in the stream. GetEmbeddedProfile uses Value as an
        /// absolute stream offset or as a length, depending on the tag.
        /// </summary>
        private struct DirectoryEntry {
            public ushort Tag;
            public ushort Type;
            public uint Count;
            public uint Value;
        }
    }
}
