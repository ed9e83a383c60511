using System;
using AsmCodeLib;

namespace AsmCodeLibExample
{
    /// <summary>
    /// Usage: AsmCodeLibExample.exe ProductID CustomerName [TemplateFile]
    /// Prints the products, the customers, the customer's ID, the project for that product and
    /// customer with its source files, and the number of code lines read from the template.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            int ProductID = int.Parse(args[0]);
            string CustomerName = args[1];

            Console.WriteLine("Products: " + string.Join(", ", AsmCodeDAO.GetProducts()));
            Console.WriteLine("Customers: " + string.Join(", ", AsmCodeDAO.GetCustomers()));
            int CustomerID = AsmCodeDAO.GetCustomerID(CustomerName);
            Console.WriteLine("Customer " + CustomerName + ": ID " + CustomerID);

            string ProjectName = AsmCodeDAO.GetProject(ProductID, CustomerID);
            if (ProjectName.Length == 0)
                Console.WriteLine("No project for product " + ProductID);
            else
            {
                Project Proj = new Project(ProjectName, ProductID, CustomerID);
                Console.WriteLine("Project " + Proj.ProjectName + " (product " + Proj.ProductID + ", customer " + Proj.CustomerID + ")");
                foreach (string Entry in AsmCodeDAO.GetSourceFiles(ProductID, 1, CustomerID))
                {
                    string[] Parts = Entry.Split('|');
                    SourceFile File = new SourceFile(Parts[1], Proj.ProjectID) { FileID = int.Parse(Parts[0]) };
                    Console.WriteLine("  file " + File.FileID + ": " + File.FileName);
                }
            }

            // GetCodeLines reads the ".dat" of the name given, e.g. "X.asm" reads "X.dat".
            if (args.Length > 2)
                Console.WriteLine(args[2] + ": " + AsmCodeDAO.GetCodeLines(args[2]).Count + " code lines");
        }
    }
}
