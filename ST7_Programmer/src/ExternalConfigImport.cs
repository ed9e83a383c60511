/*
 * Loads a configuration file through ConfigParamsPersistence.GetConfig as soon as the object is
 * built, and throws ArgumentException unless the result has a non-empty config name and a positive
 * nominal mains voltage. Import then records the file path on MainForm and puts the current
 * customer ID into the loaded parameters before returning them.
 */
using System;
using System.Windows.Forms;

namespace ST7_Programmer
{
    //import a 'local' .cfg configuration file. This would replace the old routine
    //of import firmwares based on the ASM code
    internal class ExternalConfigImport
    {
        private string mFilename;
        private ConfigParamsHolder mCfgParHld = new ConfigParamsHolder();

        public ExternalConfigImport(string Filename)
        {
            if (!ValidConfigFile(Filename))
            {
                string message = "Invalid configuration file " + Filename;
                throw new ArgumentException(message);
            }
            mFilename = Filename;
        }

        public ConfigParamsHolder Import()
        {
            MainForm.CurrentConfigPath = mFilename;
            if (mCfgParHld.mCustomerID != MainForm.CustomerID)
                mCfgParHld.mCustomerID = (short)MainForm.CustomerID;
            return mCfgParHld;
        }

        private bool ValidConfigFile(string Filename)
        {
            // As a side effect this replaces the holder created by the field initializer, so
            // Import returns whatever was loaded here.
            mCfgParHld = ConfigParamsPersistence.GetConfig(Filename);
            return (!String.IsNullOrEmpty(mCfgParHld.mConfigName)) && (mCfgParHld.mVoltageSettings.mNominalMainsVoltage > 0);
        }
    }
}
