// Stand-in for ExifLib (not served): the picture size of a JPEG, read from its start-of-frame marker.
using System.IO;

namespace ExifLib
{
    public class JpegInfo
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }

    public static class ExifReader
    {
        /// <summary>
        /// Walks the JPEG's marker segments up to the first start-of-frame one; throws when the
        /// stream is no JPEG or ends before it.
        /// </summary>
        public static JpegInfo ReadJpeg(Stream stream)
        {
            var reader = new BinaryReader(stream);
            if (reader.ReadByte() != 0xFF || reader.ReadByte() != 0xD8)
                throw new InvalidDataException("Not a JPEG stream");
            while (true)
            {
                if (reader.ReadByte() != 0xFF)
                    throw new InvalidDataException("Bad JPEG marker");
                int marker = reader.ReadByte();
                while (marker == 0xFF)
                    marker = reader.ReadByte();
                int length = ReadUInt16(reader);
                // SOF0..SOF15, except DHT (C4), JPG (C8) and DAC (CC)
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    reader.ReadByte(); // sample precision
                    var height = ReadUInt16(reader);
                    var width = ReadUInt16(reader);
                    return new JpegInfo { Width = width, Height = height };
                }
                reader.ReadBytes(length - 2);
            }
        }

        static int ReadUInt16(BinaryReader reader)
        {
            return (reader.ReadByte() << 8) | reader.ReadByte();
        }
    }
}
