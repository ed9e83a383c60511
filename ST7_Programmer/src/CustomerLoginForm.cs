/*
 * Fills a grid from customer strings split at '|' into ID and name cells. OK stores the selected
 * row's ID and name, which the caller reads through the two properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VellaLin.Model;

namespace ST7_Programmer
{
    public partial class CustomerLogInForm : Form 
    {
        /// <summary>
        /// Stays 1 unless OK parses a selected ID; the name stays null in that case.
        /// </summary>
        private int mCustomerID = 1;
        private char[] Separator = { '|' };
        private string mCustomerName;
        public CustomerLogInForm()
        {
            InitializeComponent();
        }

        public int SelectedCustomerID
        {
            get { return mCustomerID; }
        }

        public string SelectedCustomerName
        {
            get { return mCustomerName; }
        }

        private void CustomerLogInForm_Load(object sender, EventArgs e)
        {
            List<string> customers =  AsmCodeDAO.GetCustomers();
            GrdCustomers.ColumnCount = 2;
            foreach(string customer in customers)
            GrdCustomers.Rows.Add(customer.Split(Separator));
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Without a selected customer the dialog stays open. The ID cell must hold an integer,
            // or int.Parse throws.
            if (GrdCustomers.SelectedCells.Count < 2)
                return;
            mCustomerID = int.Parse((string)GrdCustomers.SelectedCells[0].FormattedValue);
            // Both cells are read as text; the ID is converted above and the name is kept as
            // shown.
            mCustomerName = (string)GrdCustomers.SelectedCells[1].FormattedValue;
            this.Close();
        }
    }
}
