/*
 * Reads and writes binary lookup files by bare file name, so they resolve against the process
 * working directory. One map links firmware names to config file paths in ConfigLookUp.dat; the
 * voltage and temperature tables are only read. Each method walks fixed-order records with
 * BinaryReader or BinaryWriter, and most failures are caught and shown in a MessageBox instead of
 * thrown, so callers get false or a possibly partial map. The record layout written by
 * SaveConfigLookUpMap must match the read order in GetConfigLookUpMap.
 */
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
        /// Each entry is written as an Int32 character count and the name's characters, then an
        /// Int32 count and the path's characters. For example, name "AB" gives the count 2 followed
        /// by 'A' and 'B'. GetConfigLookUpMap reads the characters back by the same count.
        /// </summary>
        public static bool SaveConfigLookUpMap(Dictionary<string, string> CfgMap)
        {
            FileStream stream = null;
            try
            {
                // FileMode.Create truncates any existing file, so afterwards it holds exactly the
                // entries of CfgMap.
                stream = new FileStream("ConfigLookUp.dat", FileMode.Create);
                string configPath=null;
                BinaryWriter writer = new BinaryWriter(stream);
                foreach (string firmwarename in CfgMap.Keys)
                {
                    // The key comes from CfgMap itself, so the lookup finds it.
                    CfgMap.TryGetValue(firmwarename, out configPath);
                    writer.Write(firmwarename.Length);
                    writer.Write(firmwarename.ToCharArray());
                    writer.Write(configPath.Length);
                    writer.Write(configPath.ToCharArray());
                }
                writer.Flush();
                writer.Close();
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
                // Runs on every path, so the stream is released even when writing fails.
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns an empty map when the file is missing. Only entries whose config file still
        /// exists are kept, so stale paths drop out on each load.
        /// </summary>
        public static Dictionary<string, string> GetConfigLookUpMap()
        {
            Dictionary<string, string> map = new Dictionary<string,string>();

            if (!File.Exists("ConfigLookUp.dat"))
                return map;

            // The stream is opened before the try, so a failure to open reaches the caller instead
            // of a MessageBox.
            FileStream stream = new FileStream("ConfigLookUp.dat",FileMode.Open);
            try
            {
                int NameLength = 0;
                BinaryReader reader = new BinaryReader(stream);
                
                // PeekChar returns -1 once no data is left, which ends the loop after the last
                // record.
                while (reader.PeekChar() > -1)
                {
                    NameLength = reader.ReadInt32();
                    String firmwarename = new String(reader.ReadChars(NameLength));
                    NameLength = reader.ReadInt32();
                    String configPath = new String(reader.ReadChars(NameLength));
                    // A duplicate firmware name makes Add throw ArgumentException. The empty catch
                    // below then ends reading, keeping the entries added so far.
                    if (File.Exists(configPath))
                        map.Add(firmwarename, configPath);

                }
                reader.Close();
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
                stream.Close();
            }

            // After a truncated record or a duplicate key, the map holds only the entries read
            // before it.
            return map;
        }

        //This function reads the voltage lookup table from its file
        public static Dictionary<short, byte[]> GetVoltageLookUpMap()
        {
            // Records are a two-byte Int16 key followed by two raw bytes, four bytes each, read
            // until Position reaches Length. An 8-byte file yields two entries. With 3 bytes left,
            // ReadInt16 succeeds and ReadBytes returns a single byte. With 1 byte left,
            // EndOfStreamException ends reading quietly.
            Dictionary<short, byte[]> voltageLookUp = new Dictionary<short, byte[]>();

            FileStream stream = null;
            try
            {
                stream = new FileStream("VoltageLookUp.dat", FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(stream);
                while (reader.BaseStream.Position < stream.Length)
                {
                    short key = reader.ReadInt16();
                    byte[] value = reader.ReadBytes(2);
                    voltageLookUp.Add(key, value);
                }
                reader.Close();
            }
            catch (FileNotFoundException FNF)
            {
                // A missing file is reported, and the method returns an empty table.
                String message = "Fatal error: " + FNF.Message;
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ArgumentException AE)
            {
                // A repeated key is reported, and reading stops with the entries already added.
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
                if (stream != null)
                    stream.Close();
            }
            return voltageLookUp;
        }

        //This functiion is very similar to the above function and will do the same 
        //for the temperature table
        public static Dictionary<float, short> GetTemperatureLookUpMap()
        {
            // Records are a four-byte float key followed by an Int16 value, six bytes each. Keys
            // are matched by exact float equality, so a lookup must use the same float value as
            // the one stored.
            Dictionary<float, short> temperatureLookUp = new Dictionary<float, short>();

            FileStream stream = null;
            try
            {
                stream = new FileStream("TemperatureLookUp.dat", FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(stream);
                while (reader.BaseStream.Position < stream.Length)
                {
                    Single key = reader.ReadSingle();
                    short value = reader.ReadInt16();
                    temperatureLookUp.Add(key, value);
                }
                reader.Close();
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
                if (stream != null)
                    stream.Close();
            }
            return temperatureLookUp;
        }
    }

    
}
