using System.Collections.Generic;
using System.Windows.Forms;

namespace ST7_Programmer
{
    /// <summary>
    /// The form each product family's editor derives from: it holds the configuration and the
    /// Save and Export firmware actions that every editor shares.
    /// </summary>
    internal class BaseConfigForm : Form
    {
        protected ConfigParamsHolder mCfgParHld;

        public BaseConfigForm(ConfigParamsHolder CfgParHld)
        {
            mCfgParHld = CfgParHld;
        }

        /// <summary>
        /// Saves into Data\name.cfg and lists the file under the configuration's name in
        /// ConfigLookUp.dat, so that ConfigSelectionForm shows it.
        /// </summary>
        protected void SaveConfig()
        {
            string FileName = ConfigParamsPersistence.SaveConfig(mCfgParHld);
            if (FileName == null)
                return;
            Dictionary<string, string> CfgMap = LookUpDataDAO.GetConfigLookUpMap();
            CfgMap[mCfgParHld.mConfigName] = FileName;
            LookUpDataDAO.SaveConfigLookUpMap(CfgMap);
            FirmwareExport.UpdateConfigMap(CfgMap);
        }

        /// <summary>
        /// After an export the configuration is saved under the firmware's name.
        /// </summary>
        protected void ExportFirmware()
        {
            string Directory = null;
            string ConfigName = FirmwareExport.Export(mCfgParHld, ref Directory);
            if (ConfigName == null)
                return;
            mCfgParHld.mConfigName = ConfigName;
            SaveConfig();
        }
    }
}
