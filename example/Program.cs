/*
 * Runs a round trip through the data layer. Main fills a StandInDatabase with three tables'
 * columns, loads the two ini files, serves that database through a StandInWebService, and builds
 * VarDataLayer.AccessBackoffice from the settings. SaveAndRead then saves customer types and taxes
 * and reads them back while the service is up.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Stubs;

namespace Retail.DataLayer.Example
{
    /// <summary>
    /// Loads the settings from Backoffice.ini (the back office through the web service on this
    /// machine), creates the access layer from them, saves customer types and taxes through it into
    /// the stand-in database behind the stand-in web service, and reads them back through the same
    /// classes.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            StandInDatabase database = new StandInDatabase();
            // The columns the read procedures return.
            database.Table("CustomerType", "Customer_CODE", "ConsumerGroup1", "ConsumerGroup2", "ConsumerGroup3", "ConsumerGroup4");
            database.Table("Tax", "Tax_Code", "Name", "Rate", "FixAmount", "MinAmount", "MaxAmount", "MinOverNoTaxCHK", "TaxIncludeTaxCHK",
                "DollarSheetCHK", "Memo", "Reg_Employee", "Reg_Date", "HIDE", "MRATaxType");
            database.Table("TaxSheet", "Tax_Code", "SalesTax", "UpperBracket", "Reg_Employee", "Reg_Date", "HIDE");
            LoginEmployee.Instance.Employee_CODE = "ADMIN";

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Must run before the next line, which reads WebServiceInfo[0] from the loaded back
            // office settings. Both files are looked up in the application's base directory, not
            // in the working directory.
            VarDataLayer.SetInfomationFile(Path.Combine(folder, "Backoffice.ini"), Path.Combine(folder, "POS.ini"));
            // The service object lives only for this block, so every call through AccessBackoffice
            // has to happen inside it.
            using (new StandInWebService(database, VarDataLayer.BackofficeSet.WebServiceInfo[0]))
            {
                VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
                // The cast throws InvalidCastException unless the settings made
                // CreateBackofficeLayer return a WebService rather than another kind of layer.
                Console.WriteLine("Back office through {0}", ((WebService)VarDataLayer.AccessBackoffice).ServiceAddress);
                SaveAndRead();
            }
        }

        private static void SaveAndRead()
        {

            DLCustomerType dlCustomerType = new DLCustomerType();
            dlCustomerType.SaveData(new List<CustomerType>
            {
                new CustomerType { Customer_CODE = "M0001", ConsumerGroup1 = "Wholesale", ConsumerGroup2 = "North", RowState = E_RowState.Added },
                new CustomerType { Customer_CODE = "M0002", ConsumerGroup1 = "Retail", ConsumerGroup2 = "South", RowState = E_RowState.Added }
            });

            DLTax dlTax = new DLTax();
            // Tax_Code is left unset here, so the codes printed later come from the read, not from
            // these objects.
            Tax stateTax = new Tax { Name = "State tax", Rate = "6.25", RowState = E_RowState.Inserted };
            // TaxSheetList must already be a non-null list on a new Tax, since a sheet is added to
            // it right away.
            stateTax.TaxSheetList.Add(new TaxSheet { SalesTax = "0.07", UpperBracket = "1.00" });
            dlTax.SaveData(stateTax);
            dlTax.SaveData(new Tax { Name = "City tax", Rate = "1.5", RowState = E_RowState.Inserted });

            Console.WriteLine("Customer types:");
            // GetData returns object, so the result is cast, and the cast throws if anything but a
            // List<CustomerType> comes back.
            foreach (CustomerType type in (List<CustomerType>)dlCustomerType.GetData("%"))
            {
                Console.WriteLine("  {0,-10} {1}", type.ConsumerGroup1, type.ConsumerGroup2);
            }
            Console.WriteLine("Taxes:");
            foreach (Tax tax in (List<Tax>)dlTax.GetData())
            {
                // Width 10 left-aligns the name and width 5 right-aligns the rate, so "6.25"
                // prints as " 6.25" before the percent sign.
                Console.WriteLine("  {0} {1,-10} {2,5}%  sheets: {3}", tax.Tax_Code, tax.Name, tax.Rate, tax.TaxSheetList.Count);
            }
        }
    }
}
