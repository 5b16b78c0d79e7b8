/*
 * Holds one encoder's identity and settings and turns them into a fixed-order binary record and
 * back. WriteToBinary and ReadFromBinary must list the same fields in the same order and types, so
 * a new field has to be added to both, and records written earlier will no longer read correctly.
 */
using System;
using System.IO;

namespace JalteLio
{
    [Serializable]
    internal class EncoderParameters : EventArgs
    {
        public string CatalogNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Resolution { get; set; }
        public int Protocol { get; set; }
        public string FWVersion { get; set; }
        public string FPGAVersion { get; set; }
        public float AqbIndex { get; set; }

        public void WriteToBinary(BinaryWriter writer)
        {
            // A null string is written as an empty one, so null comes back as "" after a round
            // trip.
            writer.Write(CatalogNumber ?? "");
            writer.Write(SerialNumber ?? "");
            writer.Write(Resolution);
            writer.Write(Protocol);
            writer.Write(FWVersion ?? "");
            writer.Write(FPGAVersion ?? "");
            writer.Write(AqbIndex);
        }

        /// <summary>
        /// Reads two strings, two Int32 values, two strings and then a Single, matching the write
        /// order; a stream that ends early makes BinaryReader throw EndOfStreamException.
        /// </summary>
        public static EncoderParameters ReadFromBinary(BinaryReader reader)
        {
            return new EncoderParameters
            {
                CatalogNumber = reader.ReadString(),
                SerialNumber = reader.ReadString(),
                Resolution = reader.ReadInt32(),
                Protocol = reader.ReadInt32(),
                FWVersion = reader.ReadString(),
                FPGAVersion = reader.ReadString(),
                AqbIndex = reader.ReadSingle()
            };
        }
    }
}
