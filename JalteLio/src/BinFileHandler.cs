/*
 * Saves and loads an encoder's factory parameters as binary files, leaving the byte layout to
 * EncoderParameters' own write and read routines. ShowBinFile reuses LoadParameters to show a
 * file's values in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace JalteLio
{
    class BinFileHandler
    {
        public static void SaveParameters(string filePath,EncoderParameters encoderParameters)
        {
            // FileMode.Create truncates an existing file, so the previous parameters are replaced
            // entirely.
            using(FileStream stream = new FileStream(filePath, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    encoderParameters.WriteToBinary(writer);
                }
            }
        }

        public static EncoderParameters LoadParameters(string filePath)
        {
            // This instance is always replaced by the read result; if reading throws, the
            // exception leaves the method.
            EncoderParameters encoderParameters = new EncoderParameters();
            // FileMode.Open throws if the file does not exist.
            using(FileStream stream = new FileStream(filePath, FileMode.Open))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    encoderParameters = EncoderParameters.ReadFromBinary(reader);
                }
                    
            }
            return encoderParameters;
                
        }

        public static void CreateFolder(string folder)
        {
            // This does nothing if the folder already exists, and it also creates any missing
            // parent folders.
            Directory.CreateDirectory(folder);
        }

        public static void ShowBinFile(string binFile)
        {
            EncoderParameters encoderParameters = LoadParameters(binFile);
            // The stored protocol number is cast to ProtocolType so its name is shown; a value
            // with no named member prints as the bare number.
            MessageBox.Show(
                "Catalog Number: \t" + encoderParameters.CatalogNumber + "\n" +
                "Serial Number: \t" + encoderParameters.SerialNumber + "\n" +
                "Resolution: \t" + encoderParameters.Resolution + "\n" +
                "Protocol: \t" + (Shared.Enums.ProtocolType) encoderParameters.Protocol + "\n" +
                "AqB Index: \t" + encoderParameters.AqbIndex + "\n" +
                "FW Version: \t" + encoderParameters.FWVersion + "\n" +
                "FPGA Version: \t" + encoderParameters.FPGAVersion + "\n",
                Globals.ApplicationName + " Encoder Factory Parameters",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
