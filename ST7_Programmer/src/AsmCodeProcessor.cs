/*
 * Turns an encrypted assembly template into a programmer image for the chosen product and
 * customer. The constructor flattens the configuration holder into a name-to-value map.
 * AssembleAndCompileAsmCode then decrypts the project's .dat records into lines, replaces
 * bracketed parameter names with map values, writes the .asm, and runs the assembler, linker and
 * converter in turn, each step needing the file left by the one before. All files use paths
 * relative to the working directory. Errors reach the user through message boxes, while the caller
 * sees only null or the project base name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace ST7_Programmer
{
    class AsmCodeProcessor
    {
        private DeviceParamConfig mDevParCfg = null;
        private Dictionary<string, string> mParMap = null;

        /// <summary>
        /// Copies every setting from the holder into one DeviceParamConfig. ToParamsMap is called
        /// last, so the map is built after all properties are set; the map is the only state the
        /// later steps read.
        /// </summary>
        public AsmCodeProcessor(ConfigParamsHolder CfgParHld)
        {
            mDevParCfg = new DeviceParamConfig(CfgParHld.mMaxPotTempSet, CfgParHld.mMinPotTempSet, CfgParHld.mTempDifferential, 
                CfgParHld.mBinarySettings, CfgParHld.mTemperatureSettings, CfgParHld.mVoltageSettings, CfgParHld.mFA01Settings);
            mDevParCfg.FirmwareVersion = CfgParHld.mFirmwareVersion.ToCharArray();
            mDevParCfg.DurationSettings = CfgParHld.DurationSettings;
            mDevParCfg.FreqSettings = CfgParHld.FreqSettings;
            mDevParCfg.VoltageSettings = CfgParHld.VoltageSettings;
            mDevParCfg.ProductSettings = CfgParHld.ProductSettings;
            mDevParCfg.EnableDefrost = CfgParHld.mEnableDefrost;
            mDevParCfg.EnableSuperfrost = CfgParHld.mEnableSuperfrost;
            mDevParCfg.EnableTempAlarm = CfgParHld.mEnableTempAlarm;
            mDevParCfg.EnableColdTmpAlarm = CfgParHld.mEnableColdTmpAlarm;
            mDevParCfg.EnableHotTmpAlarm = CfgParHld.mEnableHotTmpAlarm;
            mDevParCfg.DefrostFanAlwaysOn = CfgParHld.mDefrostFanAlwaysOn;
            mDevParCfg.InhibitDefrostTilPt = CfgParHld.mInhibitDefrost;
            mDevParCfg.EnableDefrsTemperature = CfgParHld.mSetDefrostEnableTemp;
            mDevParCfg.NTC_TempCtrl = CfgParHld.mNTC_TempCtrl;
            mDevParCfg.NTC_DefrsCtrl = CfgParHld.mNTC_DefrsCtrl;
            mDevParCfg.NTC_FaultDet = CfgParHld.mNTC_FaultDet;
            mDevParCfg.DefrostStartTimeType = CfgParHld.DefrostStartTimeType;
            mDevParCfg.Probe1FaultDetectionType = CfgParHld.Probe1FaultDetectionType;
            mDevParCfg.Probe1ActiveFaultType = CfgParHld.Probe1ActiveFaultType;
            mDevParCfg.Probe2FaultDetectionType = CfgParHld.Probe2FaultDetectionType;
            mDevParCfg.Probe2ActiveFaultType = CfgParHld.Probe2ActiveFaultType;
            mDevParCfg.Flag_F = CfgParHld.mFlag_F;
            mDevParCfg.RoutineEnablers = CfgParHld.mRoutineEnablers;
            mParMap = mDevParCfg.ToParamsMap();
        }
        /// <summary>
        /// Returns the project base name when the .s19 was produced, or null on any failure. The
        /// project comes from AsmCodeDAO.GetProject, so only product and customer pairs it knows
        /// get past the first check.
        /// </summary>
        public string AssembleAndCompileAsmCode(int ProductID, int HardRevision, int CustomerID)
        {
            string entry = AsmCodeDAO.GetProject(ProductID, CustomerID);
            if (string.IsNullOrEmpty(entry)) return null;

            // AssembleFile reports its own IO errors, so no message is shown here when it fails.
            if (!AssembleFile(entry + ".asm")) return null;

                string errMsg = CompileFile(entry + ".asm");
                if (errMsg != null)
                {
                    MessageBox.Show(errMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                else
                {
                    // Linking runs only after assembly has produced the .obj, since the linker
                    // reads that file.
                    errMsg = LinkObjectFiles(entry);
                    if (errMsg != null)
                    {
                        MessageBox.Show(errMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return null;
                    }
                }
            return entry;
        }
        private bool AssembleFile(string FileName)
        {
            List<string> CodeLines = new List<string>();
            // Callers pass a name ending in .asm. The text before the last dot names the record
            // file, so P.asm reads P.dat.
            int indx = FileName.LastIndexOf('.');
            string Basename = FileName.Substring(0, indx);
            // Decrypt code file
            List<byte[]> lines = AsmCodeDAO.GetCodeLines(Basename + ".dat");
            // An empty list means the file was missing, unreadable or empty; GetCodeLines has
            // already shown any message.
            if (lines.Count == 0) return false;
            foreach (byte[] line in lines)
                CodeLines.Add(SimpleAES.Decrypt(line));
            lines.Clear();
            // Populate code parameters
            PopulateAsmCodeWithParameters(ref CodeLines);
            // Open file for writing
            try
            {
                // StreamWriter(path) creates or overwrites the file, so a leftover .asm from an
                // earlier run is replaced.
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    foreach (string line in CodeLines)
                        sw.WriteLine(line);
                    sw.Flush();
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            CodeLines.Clear();

            return true;
        }
        private void PopulateAsmCodeWithParameters(ref List<string> CodeLines)
        {
            int bindx = 0;
            int eindx = 0;
            int len = 0;
            for (int i = 0; i < CodeLines.Count; i++)
            {
                string line = CodeLines[i];
                if (string.IsNullOrEmpty(line))
                    continue;
                // Only the first '[' and the first ']' on a line are looked at, so at most one
                // parameter name per line is filled in. A ']' before the '[' or a name missing
                // from the map leaves the line unchanged.
                if ((bindx = line.IndexOf('[')) >= 0)
                {
                    if ((eindx = line.IndexOf(']')) > bindx)
                    {
                        // For "ld A,[X]", bindx is 5 and eindx is 7, so len is 1 and Variable is
                        // X.
                        len = eindx - 1 - bindx;
                        string Variable = line.Substring(bindx + 1, len);
                        if (mParMap.ContainsKey(Variable))
                        {
                            string OutVal;
                            mParMap.TryGetValue(Variable, out OutVal);
                            // Boolean settings arrive as "True" or "False", the form bool.ToString
                            // gives, and become 1 and 0 for the assembler.
                            if (OutVal == "True") OutVal = "1";
                            if (OutVal == "False") OutVal = "0";
                            // Replace changes every occurrence of that same placeholder on the
                            // line.
                            CodeLines[i] = line.Replace("[" + Variable + "]", OutVal);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes an .obj left from an earlier run, then runs the assembler. Success means that it
        /// exited with code 0 within about 3 s and wrote the .obj.
        /// </summary>
        private string CompileFile(string Filename)
        {
            string ObjFile = Filename.Replace(".asm", ".obj");
            try
            {
                // File.Delete does nothing when the file is missing. Deleting first means
                // RunTool's existence check cannot be met by an .obj from an earlier run.
                File.Delete(ObjFile);
                ProcessStartInfo psi = new ProcessStartInfo("asm.exe", Filename);
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                if (!RunTool(psi, ObjFile, 3000))
                    return "The assembler could not assemble " + Filename + ".";
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Process.Start throws Win32Exception when the tool cannot be started.
                return "Error executing assembler or linker: " + ex.Message;
            }
            catch (InvalidOperationException ex)
            {
                return "The file or argument parameter is invalid: " + ex.Message;
            }
            catch (FileNotFoundException)
            {
                return "Invalid PATH environment variable or asm.exe missing.";
            }
            catch (IOException ex)
            {
                return "IO error attempting to delete file: " + ex.Message;
            }
            catch (UnauthorizedAccessException ex)
            {
                return "Access to delete file is denied: " + ex.Message;
            }

            return null;
        }
        /// <summary>
        /// Links the .obj into a .cod, then converts the .cod into the .s19 programmer image. Each
        /// tool must exit with code 0 within about 1.5 s and write its file. Cleanup runs only if
        /// both succeeded.
        /// </summary>
        public string LinkObjectFiles(string Project)
        {
            try
            {
                // Removes an old .cod first, so that a stale one is never converted.
                File.Delete(Project + ".cod");
                // For project P the linker gets "P.obj,P.cod,;".
                ProcessStartInfo psi = new ProcessStartInfo("lyn.exe", string.Format("{0}.obj,{0}.cod,;", Project));
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                if (!RunTool(psi, Project + ".cod", 1500))
                    return "The linker could not link " + Project + ".obj.";

                // An old .s19 is removed for the same reason as the .cod, since the converter's
                // success is judged partly by the file appearing.
                if (File.Exists(Project + ".s19"))
                    File.Delete(Project + ".s19");

                // Generate object file for programmer
                psi = new ProcessStartInfo("obsend.exe", string.Format("{0}.cod,f,{0}.s19,s", Project));
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                // For project P the converter gets "P.cod,f,P.s19,s". The .s19 it writes is the
                // one file of the chain that cleanup never deletes.
                if (!RunTool(psi, Project + ".s19", 1500))
                    return "The converter could not make " + Project + ".s19.";
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                return "Error executing assembler or linker: " + ex.Message;
            }
            catch (InvalidOperationException ex)
            {
                return "The file or argument parameter is invalid: " + ex.Message;
            }
            catch (FileNotFoundException)
            {
                return "Invalid PATH environment variable or asm.exe missing.";
            }
            catch (IOException ex)
            {
                return "IO error attempting to delete file: " + ex.Message;
            }
            catch (UnauthorizedAccessException ex)
            {
                return "Access to delete file is denied: " + ex.Message;
            }

            // Now, remove no longer needed files like .cod, .obj, .err, .grp, mapping files
            DeleteIntermediates(Project);

            return null;
        }
        /// <summary>
        /// Deletes in order and stops at the first exception, returning its message; files after
        /// that point stay on disk. Names that do not exist are skipped silently by File.Delete.
        /// The mapping files and cbe.err have fixed names shared by all projects.
        /// </summary>
        private string DeleteIntermediates(string Basename)
        {
            try
            {
                File.Delete(Basename + ".cod");
                File.Delete(Basename + ".grp");
                File.Delete(Basename + ".map");
                File.Delete(Basename + ".obj");
                File.Delete(Basename + ".sym");
                File.Delete("mapping.inc");
                File.Delete("mapping.asm");
                File.Delete("cbe.err");
                // The generated .asm holds the filled-in parameters and is kept only when
                // MainForm.KeepSourceCode is set.
                if (!MainForm.KeepSourceCode)
                    File.Delete(Basename + ".asm");
            }
            catch (IOException ex)
            {
                return "IO Error: " + ex.Message;
            }
            catch (UnauthorizedAccessException ex)
            {
                return "Access to file is denied: " + ex.Message;
            }
            catch (System.Security.SecurityException ex)
            {
                return "Permission issue: " + ex.Message;
            }
            return null;
        }
        /// <summary>
        /// Runs one tool of the toolchain. True when OutputFile appeared and the tool exited with
        /// code 0, each waited for up to TimeOut ms.
        /// </summary>
        private bool RunTool(ProcessStartInfo psi, string OutputFile, int TimeOut)
        {
            // WaitForFile polls first, and WaitForExit then waits again with the same limit. One
            // call can therefore take up to about twice TimeOut; for example, 3000 gives about 6 s
            // at most.
            using (Process Tool = Process.Start(psi))
            {
                WaitForFile(OutputFile, TimeOut);
                // All three checks must hold. A tool still running after the wait yields false
                // before ExitCode is read, since reading ExitCode on a running process throws.
                return Tool.WaitForExit(TimeOut) && Tool.ExitCode == 0 && File.Exists(OutputFile);
            }
        }
        private void WaitForFile(string Filename, int TimeOut)
        {
            int space = 0;
            // Checks every 100 ms. With TimeOut 3000 it sleeps 30 times and checks 31 times, then
            // returns whether or not the file appeared, leaving the verdict to the caller.
            while (!File.Exists(Filename))
            {
                if (space >= TimeOut)
                    break;
                space += 100;
                Thread.Sleep(100);
            }
        }
    }

}
