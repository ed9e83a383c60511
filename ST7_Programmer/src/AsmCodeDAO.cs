/*
 * Supplies fixed lookup data for choosing and building a firmware project. It lists products and
 * customers as "index|name" strings for selection, gives the project base name for a product and
 * customer pair, lists the source file entries for a product, and reads a file of length-prefixed
 * records. Customer IDs are positions in one static array, so GetCustomers, GetCustomerID and
 * GetProject share one numbering in which 0 means no customer. All members are static, and the
 * static constructor fills them once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using VellaLin.Model;

namespace ST7_Programmer
{
    public static class AsmCodeDAO
    {
        /// <summary>
        /// Position 0 holds an empty entry so that real customers start at ID 1 and 0 can mean
        /// none.
        /// </summary>
        private static string[] mCustomers = null;
        private static Dictionary<string, string> mProjectsMap = null;

        static AsmCodeDAO()
        {
            mCustomers = new string[] {  "", "Lordador", "TelveVo", "Generic", "NORBEREN", "TelveMex", "Miberel", "RalnoTra", "ZalreRel", "SyteFen", "Production" };
            mProjectsMap = new Dictionary<string, string>();
            foreach (string s in mCustomers)
            {
                // Skips the empty slot 0. Dictionary.Add throws on a repeated key, so the names in
                // the array must stay distinct.
                if (s.Length == 0) { continue;  }
                // Every customer currently maps to the same project name.
                mProjectsMap.Add(s, "SMC_GEN_01");
            }
        }
        public static List<string> GetProducts()
        {
            List<string> titles = new List<string>();
            string[] products = new string[] { "", "FCA", "FCM", "FCV", "FTA", "FTD", "FSP" };
            // Starts at 1 to skip the empty slot, giving entries from "1|FCA" to "6|FSP"; the
            // number before the bar is the index into this array.
            for (int i = 1; i < products.Length; i++)
            {
                titles.Add(i + "|" + products[i]);
            }
            return titles;
        }
        public static List<string> GetCustomers()
        {
            List<string> titles = new List<string>();
            // The number before the bar is the customer's array index, the same value
            // GetCustomerID returns and GetProject expects.
            for (int i = 1; i < mCustomers.Length; i++)
            {
                string c = mCustomers[i];
                titles.Add(i + "|" + c);
            }
            return titles;
        }
        public static string GetProject(int ProductID, int CustomerID)
        {
            string Project = "";
            switch (ProductID)
            {
                case (int)ProductFamily.FCA:
                case (int)ProductFamily.FCV:
                    // The range check keeps out 0 and unknown IDs. Any other product, or an
                    // out-of-range customer, leaves the empty string, which callers read as no
                    // project.
                    if (CustomerID > 0 && CustomerID < mCustomers.Length) Project = mProjectsMap[mCustomers[CustomerID]];
                    break;
            }
            return Project;
        }
        public static List<string> GetSourceFiles(int ProductID, int HardRevision, int CustomerID)
        {
            List<string> titles = new List<string>();
            switch (ProductID)
            {
                case (int)ProductFamily.FCA:
                    string filename = "";
                    // With an out-of-range customer the first entry is still added, as "1|" with
                    // no file name.
                    if (CustomerID > 0 && CustomerID < mCustomers.Length) 
                        filename = GetProject(ProductID, CustomerID) + ".asm";
                    titles.Add(1 + "|" + filename);
                    break;
                default:
                    break;
            }
            // The two mapping entries are added for every product, whichever branch ran above.
            titles.Add(2 + "|mapping.asm");
            titles.Add(3 + "|mapping.inc");
            return titles;
        }
        public static List<byte[]> GetCodeLines(string Filename)
        {
            List<byte[]> Lines = new List<byte[]>();
            FileStream stream = null;
            try
            {
                stream = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(stream);
                // Each record is a 32-bit length followed by that many bytes, read until the
                // position reaches the file length. For example, a length of 5 followed by 5 bytes
                // yields one 5-byte array.
                while (reader.BaseStream.Position < stream.Length)
                {
                    // ReadInt32 throws EndOfStreamException when fewer than 4 bytes remain, and
                    // that exception is caught silently below. ReadBytes instead returns a shorter
                    // array when a record body is cut off.
                    int Count = reader.ReadInt32();
                    Lines.Add(reader.ReadBytes(Count));
                }
                reader.Close();
            }
            catch (FileNotFoundException ex)
            {
                string msg = "Fatal error: " + ex.Message;
                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (EndOfStreamException)
            {
            }
            catch (IOException ex)
            {
                string msg = string.Format("Error reading from file {0}: ", Filename) + ex.Message;
                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // After any caught error the list holds only the records read before it, often none.
            // AssembleFile treats an empty list as failure.
            return Lines;
        }
        public static int GetCustomerID(string CustomerName)
        {
            // Matching is exact and case-sensitive. An unknown or empty name yields 0, since slot
            // 0 is never compared.
            for (int i = 1; i < mCustomers.Length; i++)
            {
                if (CustomerName == mCustomers[i])
                    return i;
            }
            return 0;
        }
    }
}
