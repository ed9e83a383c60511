/*
 * Provides fixed lookup tables of products and customers, derives a project name and source file
 * list from a product and customer ID pair, and reads a file's code lines from a binary .dat file.
 * IDs are positions in the static arrays, so slot 0 is an empty placeholder and valid IDs start at
 * 1. The list methods return entries as "ID|name" strings. The static constructor builds the
 * customer array and the customer-to-project map before any member runs, and GetProject and
 * GetSourceFiles rely on that map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace AsmCodeLib
{
    public static class AsmCodeDAO
    {
        /// <summary>
        /// Customer names indexed by customer ID; slot 0 stays empty so that 0 can mean no
        /// customer.
        /// </summary>
        private static string[] mCustomers = null;
        private static Dictionary<string, string> mProjectsMap = new Dictionary<string, string>();

        /// <summary>
        /// Maps every non-empty customer name to one of two project names; Dictionary.Add would
        /// throw if a name appeared twice in the array.
        /// </summary>
        static AsmCodeDAO()
        {
            mCustomers = new string[] { "", "Lordador", "TelveVo", 
                                              "Generic", "NORBEREN", "TelveMex", "Miberel", "RalnoTra", "ZalreRel" };
            foreach (string customer in mCustomers)
            {
                if (customer.Length > 0)
                {
                    if (customer == "TelveMex" || customer == "TelveVo" || customer == "Miberel")
                    {
                        mProjectsMap.Add(customer, "FCA03_GEN_01");
                    }
                    else
                    {
                        mProjectsMap.Add(customer, "FCA12_GEN_01");
                    }
                }
            }
        }

        /// <summary>
        /// Produces "1|FCA" through "6|FSP"; the loop starts at 1 to skip the empty slot 0, so IDs
        /// match array positions.
        /// </summary>
        public static List<string> GetProducts()
        {
            List<string> result = new List<string>();

            string[] products = { "", "FCA", "FCM", "FCV", "FTA", "FTD", "FSP" };

            for (int i = 1; i < products.Length; i++)
            {
                result.Add(i + "|" + products[i]);
            }
            return result;
        }

        public static List<string> GetCustomers()
        {
            List<string> result = new List<string>();

            for (int i = 1; i < mCustomers.Length; i++)
            {
                string customer = mCustomers[i];
                result.Add(i + "|" + customer);
            }

            return result;
        }
        /// <summary>
        /// Only products 1 and 3 have projects, and only for customer IDs 1 to 8; any other input
        /// yields an empty string instead of an exception.
        /// </summary>
        public static string GetProject(int ProductID, int CustomerID)
        {
            string project = "";

            switch (ProductID)
            {
                case 1:
                case 3:
                    if (CustomerID > 0 && CustomerID < mCustomers.Length)
                    {
                        project = mProjectsMap[mCustomers[CustomerID]];
                    }
                    break;
            }

            return project;
        }

        /// <summary>
        /// For product 1 the first entry is the project's .asm file, e.g. "1|&lt;project&gt;.asm";
        /// an out-of-range customer still adds "1|" with an empty name. The two mapping entries are
        /// added for every product.
        /// </summary>
        public static List<string> GetSourceFiles(int ProductID, int HardRevision, int CustomerID)
        {
            List<string> result = new List<string>();

            switch (ProductID)
            {
                case 1:
                    string filename = "";
                    if (CustomerID > 0 && CustomerID < mCustomers.Length)
                    {
                        filename = GetProject(ProductID, CustomerID) + ".asm";
                    }
                    result.Add(1 + "|" + filename);
                    break;
            }

            result.Add(2 + "|mapping.asm");
            result.Add(3 + "|mapping.inc");

            return result;
        }

        /// <summary>
        /// Each record in the .dat file is a 4-byte little-endian length followed by that many
        /// bytes; e.g. "code.asm" is read from "code.dat". Errors are shown in a message box and
        /// the lines read so far are returned.
        /// </summary>
        public static List<byte[]> GetCodeLines(string Filename)
        {
            List<byte[]> codelines = new List<byte[]>();

            // Removes every ".asm" occurrence, not only a trailing one, before appending ".dat".
            Filename = Filename.Replace(".asm", "") + ".dat";
            FileStream fs = null;
            try
            {
                // FileNotFoundException and EndOfStreamException both derive from IOException, so
                // their handlers must stay above the IOException handler to be reached.
                fs = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                while (br.BaseStream.Position < fs.Length)
                {
                    // A truncated length prefix throws EndOfStreamException, which is swallowed
                    // silently; a negative length makes ReadBytes throw
                    // ArgumentOutOfRangeException, caught as ArgumentException; a short final
                    // record just returns fewer bytes.
                    int linelen = br.ReadInt32();
                    codelines.Add(br.ReadBytes(linelen));
                }
                br.Close();
            }
            catch (FileNotFoundException ex)
            {
                string errmsg = "Fatal error: " + ex.Message;
                MessageBox.Show(errmsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentException errex)
            {
                MessageBox.Show(errex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (EndOfStreamException)
            {
            }
            catch (IOException errIO)
            {
                string msg = string.Format("Error reading from file {0}: ", Filename) + errIO.Message;
                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Covers paths where an exception skipped br.Close().
                if (fs != null)
                    fs.Close();
            }

            return codelines;
        }
        /// <summary>
        /// Linear search; returns 0 for unknown names, including the empty string, because slot 0
        /// is never compared.
        /// </summary>
        public static int GetCustomerID(string CustomerName)
        {
            for (int i = 1; i < mCustomers.Length; i++)
            {
                if (CustomerName == mCustomers[i])
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
