using System.Diagnostics;
using System.Threading;
using System.IO;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using ST7_Programmer.Common;

namespace ST7_Programmer
{
    class DeviceProgrammer
    {
        private short mUSB_Port = 0;
        private ushort mOptionsWord = 0;

        public DeviceProgrammer()
        {
            // The options word is read once, so later edits to the option file take effect only in
            // a new DeviceProgrammer.
            mOptionsWord = MPP_Project.GetOptionsWordFromOptionFile();
        }        

        public short USB_ComPort        
        {
            get { return mUSB_Port; }
        }

        /// <summary>
        /// Programs the fob with the specific parameters configured
        /// </summary>
        public void ProgramAsmCode(ConfigParamsHolder CfgParHld)
        {
            string MicroName;
            string SecureCode;
            string ErrorLog;

            AsmCodeProcessor ACP;
            string FileName;

            // CHECK FOR THE PROGRAMMING KEYFOB IS PRESENT
            if ((mUSB_Port = GetAvailableSerialPort()) == 0)
            {
                // Zero means no port had CTS asserted. The assignment above also stores the port
                // that LaunchFlashLoader passes on.
                MessageBox.Show("The programming keyfob is either not connected\nor the USB port is being used by another application.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // MICRO NAME TO BE PROGRAMMED
            MicroName = "ST7FOXF1";

            // SECURE CODE FOR THE FLASHING PROCESS
            SecureCode = "12345678";
            if (MainForm.CustomerName == "Lordador")
                SecureCode = "12345678";

            // CREATE THE CODE GENERATOR AND ASSEMBLE THE CUSTOM ASM FILE
            ACP = new AsmCodeProcessor(CfgParHld);
            // The name has no extension; the .asm and .s19 files share it. Null means generation
            // failed and nothing is flashed.
            FileName = ACP.AssembleAndCompileAsmCode(CfgParHld.mProductCatID,
                CfgParHld.mHardwareVerID, CfgParHld.mCustomerID);
            
            // CHECK IF ASM FILE WAS SUCCESSFULLY GENERATED
            if (FileName == null)
                return;

            // With this off, the generated files are neither flashed nor deleted.
            if (MainForm.UseFlashBash)
            {
                ErrorLog = LaunchFlashLoader(FileName, SecureCode, MicroName);
                MessageBox.Show(ErrorLog, "Keyfob Programming", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // CONSUME FAULT LOG
                File.Delete("StatusLog.txt");
                // File.Delete does not throw for a missing file, so these run even if the loader
                // never produced output.
                File.Delete(FileName + ".asm");
                File.Delete(FileName + ".s19");
            }
        }

        /// <summary>
        /// Launches the external Flash bash utility
        /// </summary>
        /// <param name="Project">Project name to be flashed</param>
        /// <param name="SecureCode">Secure Code</param>
        /// <param name="MicroName">Micro name that is being flashed</param>

        private string LaunchFlashLoader(string Project, string SecureCode, string MicroName)
        {
            // Quotes are stripped so the path stays one argument. For example, project Fob1 on
            // port 3 with options word 0x1234 gives "Fob1.s19" 3 4660, then the code and micro
            // name.
            string Arguments = String.Format("\"{0}.s19\" {1} {2} {3} {4}", Project.Replace("\"", ""), mUSB_Port,
                mOptionsWord, SecureCode, MicroName);

            Process FlashLoader;
            try
            {
                var processStartInfo = new ProcessStartInfo("FlashLoader.exe", Arguments) { WindowStyle = ProcessWindowStyle.Hidden };
                // Process.Start does not wait; the loader's exit is waited for below.
                FlashLoader = Process.Start(processStartInfo);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // THE FLASH LOADER COULDN'T BE FOUND
                return "Error executing FlashLoader.exe: " + e.Message;
            }
            catch (System.InvalidOperationException e)
            {
                // EITHER THE FILENAME OR THE ARGUMENT IS WRONG
                return "The file or argument parameter is invalid: " + e.Message;
            }
            catch (System.IO.FileNotFoundException)
            {
                // EXECUTBALE NOT PRESENT IN PATH
                return "Invalid PATH environment variable or FlashLoader.exe missing.";
            }

            // The image is deleted once this returns, so the loader is waited for until it exits;
            // then its log is waited for up to 15 s.
            using (FlashLoader)
                FlashLoader.WaitForExit();
            return CheckIfErrorLogPresent(15000);
        }

        /// <summary>
        /// Returns the erro log if there is
        /// </summary>
        /// <param name="TimeOut">the timeout</param>
        private string CheckIfErrorLogPresent(int TimeOut)
        {
            string FaultLog = null;
            string FileName = "StatusLog.txt";

            // This polls every 100 ms, about 150 checks for 15000. A leftover StatusLog.txt would
            // be read at once.
            for (int i = 0; i < TimeOut; i = i + 100)
            {
                if (File.Exists(FileName))
                    break;
                Thread.Sleep(100);
            }
            // Checked again so a log written during the last sleep still counts.
            if (!File.Exists(FileName))
                return "Error in programming the key fob.";

            try
            {
                StreamReader InputFile = new StreamReader(FileName);
                FaultLog = InputFile.ReadToEnd();
                InputFile.Close();
                // The log is removed once read, so the next run waits for a fresh one. Its text is
                // returned as-is, even empty.
                File.Delete(FileName);
            }
            catch (IOException e)
            {
                return "IO Error: " + e.Message;
            }
            return FaultLog;
        }

        /// <summary>
        /// Gets the USB port where programming key fob is connected
        /// to programming PC.
        /// </summary>
        private short GetAvailableSerialPort()
        {
            short USB_Port = 0;
            var COMPortList = SerialPort.GetPortNames();
            // Digit 0 is left out, so the number starts at its first nonzero digit: COM10 gives
            // index 3 and port 10.
            char[] ch = "123456789".ToCharArray();

            foreach (var ComPort in COMPortList)
            {
                try
                {
                    var serial = new SerialPort(ComPort);
                    serial.Open();
                    // The fob is recognised by CTS being asserted; the first such port wins.
                    if (serial.CtsHolding)
                    {
                        int index = ComPort.IndexOfAny(ch);
                        if (index >= 0)
                            USB_Port = Convert.ToInt16(ComPort.Substring(index));                        
                    }
                    serial.Close();

                    if (USB_Port > 0)
                        break;
                }
                // A port that fails to open is shown and skipped, so the ports listed after it
                // are still tried.
                catch (IOException e)
                {
                    MessageBox.Show("Invalid state: " + e.Message);
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    MessageBox.Show("Error: " + e.Message);
                }
                catch (System.InvalidOperationException e)
                {
                    MessageBox.Show("Invalid operation: " + e.Message);
                }
                catch (UnauthorizedAccessException e)
                {
                    MessageBox.Show("Access denied: " + e.Message);
                }
            }
            return USB_Port;
        }
    }
}
