/*
 * Holds the session in static fields that the rest of the program reads. Program.LogIn sets the
 * customer before it builds this window, and the constructor shows that name. NewConfiguration
 * stamps the same customer into each new configuration, filled from the presets for that name.
 * Each button opens the editor or the selection window modally, so its handler returns only when
 * that window closes.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using VellaLin.Model;

namespace ST7_Programmer
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Set by Program.LogIn, or by the tests, before any form is built; NewConfiguration
        /// narrows it to short.
        /// </summary>
        public static int CustomerID;
        public static string CustomerName;
        public static string CurrentConfigPath;
        /// <summary>
        /// Each of these two flags is true only when its app setting is exactly "true", so a
        /// missing key or "True" gives false.
        /// </summary>
        public static bool UseFlashBash = ConfigurationManager.AppSettings["UseFlashBash"] == "true";
        public static bool KeepSourceCode = ConfigurationManager.AppSettings["KeepSourceCode"] == "true";
        public static string SuperUser = Environment.UserName;

        public MainForm()
        {
            InitializeComponent();
            // CustomerName is read once here, so it must be set first; a later change is not
            // shown.
            LblCustomer.Text = "Customer: " + CustomerName;
        }

        /// <summary>
        /// A configuration of the logged-in customer's presets for an FCA, hardware revision 1.
        /// </summary>
        internal static ConfigParamsHolder NewConfiguration()
        {
            // The presets are looked up by customer name; for NORBEREN, Job2 expects a
            // high-voltage disconnect of 145 and frequency limits of 35 to 75.
            DefaultConfigParams Defaults = new DefaultConfigParams(CustomerName);
            ConfigParamsHolder CfgParHld = new ConfigParamsHolder();
            CfgParHld.mConfigName = "NewConfig";
            CfgParHld.mFirmwareVersion = new String(' ', 16);
            CfgParHld.mCustomerID = (short)CustomerID;
            CfgParHld.mProductCatID = (short)ProductFamily.FCA;
            CfgParHld.mHardwareVerID = 1;
            CfgParHld.mCondenserConfig = new CondenserParamConfig(0, 0);
            CfgParHld.mCelcius_Fahrenheit = Defaults.Celcius_Fahrenheit;
            CfgParHld.mEnableDefrost = Defaults.EnableDefrost;
            CfgParHld.mEnableDoorSwitch = Defaults.EnableDoorSwitch;
            CfgParHld.mInhibitDefrost = Defaults.InhibitDefrost;
            CfgParHld.mSetDefrostEnableTemp = Defaults.SetDefrostEnableTemp;
            CfgParHld.mDefrostFanAlwaysOn = Defaults.DefrostFanAlwaysOn;
            CfgParHld.Probe1FaultDetectionType = Defaults.Probe1FaultDetectionType;
            CfgParHld.Probe1ActiveFaultType = Defaults.Probe1ActiveFaultType;
            CfgParHld.Probe2FaultDetectionType = Defaults.Probe2FaultDetectionType;
            CfgParHld.Probe2ActiveFaultType = Defaults.Probe2ActiveFaultType;
            CfgParHld.DefrostStartTimeType = Defaults.DefrostStartTimeType;
            CfgParHld.mVoltageSettings.mNominalMainsVoltage = Defaults.NominalMainsVoltage;
            // These presets come as strings, and float.Parse reads them with the current culture's
            // number format.
            CfgParHld.mVoltageSettings.mAVRGLimit = float.Parse(Defaults.AVRGLimit);
            CfgParHld.mVoltageSettings.mHighVoltDisconnect = float.Parse(Defaults.HighVoltageDisconnect);
            CfgParHld.mVoltageSettings.mHighVoltReconnect = float.Parse(Defaults.HighVoltageReconnect);
            CfgParHld.mVoltageSettings.mLowVoltDisconnect = float.Parse(Defaults.LowVoltageDisconnect);
            CfgParHld.mVoltageSettings.mLowVoltReconnect = float.Parse(Defaults.LowVoltageReconnect);
            CfgParHld.FreqSettings = Defaults.FreqSettings;
            CfgParHld.ProductSettings = Defaults.ProductSettings;
            CfgParHld.BinarySettings = Defaults.BinarySettings;
            CfgParHld.mDurationSettings = Defaults.DurationSettings;
            CfgParHld.mTemperatureSettings = Defaults.TemperatureSettings;
            CfgParHld.mFA01Settings = Defaults.FA01Settings;
            return CfgParHld;
        }

        private void BtnNewConfig_Click(object sender, EventArgs e)
        {
            // Page 0 is passed, which the FCA editor ignores.
            new FA01_ParamConfigForm(NewConfiguration(), 0).ShowDialog();
        }

        private void BtnOpenConfig_Click(object sender, EventArgs e)
        {
            new ConfigSelectionForm().ShowDialog();
            // Mono leaves this window disabled when the selection window hides itself to open the editor.
            Enabled = true;
        }

        private void BtnProgram_Click(object sender, EventArgs e)
        {
            // true opens the selection for programming a device, the mode that Job6 drives with
            // btnProceed.
            new ConfigSelectionForm(true).ShowDialog();
        }
    }
}
