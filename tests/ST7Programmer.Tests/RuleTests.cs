/*
 * Checks the rules behind the jobs by building a configuration, feeding it to one piece of code
 * and asserting exact outputs. The parameter map tests read AsmCodeProcessor's private mParMap by
 * reflection and compare template values as strings. Other tests cover customer presets, project
 * and source lookup, reading a cut-off code file, the lookup map, configuration save and load,
 * import, firmware export and the option byte S-record file. Many tests write fixed file names
 * into the working folder. Tests that expect dialogs wrap the call in Dialogs and read its
 * Messages list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

namespace ST7_Programmer.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests : LoggedInTest
    {
        /// <summary>
        /// The parameters that AsmCodeProcessor fills the template with.
        /// </summary>
        private static Dictionary<string, string> ParamsMap(ConfigParamsHolder CfgParHld)
        {
            // The constructor alone is expected to fill mParMap. GetField returns null if the
            // field is renamed or moved, so GetValue would then throw NullReferenceException.
            object processor = new AsmCodeProcessor(CfgParHld);
            return (Dictionary<string, string>)typeof(AsmCodeProcessor).GetField("mParMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(processor);
        }

        [Fact]
        public void ParamsMap_VoltagesGoThroughTheTableHonourTheirEnableFlagsAndDoubleAt115V()
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mVoltageSettings.mHighVoltDisconnectEnable = true;
            CfgParHld.mVoltageSettings.mLowVoltReconnectEnable = true;
            // NORBEREN's preset is for 115 V mains.
            Dictionary<string, string> map = ParamsMap(CfgParHld);
            // Each _H/_L pair is the high and low byte of one 16-bit value: 1 and 34 give 1 × 256
            // + 34 = 290. That is twice the 145 expected at 230 V below.
            Assert.Equal(new[] { "1", "34" }, new[] { map["HVD_H_GENERIC"], map["HVD_L_GENERIC"] });
            // 233 is 2 × 116.5, not 2 × 116, so the 115 V average is not twice the rounded 230 V
            // value.
            Assert.Equal(new[] { "0", "233" }, new[] { map["AVRGLIMIT_H"], map["AVRGLIMIT_L"] });

            CfgParHld.mVoltageSettings.mNominalMainsVoltage = 230;
            map = ParamsMap(CfgParHld);
            Assert.Equal(new[] { "0", "145" }, new[] { map["HVD_H_GENERIC"], map["HVD_L_GENERIC"] });
            // High voltage reconnect was left disabled and comes out as 255/255, or 65535. Low
            // voltage disconnect, also disabled, comes out as 0/0.
            Assert.Equal(new[] { "255", "255" }, new[] { map["HVR_H_GENERIC"], map["HVR_L_GENERIC"] });
            Assert.Equal(new[] { "0", "0" }, new[] { map["LVD_H_GENERIC"], map["LVD_L_GENERIC"] });
            Assert.Equal(new[] { "0", "93" }, new[] { map["LVR_H_GENERIC"], map["LVR_L_GENERIC"] });
            // (140 + 93) / 2 = 116.5, rounded half to even.
            Assert.Equal(new[] { "0", "116" }, new[] { map["AVRGLIMIT_H"], map["AVRGLIMIT_L"] });
        }

        [Fact]
        public void ParamsMap_FrequencyCountsAndTheirDisabledEnds()
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mFreqSettings.mFreqMinEnable = true;
            CfgParHld.mFreqSettings.mFreqMin = 50;
            CfgParHld.mFreqSettings.mFreqMin_HYS = 48;
            CfgParHld.mFreqSettings.mFreqMax_HYS = 77;
            Dictionary<string, string> map = ParamsMap(CfgParHld);
            // 50 Hz becomes the count 312. A higher frequency gives a lower count, as MAX_FREQ
            // shows.
            Assert.Equal("312", map["MIN_FREQ"]);
            // With the maximum disabled, MAX_FREQ is 0, while a disabled minimum gives 65535
            // below. This is the reverse of the voltage ends.
            Assert.Equal("0", map["MAX_FREQ"]);

            CfgParHld.mFreqSettings.mFreqMinEnable = false;
            CfgParHld.mFreqSettings.mFreqMaxEnable = true;
            map = ParamsMap(CfgParHld);
            Assert.Equal("65535", map["MIN_FREQ"]);
            // The hysteresis value of a disabled end is set to 65535 as well, even though
            // mFreqMin_HYS was 48.
            Assert.Equal("65535", map["MIN_FREQ_HYS"]);
            Assert.Equal("208", map["MAX_FREQ"]);
        }

        [Fact]
        public void ParamsMap_DelaysTemperaturesDefrostAndFirmwareVersion()
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mDurationSettings.mTimeDelayEnable = true;
            CfgParHld.mFA01Settings.mHighVoltBlindTimeEnable = true;
            CfgParHld.mFA01Settings.mMark0_CutInTemp = -18.5f;
            CfgParHld.mTemperatureSettings.mDefrostStartTemp = 10f;
            CfgParHld.mInhibitDefrost = true;
            CfgParHld.mFirmwareVersion = "ABCDEFGHIJKLMNOP";
            Dictionary<string, string> map = ParamsMap(CfgParHld);
            Assert.Equal("600", map["ITD_GENERIC"]);
            Assert.Equal("300", map["PROTECT_DELAY_STATIC_GENERIC"]);
            // The over-voltage blind time is enabled and gives 10. The under-voltage one is not
            // enabled and gives 0.
            Assert.Equal("10", map["OVBT_GENERIC"]);
            Assert.Equal("0", map["UVBT_GENERIC"]);
            // Temperatures are written in tenths: -18.5 becomes -185 and 10 becomes 100.
            Assert.Equal("-185", map["CUT_IN_MARKING0_GENERIC"]);
            Assert.Equal("100", map["DEFROST_START_TEMPERATURE_GENERIC"]);
            // Inhibiting defrost writes 0, and not inhibiting it writes 4, as the end of this test
            // shows.
            Assert.Equal("0", map["INHIBIT_DEFROST_PULLDOWN_GENERIC"]);
            // Firmware version characters are written as quoted character literals, one entry per
            // position from 01 to 16.
            Assert.Equal("'A'", map["F/W_VERSION_CHAR_01_GENERIC"]);
            Assert.Equal("'P'", map["F/W_VERSION_CHAR_16_GENERIC"]);

            CfgParHld.mInhibitDefrost = false;
            Assert.Equal("4", ParamsMap(CfgParHld)["INHIBIT_DEFROST_PULLDOWN_GENERIC"]);
        }

        [Fact]
        public void DefaultConfigParams_CustomerPresetsOverTheDefaults()
        {
            // A customer name with no preset gets the plain defaults. Some values are held as
            // strings, hence the float.Parse.
            DefaultConfigParams plain = new DefaultConfigParams("Nobody");
            Assert.Equal(260f, float.Parse(plain.HighVoltageDisconnect));
            Assert.Equal(45f, float.Parse(plain.FreqMinimum));
            Assert.True(plain.BinarySettings.mEnableVoltProtect);

            // A preset replaces only the fields it names. The other fields stay at their defaults.
            DefaultConfigParams telveMex = new DefaultConfigParams("TelveMex");
            Assert.Equal(266f, float.Parse(telveMex.HighVoltageDisconnect));
            Assert.False(telveMex.BinarySettings.mEnableVoltProtect);
            Assert.Equal(4, telveMex.DurationSettings.mMinCompOnTime);
            Assert.Equal(2, new DefaultConfigParams("BelsaNix").FA01Settings.mNumOfOutputs);
        }

        [Fact]
        public void AsmCodeDAO_ProjectsOnlyForFcaAndFcvAndInRangeCustomers()
        {
            // GetProject takes a product category and a customer ID. Category 2, category 4 and
            // customer 11 give an empty string, not an exception.
            Assert.Equal("SMC_GEN_01", AsmCodeDAO.GetProject(3, 10));
            Assert.Equal("", AsmCodeDAO.GetProject(2, 4));
            Assert.Equal("", AsmCodeDAO.GetProject(1, 11));
            Assert.Equal(new[] { "2|mapping.asm", "3|mapping.inc" }, AsmCodeDAO.GetSourceFiles(3, 1, 4));
            Assert.Equal("1|", AsmCodeDAO.GetSourceFiles(1, 1, 0)[0]);
            // The AsmCodeLib copy of the lookup is checked too, including GetCustomerID("")
            // returning 0.
            Assert.Equal("FCA03_GEN_01", AsmCodeLib.AsmCodeDAO.GetProject(1, AsmCodeLib.AsmCodeDAO.GetCustomerID("TelveMex")));
            Assert.Equal("", AsmCodeLib.AsmCodeDAO.GetProject(4, 1));
            Assert.Equal(0, AsmCodeLib.AsmCodeDAO.GetCustomerID(""));
        }

        [Fact]
        public void GetCodeLines_ACutOffRecordEndsReadingQuietly()
        {
            // The file holds a 4-byte length of 2, the bytes 'A' and 'B', then only 2 more bytes.
            // The second record's 4-byte length cannot be read in full, so reading must stop with
            // one line and no exception.
            using (FileStream file = new FileStream("Cut.dat", FileMode.Create))
            {
                BinaryWriter writer = new BinaryWriter(file);
                writer.Write(2);
                writer.Write(new byte[] { 65, 66 });
                writer.Write((short)7);
            }
            Assert.Single(AsmCodeDAO.GetCodeLines("Cut.dat"));
            Assert.Equal("AB", SimpleAES.Decrypt(AsmCodeLib.AsmCodeDAO.GetCodeLines("Cut.asm")[0]));
        }

        [Fact]
        public void ConfigLookUpMap_RoundTripDropsEntriesWhoseFileIsGone()
        {
            // Kept.cfg exists and Gone.cfg is deleted, so only Kept survives the round trip.
            // File.Delete does not throw when the file is absent.
            File.WriteAllText("Kept.cfg", "");
            File.Delete("Gone.cfg");
            LookUpDataDAO.SaveConfigLookUpMap(new Dictionary<string, string> { { "Kept", "Kept.cfg" }, { "Gone", "Gone.cfg" } });
            Assert.Equal(new Dictionary<string, string> { { "Kept", "Kept.cfg" } }, LookUpDataDAO.GetConfigLookUpMap());
        }

        [Fact]
        public void ConfigParamsPersistence_RoundTripIsEqualAndEqualsSeesChanges()
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mConfigName = "RoundTrip";
            // SaveConfig returns the path it wrote, and GetConfig loads from that path.
            ConfigParamsHolder loaded = ConfigParamsPersistence.GetConfig(ConfigParamsPersistence.SaveConfig(CfgParHld));
            Assert.True(loaded.Equals(CfgParHld));

            // Changing one nested temperature must make Equals false, so Equals compares nested
            // settings, not only top-level fields.
            loaded.mFA01Settings.mMark3_CutOutTemp = 1.5f;
            Assert.False(loaded.Equals(CfgParHld));
            CfgParHld.mCondenserConfig = null;
            // Equals must also cope with a null mCondenserConfig.
            Assert.True(CfgParHld.Equals(CfgParHld));
            loaded = CfgParHld;
            loaded.mCelcius_Fahrenheit = 1;
            Assert.False(loaded.Equals(CfgParHld));
            loaded = CfgParHld;
            loaded.mTemperatureSettings.mHotAlarmTemp = 8f;
            Assert.False(loaded.Equals(CfgParHld));
            ConfigDurationSettings Durations = CfgParHld.mDurationSettings;
            Durations.mProbe2TempLowResponse = 30;
            Assert.False(Durations.Equals(CfgParHld.mDurationSettings));
        }

        [Fact]
        public void ConfigParamsPersistence_ReportsAFolderThatIsMissingAndAFileOfAnotherType()
        {
            // Other.cfg holds a serialized List<int>, which is a valid BinaryFormatter stream of
            // the wrong type.
            string Other = Path.GetFullPath("Other.cfg");
            using (FileStream file = new FileStream(Other, FileMode.Create))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new List<int> { 1 });
            using (Dialogs dialogs = new Dialogs())
            {
                // A missing folder gives null and one dialog message instead of an exception.
                Assert.Null(ConfigParamsPersistence.SaveConfig(MainForm.NewConfiguration(), Path.GetFullPath("NoSuchFolder/X.cfg")));
                // A file of the wrong type still yields a holder, not null, but with no name. The
                // two messages arrive in call order.
                Assert.Null(ConfigParamsPersistence.GetConfig(Other).mConfigName);
                Assert.Equal(2, dialogs.Messages.Count);
                Assert.StartsWith("Error opening/creating the file ", dialogs.Messages[0]);
                Assert.EndsWith("File " + Other + " is of incorrect format or corrupted.", dialogs.Messages[1]);
            }
        }

        [Fact]
        public void ExternalConfigImport_NeedsANominalVoltageAndTakesTheLoggedInCustomer()
        {
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            CfgParHld.mCustomerID = 7;
            string Valid = Path.GetFullPath("Import.cfg");
            File.Delete(Valid);
            ConfigParamsPersistence.SaveConfig(CfgParHld, Valid);
            // The file was saved with customer 7, but the import returns 4, so the saved customer
            // ID is not kept.
            Assert.Equal(4, new ExternalConfigImport(Valid).Import().mCustomerID);

            CfgParHld.mVoltageSettings.mNominalMainsVoltage = 0;
            string NoVoltage = Path.GetFullPath("NoVoltage.cfg");
            File.Delete(NoVoltage);
            ConfigParamsPersistence.SaveConfig(CfgParHld, NoVoltage);
            // A nominal mains voltage of 0 is rejected in the constructor, before Import is
            // called, and the message ends with the full path.
            ArgumentException ex = Assert.Throws<ArgumentException>(() => new ExternalConfigImport(NoVoltage));
            Assert.Equal("Invalid configuration file " + NoVoltage, ex.Message);
        }

        [Fact]
        public void FirmwareExport_CutsTheNameTo16CharactersAndSkipsProductsWithoutProject()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "st7export");
            Directory.CreateDirectory(Dir);
            ConfigParamsHolder CfgParHld = MainForm.NewConfiguration();
            string Directory16 = null;
            // The dialog's chosen name has 18 characters. Export cuts it to 16, returns that name,
            // writes the .s19 file under it and sets Directory16 to the folder with a trailing
            // separator.
            using (Dialogs dialogs = new Dialogs { FileName = Path.Combine(Dir, "ABCDEFGHIJKLMNOPQR.s19") })
                Assert.Equal("ABCDEFGHIJKLMNOP", FirmwareExport.Export(CfgParHld, ref Directory16));
            Assert.Equal(Dir + Path.DirectorySeparatorChar, Directory16);
            Assert.Contains("FW_CHAR_01            EQU 'A'", File.ReadAllText(Path.Combine(Dir, "ABCDEFGHIJKLMNOP.s19")));

            // Product category 2 has no project, so Export returns null without a message and
            // writes no file. The earlier File.Delete lets the final File.Exists check mean
            // something.
            CfgParHld.mProductCatID = 2;
            string Fcm = Path.Combine(Dir, "Fcm.s19");
            File.Delete(Fcm);
            using (Dialogs dialogs = new Dialogs { FileName = Fcm })
            {
                Assert.Null(FirmwareExport.Export(CfgParHld, ref Directory16));
                Assert.Empty(dialogs.Messages);
            }
            Assert.False(File.Exists(Fcm));
        }

        [Fact]
        public void MPP_Project_OptionByteFileIsChecksummedSRecords()
        {
            // Each S-record is a type, a byte count, an address, data and a checksum. The S9
            // terminator follows the same rule: 03 + 00 + 00 = 0x03, whose complement is 0xFC.
            Common.MPP_Project.CreateSTPOptionByteFile("Opt_option.s19");
            // 05 + 00 + 00 + DF + F8 = 0x1DC, whose low byte's complement is 0x23.
            Assert.Equal(new[] { "S1050000DFF823", "S9030000FC" }, File.ReadAllLines("Opt_option.s19"));
        }
    }
}
