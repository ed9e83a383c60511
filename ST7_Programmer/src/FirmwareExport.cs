using System;
using System.Collections.Generic;
using System.Security;
using System.IO;
using System.Windows.Forms;
using ST7_Programmer.Common;

namespace ST7_Programmer
{
    //the static mConfigMap hold the path of the last configuration exported, firmware-wise. 
    static class FirmwareExport
    {
        static private Dictionary<string, string> mConfigMap = null;
        // note that mConfigMap initialised only once when the class is first used.

        static FirmwareExport()
        {
            mConfigMap = LookUpDataDAO.GetConfigLookUpMap();
        }

        //This function will first look for a configuration name that may already exist,
        //If a configuration by that name already exist, then it will delete that. No 
        //exception is handled if the file does not exist
        public static string Export(ConfigParamsHolder CfgParHld, ref String directory)
        {
            String ConfigName = "";
            String FileName = null;
            String ExceptionMessage = null;

            //Check if there is already a firmware by that name already exist
            FileName = ShowSaveFileDialog(ref ConfigName);
            if (FileName == null)
                return null;

            // The name is at most 16 characters after ShowSaveFileDialog, so padding always makes
            // the version exactly 16 characters. For example, "PumpA" gains 11 trailing spaces.
            CfgParHld.mFirmwareVersion = ConfigName.PadRight(16, ' ');

            AsmCodeProcessor ASMCodeGenerator = new AsmCodeProcessor(CfgParHld);
            String generatedASMFileName = ASMCodeGenerator.AssembleAndCompileAsmCode(CfgParHld.mProductCatID, CfgParHld.mHardwareVerID, CfgParHld.mCustomerID);

            // A null result means assembly or compilation failed. Nothing has been written to the
            // chosen location at this point.
            if (generatedASMFileName == null)
                return null;
			
			try
            {
                FileInfo generatedS19 = new FileInfo(generatedASMFileName + ".s19");
                if (generatedS19.Exists)
                {
                    FileInfo file = new FileInfo(FileName);

                    // FileInfo.MoveTo throws if the destination exists, so an older file is
                    // removed first. The step is skipped when the compiled file already has the
                    // chosen path.
                    if (file.Exists && generatedS19.FullName != file.FullName)
                    {
                        // Deleting a read-only file raises UnauthorizedAccessException, so the
                        // attribute is cleared first.
                        if ((file.IsReadOnly))
                            File.SetAttributes(FileName, FileAttributes.Normal);
                        file.Delete();
                    }

                    generatedS19.MoveTo(file.FullName);
					
					//Also create the STP file for ST7 flash programmer tool
                    MPP_Project.CreateSTPFile(FileName.Replace(".s19", ".stp"));
					MPP_Project.CreateSTPOptionByteFile(FileName.Replace(".s19", "_option.s19"));

                    MessageBox.Show(FileName + " successfully generated.", "Generating Executable File",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The compiled code could not be generated.\nThis could be either the encrypted code is missing or not in the correct format\n\nSorry for the inconvenience", "Generating Executable File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }

                //if the user is the developer then the generated asm file will be saved as well in the same place
                if (MainForm.SuperUser == "Almedor" && MainForm.KeepSourceCode)
                {
                    FileInfo generatedAsm = new FileInfo(generatedASMFileName + ".asm");
                    if (generatedAsm.Exists)
                    {
                        FileInfo file = new FileInfo(FileName.Replace(".s19", ".asm"));

                        if (file.Exists && generatedAsm.FullName != file.FullName)
                        {
                            if ((file.IsReadOnly))
                                File.SetAttributes(file.FullName, FileAttributes.Normal);
                            file.Delete();
                        }

                        generatedAsm.MoveTo(file.FullName);
                    }
                }
            }
            catch (IOException IOE)
            {
                ExceptionMessage = "IO Error: " + IOE.Message;
            }
            catch (UnauthorizedAccessException UAE)
            {
                ExceptionMessage = "Access to file is denied: " + UAE.Message;
            }
            catch (SecurityException SE)
            {
                ExceptionMessage = "The caller has insufficient permission: " + SE.Message;
            }

            // Only these three exception types are turned into a message and a null return. Any
            // other exception propagates to the caller.
            if (ExceptionMessage != null)
            {
                MessageBox.Show(ExceptionMessage,"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return null;
            }
            // The directory is updated only on success and keeps its trailing separator.
            directory = ExtractDirectory(FileName);
            return ConfigName;
        }

        //this function pop up the save file dialogue allows the user to select the directory. The default directory is
        //the last one where the user saved a configuration, the easier for the user. It also ask for an overwrite if there
        //is already another file with the same name there
        private static string ShowSaveFileDialog(ref string Basename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "s19 files (*.s19)|*.s19";
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Name of .s19 file for firmware";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return null;
            String filename = saveFileDialog.FileName;
            Basename = ExtractBasename(filename, ".s19");
            // Longer names are cut to 16 characters in the file name as well, but not in the
            // folders. For example, "ABCDEFGHIJKLMNOPQR.s19" becomes "ABCDEFGHIJKLMNOP.s19".
            if (Basename.Length > 16)
            {
                String oldbasename = Basename;
                Basename = Basename.Substring(0, 16);
                String directory = ExtractDirectory(filename);
                filename = directory + filename.Substring(directory.Length).Replace(oldbasename, Basename);
            }
            return filename;
        }

        //from a filename with the given extension it will chop off that part
        //and only leave the basename out without the extension
        private static String ExtractBasename(String name, String ext)
        {
            // With no directory separator, pos is -1 and the whole name is used.
            int pos = name.LastIndexOf(Path.DirectorySeparatorChar);

            return name.Substring(pos + 1).Replace(ext, "");
        }

        //It extract the path out of the full pathname
        private static String ExtractDirectory(String name)
        {
            // With no directory separator, this returns an empty string.
            int pos = name.LastIndexOf(Path.DirectorySeparatorChar);

            return name.Substring(0, pos + 1);
        }

        //This function is called when the user has load a new configutaion or export
        //a firmware. The reason for rebuilding the mConfigMap is that there could have been
        //some files added or removed.
        public static void UpdateConfigMap(Dictionary<string, string> NewCfgMap)
        {
            // This replaces the whole map reference; nothing is merged.
            mConfigMap = NewCfgMap;
        }
    }
}
