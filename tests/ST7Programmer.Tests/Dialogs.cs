using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ST7_Programmer.Tests
{
    /// <summary>
    /// Each test starts logged in as NORBEREN, with the Data folder that Program.Main makes.
    /// </summary>
    public abstract class LoggedInTest
    {
        protected LoggedInTest()
        {
            System.IO.Directory.CreateDirectory("Data");
            MainForm.CustomerID = 4;
            MainForm.CustomerName = "NORBEREN";
        }
    }

    /// <summary>
    /// Answers the windows that the code under test opens modally, from a timer on the test's
    /// thread: a file dialog gets FileName and its Open/Save button, a message box is closed and
    /// its text kept, any other new form is handed to OnForm. The field names are those of Mono's
    /// Windows Forms, which the tests run on.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly List<string> Messages = new List<string>();
        public string FileName;
        public Action<Form> OnForm = form => form.Close();
        private readonly HashSet<Form> mAnswered = new HashSet<Form>();
        private readonly Timer mTimer = new Timer { Interval = 100 };

        public Dialogs()
        {
            foreach (Form form in Application.OpenForms)
                mAnswered.Add(form);
            mTimer.Tick += delegate { Answer(); };
            mTimer.Start();
        }

        private void Answer()
        {
            foreach (Form form in ToArray())
            {
                if (!form.Visible || !mAnswered.Add(form))
                    continue;
                FileDialog fileDialog = form.GetType().GetField("owner", Private)?.GetValue(form) as FileDialog;
                FieldInfo text = form.GetType().GetField("msgbox_text", Private);
                if (fileDialog != null)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(fileDialog)).Text = FileName;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(fileDialog)).PerformClick();
                }
                else if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.Close();
                }
                else
                    OnForm(form);
            }
        }

        private static Form[] ToArray()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            return forms.ToArray();
        }

        public void Dispose()
        {
            mTimer.Dispose();
        }

        public static string Cell(DataGridView grid, string name)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if ((string)row.Cells[0].Value == name)
                    return Convert.ToString(row.Cells[1].Value);
            return null;
        }

        public static void SetCell(DataGridView grid, string name, string value)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if ((string)row.Cells[0].Value == name)
                    row.Cells[1].Value = value;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
