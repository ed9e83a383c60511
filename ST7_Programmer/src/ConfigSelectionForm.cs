/*
 * Lists saved configurations from a name-to-path map read once at construction, numbering the rows
 * from 1 in the map's key order. Open looks up the selected name's path, loads that configuration
 * and overwrites its customer ID with the logged-in one. It then either programs the device, when
 * the form was built with Program true, or hides itself and shows a parameter form modally. Browse
 * imports a .cfg file, renames it after the file and shows the same parameter form.
 * GetParamConfigForm chooses that form by product family and returns null for families other than
 * FCA and FCV.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VellaLin.Model;

namespace ST7_Programmer
{
    internal partial class ConfigSelectionForm : Form
    {
        /// <summary>
        /// Set once by the constructor; btnProceed_Click uses it to choose between programming and
        /// editing.
        /// </summary>
        bool mToProgram = false;
        Dictionary<string, string> mConfigMap = null;

        public ConfigSelectionForm(bool Program = false)
        {
            mToProgram = Program;
            InitializeComponent();
            // Keys are the configuration names shown in the grid; values are the paths that
            // btnProceed_Click reads back.
            mConfigMap = LookUpDataDAO.GetConfigLookUpMap();
        }

        private void ConfigSelectionForm_Load(object sender, EventArgs e)
        {
            int i = 1;
            GrdConfigInfo.ColumnCount = 2;
            foreach (string ConfigName in mConfigMap.Keys)
            {
                // The number is for display only: the third key gets "3" and is never used as a
                // lookup key.
                string val = i++ + "";
                GrdConfigInfo.Rows.Add(new string[] { val, ConfigName });
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Configuration files (*.cfg)|*.cfg";
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ExternalConfigImport configImport = new ExternalConfigImport(openFileDialog.FileName);
                    ConfigParamsHolder CfgParHld = configImport.Import();
                    // Replace removes every ".cfg" in the name, so choosing "pump.cfg" gives
                    // "pump", which then replaces the name stored in the file.
                    string fileName = openFileDialog.SafeFileName.Replace(".cfg", "");
                    if(CfgParHld.mConfigName != fileName)
                        CfgParHld.mConfigName = fileName;
                    // The dialog is hidden before the parameter form opens modally, so only one
                    // window is visible.
                    this.Hide();
                    BaseConfigForm baseForm = GetParamConfigForm(CfgParHld);
                    if (baseForm != null)
                        using (baseForm)
                            baseForm.ShowDialog();
                }
                catch (ArgumentException ex)
                {
                    // Only ArgumentException is reported here; any other exception from the import
                    // leaves this handler.
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            openFileDialog.Dispose();
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            if (GrdConfigInfo.Rows.Count == 0)
                return;
             string configPath = null;         
             string ConfigName = (string)GrdConfigInfo.SelectedCells[1].FormattedValue;
             // If the name is not a key, TryGetValue leaves configPath null and that null is
             // passed to GetConfig.
             mConfigMap.TryGetValue(ConfigName, out configPath);
             ConfigParamsHolder CfgParHld = ConfigParamsPersistence.GetConfig(configPath);
             // The stored customer ID is replaced by the one chosen at login, narrowed to short.
             if (CfgParHld.mCustomerID != MainForm.CustomerID)
                 CfgParHld.mCustomerID = (short)MainForm.CustomerID;
            if (mToProgram)
                new DeviceProgrammer().ProgramAsmCode(CfgParHld);
            else
            {
                this.Hide();
                BaseConfigForm baseForm = GetParamConfigForm(CfgParHld);
                if (baseForm != null)
                    using (baseForm)
                        baseForm.ShowDialog();
            }
        }
        private BaseConfigForm GetParamConfigForm(ConfigParamsHolder CfgParHld)
        {
            // The numeric product category is cast straight to ProductFamily, so any stored value
            // converts without a check.
            ProductFamily productID = (ProductFamily)CfgParHld.mProductCatID;
            if (productID == ProductFamily.FCA || productID == ProductFamily.FCV)
            {
                return new FA01_ParamConfigForm(CfgParHld, 0);
            }
            return null;
        }
    }
}
