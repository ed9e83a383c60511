/*
 * Drives the program's own forms inside the test process and checks what lands in the lookup map,
 * the saved files and the message boxes. Each test starts after LoggedInTest has set the NORBEREN
 * session, and the tests run one at a time. They share MainForm's static fields and the files in
 * the working directory, so a test that depends on either sets what it needs itself. Modal windows
 * are answered by a Dialogs timer, which must be built after any form the test has already shown
 * so that form is not handed to OnForm.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ST7_Programmer.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, each through the program's own forms.
    /// </summary>
    public class JobTests : LoggedInTest
    {
        /// <summary>
        /// Saves a NORBEREN configuration under Name through the editor's Save.
        /// </summary>
        internal static ConfigParamsHolder SaveNew(string Name)
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mConfigName = Name;
            // Job3 reads this flag back as True, showing that the stored value survives the save
            // and the reopen.
            CfgParHld.mVoltageSettings.mHighVoltDisconnectEnable = true;
            FA01_ParamConfigForm editor = new FA01_ParamConfigForm(CfgParHld, 0);
            // Show rather than ShowDialog, so the test keeps control and clicks Save itself; the
            // click runs its handler at once.
            editor.Show();
            Dialogs.Find<Button>(editor, "BtnSave").PerformClick();
            editor.Close();
            return CfgParHld;
        }

        private static ConfigSelectionForm ShowSelection(bool Program, string Name)
        {
            ConfigSelectionForm selection = new ConfigSelectionForm(Program);
            selection.Show();
            Select(selection, Name);
            return selection;
        }

        /// <summary>
        /// Makes the row whose second column equals Name the current one. With no match the current
        /// cell stays as the grid set it, and with several matches the last one wins.
        /// </summary>
        private static void Select(Form selection, string Name)
        {
            DataGridView grid = Dialogs.Find<DataGridView>(selection, "GrdConfigInfo");
            foreach (DataGridViewRow row in grid.Rows)
                if ((string)row.Cells[1].Value == Name)
                    grid.CurrentCell = row.Cells[0];
        }

        [Fact]
        public void Job1_LogIn_ChosenCustomerBecomesTheSessionsAndNamesTheMainWindow()
        {
            CustomerLogInForm logIn = new CustomerLogInForm();
            logIn.Show();
            DataGridView grid = Dialogs.Find<DataGridView>(logIn, "GrdCustomers");
            // Ten customers are listed; the fifth row, index 4, belongs to TelveMex with ID 5.
            Assert.Equal(10, grid.Rows.Count);
            grid.CurrentCell = grid.Rows[4].Cells[0];
            Dialogs.Find<Button>(logIn, "BtnOK").PerformClick();

            // LogIn copies the choice into MainForm's statics before building the window, so the
            // label already carries the name.
            MainForm main = Program.LogIn(logIn);

            Assert.Equal(5, MainForm.CustomerID);
            Assert.Equal("TelveMex", MainForm.CustomerName);
            Assert.Contains("TelveMex", Dialogs.Find<Label>(main, "LblCustomer").Text);
            main.Close();
        }

        [Fact]
        public void Job2_NewConfiguration_ShowsPresetsAndSavesTheEdit()
        {
            FA01_ParamConfigForm editor = new FA01_ParamConfigForm(MainForm.NewConfiguration(), 0);
            editor.Show();
            DataGridView grid = Dialogs.Find<DataGridView>(editor, "GrdSettings");
            // Cells hold invariant-culture text, so the float 145 shows as "145".
            Assert.Equal("145", Dialogs.Cell(grid, "mVoltageSettings.mHighVoltDisconnect"));
            Assert.Equal("35", Dialogs.Cell(grid, "mFreqSettings.mFreqMin"));
            Assert.Equal("75", Dialogs.Cell(grid, "mFreqSettings.mFreqMax"));

            Dialogs.SetCell(grid, "mConfigName", "Job2");
            // SetText parses with the invariant culture, so "141.5" is read the same on any
            // locale; cells whose text is unchanged are not written back.
            Dialogs.SetCell(grid, "mVoltageSettings.mHighVoltReconnect", "141.5");
            Dialogs.Find<Button>(editor, "BtnSave").PerformClick();
            editor.Close();

            string FileName;
            // Save keys the lookup map by the edited name, so the entry is found under Job2.
            Assert.True(LookUpDataDAO.GetConfigLookUpMap().TryGetValue("Job2", out FileName));
            ConfigParamsHolder saved = ConfigParamsPersistence.GetConfig(FileName);
            Assert.Equal(141.5f, saved.mVoltageSettings.mHighVoltReconnect);
            Assert.Equal(145f, saved.mVoltageSettings.mHighVoltDisconnect);
        }

        [Fact]
        public void Job3_OpenSavedConfiguration_ShowsStoredValuesForTheLoggedInCustomer()
        {
            SaveNew("Job3");
            // The configuration was saved for customer 4; the assertions expect the editor to show
            // the logged-in 2 instead, while the stored enable flag is kept.
            MainForm.CustomerID = 2;
            MainForm main = new MainForm();
            main.Show();
            string Customer = null, Disconnect = null;
            // Built after main.Show, so the main window already counts as answered and is not
            // handed to OnForm.
            using (Dialogs dialogs = new Dialogs())
            {
                dialogs.OnForm = form =>
                {
                    if (form is ConfigSelectionForm)
                    {
                        // Opened after this tick, so that the timer answers the editor too.
                        Select(form, "Job3");
                        form.BeginInvoke((Action)Dialogs.Find<Button>(form, "btnProceed").PerformClick);
                        return;
                    }
                    DataGridView grid = Dialogs.Find<DataGridView>(form, "GrdSettings");
                    Customer = Dialogs.Cell(grid, "mCustomerID");
                    Disconnect = Dialogs.Cell(grid, "mVoltageSettings.mHighVoltDisconnectEnable");
                    form.Close();
                };
                // The click blocks in the modal selection window while the timer answers it and
                // then the editor.
                Dialogs.Find<Button>(main, "BtnOpenConfig").PerformClick();
            }
            // Checks that BtnOpenConfig re-enabled the main window after the selection window hid
            // itself.
            Assert.True(main.Enabled);
            main.Close();
            Assert.Equal("2", Customer);
            Assert.Equal("True", Disconnect);
        }

        [Fact]
        public void Job4_BrowseImportsAFileNamedAfterItOrRejectsIt()
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mConfigName = "Inner";
            // The file is named Job4, while the configuration inside is named Inner; the
            // assertions expect the editor title to come from the file name.
            string Path = System.IO.Path.GetFullPath("Job4.cfg");
            File.Delete(Path);
            ConfigParamsPersistence.SaveConfig(CfgParHld, Path);
            CfgParHld.mConfigName = null;
            string Unnamed = System.IO.Path.GetFullPath("Job4Unnamed.cfg");
            File.Delete(Unnamed);
            // This second file holds a null name, and the test expects it to be rejected with
            // exactly one message.
            ConfigParamsPersistence.SaveConfig(CfgParHld, Unnamed);

            string Title = null;
            using (Dialogs dialogs = new Dialogs { FileName = Path })
            {
                dialogs.OnForm = form => { Title = form.Text; form.Close(); };
                ConfigSelectionForm selection = ShowSelection(false, null);
                Dialogs.Find<Button>(selection, "btnBrowse").PerformClick();
                selection.Close();
                Assert.Equal("Configuration Job4", Title);
                Assert.Equal(Path, MainForm.CurrentConfigPath);

                dialogs.FileName = Unnamed;
                selection = ShowSelection(false, null);
                Dialogs.Find<Button>(selection, "btnBrowse").PerformClick();
                selection.Close();
                Assert.Equal(new[] { "Invalid configuration file " + Unnamed }, dialogs.Messages);
            }
        }

        [Fact]
        public void Job5_ExportFirmware_WritesTheFilledImageAndItsProjectFiles()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "st7export");
            Directory.CreateDirectory(Dir);
            // Exporting to Fw5.s19 is expected to write Fw5.stp, naming Fw5_option.s19 beside it,
            // and to save the configuration under Fw5.
            string S19 = Path.Combine(Dir, "Fw5.s19");
            // Deleted so that the image read below comes from this run.
            File.Delete(S19);
            // Files left by an earlier run must not reach the image.
            File.WriteAllText("SMC_GEN_01.obj", "STALE");
            File.WriteAllText("SMC_GEN_01.cod", "STALE");
            FA01_ParamConfigForm editor = new FA01_ParamConfigForm(SaveNew("Job5"), 0);
            editor.Show();
            using (Dialogs dialogs = new Dialogs { FileName = S19 })
            {
                Dialogs.Find<Button>(editor, "BtnExport").PerformClick();
                Assert.Equal(new[] { S19 + " successfully generated." }, dialogs.Messages);
            }
            editor.Close();

            string Image = File.ReadAllText(S19);
            Assert.Contains("HVD_L                 EQU 34", Image);
            Assert.Contains("ENABLE_VOLT_PROTECT   EQU 1", Image);
            Assert.Contains("ENABLE_DEFROST        EQU 0", Image);
            Assert.Contains("FW_CHAR_01            EQU 'F'", Image);
            Assert.Contains("; Each [NAME] is filled", Image);
            Assert.Contains("OptionBytes=Fw5_option.s19", File.ReadAllText(Path.Combine(Dir, "Fw5.stp")));
            Assert.True(File.Exists(Path.Combine(Dir, "Fw5_option.s19")));
            Assert.True(LookUpDataDAO.GetConfigLookUpMap().ContainsKey("Fw5"));
        }

        [Fact]
        public void Job6_ProgramDevice_FlashesThroughTheKeyfobPort()
        {
            // Fails at once unless /dev/ttyUSB1 exists and LD_PRELOAD names keyfob, as
            // stubs/start.sh test sets up.
            Assert.True(File.Exists("/dev/ttyUSB1") && (Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("keyfob"),
                "The keyfob stand-in is not in place: run the tests through stubs/start.sh test");
            SaveNew("Job6");
            // UseFlashBash is static, so this value holds for the rest of the run.
            MainForm.UseFlashBash = true;
            ConfigSelectionForm selection = ShowSelection(true, "Job6");
            using (Dialogs dialogs = new Dialogs())
            {
                Dialogs.Find<Button>(selection, "btnProceed").PerformClick();
                Assert.Single(dialogs.Messages);
                Assert.Contains("into ST7FOXF1 on port 1, options word 57336", dialogs.Messages[0]);
            }
            // Programming is expected to leave no SMC_GEN_01.s19 in the working directory.
            Assert.False(File.Exists("SMC_GEN_01.s19"));

            // A port that can't be opened, listed before the keyfob's, is passed over.
            File.WriteAllText("/dev/ttyUSB0", "");
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    Dialogs.Find<Button>(selection, "btnProceed").PerformClick();
                    Assert.Contains(dialogs.Messages, Message => Message.Contains("on port 1"));
                }
            }
            finally
            {
                // Removed even when an assertion fails, so a later run does not meet the
                // unopenable port.
                File.Delete("/dev/ttyUSB0");
            }
            selection.Close();
        }

        [Fact]
        public void Job7_AsmCodeLib_ListsTheProjectAndItsSourceFiles()
        {
            int CustomerID = AsmCodeLib.AsmCodeDAO.GetCustomerID("NORBEREN");
            Assert.Equal(4, CustomerID);
            Assert.Equal("6|FSP", AsmCodeLib.AsmCodeDAO.GetProducts()[5]);
            Assert.Equal("FCA12_GEN_01", AsmCodeLib.AsmCodeDAO.GetProject(1, CustomerID));
            // Each entry is "ID|file name", the form that the example program splits on '|'.
            Assert.Equal(new[] { "1|FCA12_GEN_01.asm", "2|mapping.asm", "3|mapping.inc" }, AsmCodeLib.AsmCodeDAO.GetSourceFiles(1, 1, CustomerID));
            // GetCodeLines reads SMC_GEN_01.dat for this name and is expected to give 25 lines.
            Assert.Equal(25, AsmCodeLib.AsmCodeDAO.GetCodeLines("SMC_GEN_01.asm").Count);
        }
    }
}
