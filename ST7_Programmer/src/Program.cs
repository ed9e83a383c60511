using System;
using System.IO;
using System.Windows.Forms;

namespace ST7_Programmer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // ConfigParamsPersistence saves into Data\ under the working directory.
            Directory.CreateDirectory("Data");
            CustomerLogInForm LogInForm = new CustomerLogInForm();
            LogInForm.ShowDialog();
            Application.Run(LogIn(LogInForm));
        }

        /// <summary>
        /// The customer chosen at log-in becomes the customer of the whole session.
        /// </summary>
        internal static MainForm LogIn(CustomerLogInForm LogInForm)
        {
            MainForm.CustomerID = LogInForm.SelectedCustomerID;
            MainForm.CustomerName = LogInForm.SelectedCustomerName;
            return new MainForm();
        }
    }
}
