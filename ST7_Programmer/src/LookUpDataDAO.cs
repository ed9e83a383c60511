using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ST7_Programmer
{
    static class LookUpDataDAO
    {
        //this serialisation method is not as elegant but
        //c# legacy classes have problem with serialisation
        //attribute in .NET 4.0. As the classes use BinaryFormatter.        
        static LookUpDataDAO(){}

        /// <summary>
        /// Each entry is an Int32 length, the name characters, an Int32 length, then the path
        /// characters. Lengths count characters, not bytes, and GetConfigLookUpMap reads them back
        /// with ReadChars using the same counts. The file name is relative, so it resolves against
        /// the current working directory.
        /// </summary>
        public static bool SaveConfigLookUpMap(Dictionary<string, string> CfgMap)
        {
            // FileMode.Create truncates any existing file, so the whole map is rewritten on every
            // save.
            FileStream mFileStream = null;
            try
            {
                mFileStream = new FileStream("ConfigLookUp.dat", FileMode.Create);
                string CFP=null;
                BinaryWriter mWriter = new BinaryWriter(mFileStream);
                foreach (string firmwarename in CfgMap.Keys)
                {
                    CfgMap.TryGetValue(firmwarename, out CFP);
                    mWriter.Write(firmwarename.Length);
                    mWriter.Write(firmwarename.ToCharArray());
                    mWriter.Write(CFP.Length);
                    mWriter.Write(CFP.ToCharArray());
                }
                mWriter.Flush();
                mWriter.Close();
                mFileStream.Close();
            }
            catch (ArgumentException AE)
            {
                MessageBox.Show(AE.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return false;
            }
            catch (Exception IOE) when (IOE is IOException || IOE is UnauthorizedAccessException)
            {
                String message = "Error writing to file ConfigLookUp.dat: " + IOE.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (mFileStream != null)
                    mFileStream.Close();
            }
            return true;
        }

        public static Dictionary<string, string> GetConfigLookUpMap()
        {
            Dictionary<string, string> mMap = new Dictionary<string,string>();

            if (!File.Exists("ConfigLookUp.dat"))
                return mMap;

            FileStream mFileStream = new FileStream("ConfigLookUp.dat",FileMode.Open);
            try
            {
                int NameLength = 0;
                BinaryReader mReader = new BinaryReader(mFileStream);
                
                // PeekChar returns -1 at the end of the stream, which ends the loop.
                while (mReader.PeekChar() > -1)
                {
                    NameLength = mReader.ReadInt32();
                    String firmwarename = new String(mReader.ReadChars(NameLength));
                    NameLength = mReader.ReadInt32();
                    String CFP = new String(mReader.ReadChars(NameLength));
                    // Entries whose configuration file no longer exists are dropped. This keeps
                    // the map limited to existing files.
                    if (File.Exists(CFP))
                        mMap.Add(firmwarename, CFP);

                }
                mReader.Close();
            }
            catch (ArgumentException)
            {
            }
            catch (EndOfStreamException)
            {
            }
            catch (IOException IOE)
            {
                String message = "Error reading from file ConfigLookUp.dat: " + IOE.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                mFileStream.Close();
            }

            return mMap;
        }

        //This function reads the voltage lookup table from its file
        public static Dictionary<short, byte[]> GetVoltageLookUpMap()
        {
            // Each record is 4 bytes: an Int16 key followed by 2 raw value bytes. A 12-byte file
            // therefore yields 3 entries.
            Dictionary<short, byte[]> mVoltageLookUp = new Dictionary<short, byte[]>();

            FileStream mFileStream = null;
            try
            {
                mFileStream = new FileStream("VoltageLookUp.dat", FileMode.Open, FileAccess.Read);
                BinaryReader mReader = new BinaryReader(mFileStream);
                while (mReader.BaseStream.Position < mFileStream.Length)
                {
                    short key = mReader.ReadInt16();
                    byte[] value = mReader.ReadBytes(2);
                    mVoltageLookUp.Add(key, value);
                }
                mReader.Close();
            }
            catch (FileNotFoundException FNF)
            {
                String message = "Fatal error: " + FNF.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentException AE)
            {
                MessageBox.Show(AE.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (EndOfStreamException)
            {
            }
            catch (IOException IOE)
            {
                String message = "Error reading from file VoltageLookUp.dat: " + IOE.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (mFileStream != null)
                    mFileStream.Close();
            }
            return mVoltageLookUp;
        }

        //This functiion is very similar to the above function and will do the same 
        //for the temperature table
        public static Dictionary<float, short> GetTemperatureLookUpMap()
        {
            // Each record is 6 bytes: a 4-byte Single key followed by an Int16 value.
            Dictionary<float, short> mTemperatureLookUp = new Dictionary<float, short>();

            FileStream mFileStream = null;
            try
            {
                mFileStream = new FileStream("TemperatureLookUp.dat", FileMode.Open, FileAccess.Read);
                BinaryReader mReader = new BinaryReader(mFileStream);
                while (mReader.BaseStream.Position < mFileStream.Length)
                {
                    Single key = mReader.ReadSingle();
                    short value = mReader.ReadInt16();
                    mTemperatureLookUp.Add(key, value);
                }
                mReader.Close();
            }
            catch (FileNotFoundException FNF)
            {
                String message = "Fatal error: " + FNF.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentException AE)
            {
                MessageBox.Show(AE.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (EndOfStreamException)
            {
            }
            catch (IOException IOE)
            {
                String message = "Error reading from file TemperatureLookUp.dat: " + IOE.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (mFileStream != null)
                    mFileStream.Close();
            }
            return mTemperatureLookUp;
        }
    }

    
}
