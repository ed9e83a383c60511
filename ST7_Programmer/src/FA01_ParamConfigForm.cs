using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace ST7_Programmer
{
    /// <summary>
    /// The FCA and FCV editor: one row per setting of the configuration, its nested settings named
    /// "group.setting", each value editable as text.
    /// </summary>
    internal partial class FA01_ParamConfigForm : BaseConfigForm
    {
        private const BindingFlags AllFields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// All settings stand on one page, so the page to start on is not used.
        /// </summary>
        public FA01_ParamConfigForm(ConfigParamsHolder CfgParHld, int StartPage) : base(CfgParHld)
        {
            InitializeComponent();
            Text = "Configuration " + CfgParHld.mConfigName;
            object Holder = mCfgParHld;
            foreach (FieldInfo Field in typeof(ConfigParamsHolder).GetFields())
            {
                object Value = Field.GetValue(Holder);
                if (Field.FieldType.IsPrimitive || Field.FieldType == typeof(string))
                    GrdSettings.Rows.Add(Field.Name, ToText(Value));
                else if (Value != null)
                    foreach (FieldInfo Member in Field.FieldType.GetFields(AllFields))
                        if (!Member.Name.StartsWith("<"))
                            GrdSettings.Rows.Add(Field.Name + "." + Member.Name, ToText(Member.GetValue(Value)));
            }
        }

        /// <summary>
        /// Writes each changed value back into the configuration. A value that does not fit its
        /// setting is shown and nothing is written.
        /// </summary>
        private bool ReadEdits()
        {
            object Holder = mCfgParHld;
            foreach (DataGridViewRow Row in GrdSettings.Rows)
            {
                string[] Names = ((string)Row.Cells[0].Value).Split('.');
                string Text = Convert.ToString(Row.Cells[1].Value);
                FieldInfo Field = typeof(ConfigParamsHolder).GetField(Names[0]);
                try
                {
                    if (Names.Length == 1)
                        SetText(Field, Holder, Text);
                    else
                    {
                        // A nested struct is changed on a boxed copy, then put back.
                        object Group = Field.GetValue(Holder);
                        SetText(Group.GetType().GetField(Names[1], AllFields), Group, Text);
                        Field.SetValue(Holder, Group);
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    MessageBox.Show("Invalid value for " + Row.Cells[0].Value + ": " + Text, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            mCfgParHld = (ConfigParamsHolder)Holder;
            return true;
        }

        private static void SetText(FieldInfo Field, object Owner, string Text)
        {
            if (Text != ToText(Field.GetValue(Owner)))
                Field.SetValue(Owner, Convert.ChangeType(Text, Field.FieldType, CultureInfo.InvariantCulture));
        }

        private static string ToText(object Value)
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (ReadEdits())
                SaveConfig();
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            if (ReadEdits())
                ExportFirmware();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
