/*
 * Holds a project's name with the product and customer IDs it was created for. The hardware
 * revision starts at 1, and ProjectID is the only value that can change after construction.
 */
namespace ST7_Programmer
{
    public class Project
    {
        private string mProjectName;
        private int mProjectID;
        private int mProductID;
        private int mHardRevision;
        private int mCustomerID;

        public Project(string Name, int ProductID, int CustomerID)
        {
            mProjectName = Name;
            mProductID = ProductID;
            mCustomerID = CustomerID;
            mHardRevision = 1;
        }
        public int ProjectID { get { return mProjectID; } set { mProjectID = value; } }
        public string ProjectName { get { return mProjectName; } }
        public int ProductID { get { return mProductID; } }
        public int CustomerID { get { return mCustomerID; } }
    }
}
