/*
 * Holds one project's name, product ID and customer ID, fixed at construction, plus a project ID
 * that stays 0 until a caller assigns it through the setter. The hardware revision is set to 1 in
 * the constructor and has no property.
 */
namespace AsmCodeLib
{
    public class Project
    {
        string mProjectName;
        int mProjectID = 0;
        int mProductID;
        int mHardRevision;
        int mCustomerID;

        public Project(string Name, int ProductID, int CustomerID)
        {
            mProjectName = Name;
            mProductID = ProductID;
            mCustomerID = CustomerID;
            mHardRevision = 1; //default
        }

        public int ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }
        public string ProjectName
        {
            get { return mProjectName; }
        }
        public int ProductID
        {
            get { return mProductID; }
        }
        public int CustomerID
        {
            get { return mCustomerID; }
        }
    }
}
