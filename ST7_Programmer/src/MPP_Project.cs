using System;
using System.IO;

namespace ST7_Programmer.Common
{
    /// <summary>
    /// The files the ST7 flash programmer needs beside a firmware image: the project file and the
    /// option-byte file, both built from the options word in OptionsWord.txt.
    /// </summary>
    static class MPP_Project
    {
        private const string OptionFile = "OptionsWord.txt";
        private const string MicroName = "ST7FOXF1";

        /// <summary>
        /// The option file holds the word in hex, e.g. "DFF8".
        /// </summary>
        public static ushort GetOptionsWordFromOptionFile()
        {
            return Convert.ToUInt16(File.ReadAllText(OptionFile).Trim(), 16);
        }

        /// <summary>
        /// For "X.stp" the project names X.s19 and X_option.s19 in the same folder.
        /// </summary>
        public static void CreateSTPFile(string STPPath)
        {
            string Basename = Path.GetFileNameWithoutExtension(STPPath);
            File.WriteAllLines(STPPath, new string[] {
                "[Device]",
                "Name=" + MicroName,
                "[Files]",
                "ProgramMemory=" + Basename + ".s19",
                "OptionBytes=" + Basename + "_option.s19" });
        }

        /// <summary>
        /// One S1 record holding the options word, high byte first, at address 0, then the S9 end
        /// record. Each checksum is the ones' complement of the low byte of the sum of the count,
        /// address and data bytes.
        /// </summary>
        public static void CreateSTPOptionByteFile(string FilePath)
        {
            ushort Word = GetOptionsWordFromOptionFile();
            File.WriteAllLines(FilePath, new string[] {
                SRecord("S1", new byte[] { 0, 0, (byte)(Word >> 8), (byte)Word }),
                SRecord("S9", new byte[] { 0, 0 }) });
        }

        private static string SRecord(string Type, byte[] AddressAndData)
        {
            int Count = AddressAndData.Length + 1;
            int Sum = Count;
            string Record = Type + Count.ToString("X2");
            foreach (byte b in AddressAndData)
            {
                Sum += b;
                Record += b.ToString("X2");
            }
            return Record + ((byte)~Sum).ToString("X2");
        }
    }
}
