/*
 * Reads and writes one company profile record. GetData runs the parameterless info procedure built
 * by GetInfo and maps the first result row through FillCompany. SaveData writes the other way:
 * CompanyUpdateCommand builds an inline UPDATE statement from a Company, and ExecCommand runs it.
 * The read and the write use different column names: the procedure returns named columns such as
 * BusinessName, while the UPDATE writes to generic Field1 to Field19 columns. Each SET column is
 * paired with a named parameter in the UPDATE text.
 */
using System;
using System.Data;
using System.Text;

using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer.DAL
{
    public class DLCompany : CDataLayerBase
    {
        #region Parameter Builder


        /// <summary>
        /// Builds a command that names the company info stored procedure and adds no parameters, so
        /// every call asks for the same single profile.
        /// </summary>
        public CommandParameter GetInfo()
        {
            try
            {
                return new CommandParameter("sp_CompanyInfo_Get");
            }
            catch
            {
                throw;
            }

        }

        #endregion

        #region IDataLayer Members

        /// <summary>
        /// Only the first row of the first table is read, and any further rows are ignored. An
        /// empty result throws IndexOutOfRangeException from Rows[0], so callers must expect an
        /// exception rather than null when no profile exists.
        /// </summary>
        public Company GetData()
        {
            try
            {
                CommandParameter myParam = GetInfo();
                DataSet ds = GetProc(ref myParam);
                return FillCompany(ds.Tables[0].Rows[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// A database NULL comes back from the row indexer as DBNull, and its ToString gives an
        /// empty string, so unset fields become "" rather than null. A column name missing from the
        /// result throws ArgumentException. The nested Customer block sets properties on the
        /// Customer object the new Company already holds, so it relies on Company creating that
        /// object.
        /// </summary>
        public Company FillCompany(DataRow row)
        {
            try
            {
                return new Company()
                {
                    BusinessName = row["BusinessName"]?.ToString(),
                    BusinessPhone = row["BusinessPhone"]?.ToString(),
                    Customer =
                    {
                        Name = row["OwnerName"]?.ToString(),
                        FirstName = row["OwnerFirstName"]?.ToString(),
                        MiddleName = row["OwnerMiddleName"]?.ToString(),
                        LastName = row["OwnerLastName"]?.ToString(),
                        TaxID = row["TaxID"]?.ToString(),
                        Type = row["BusinessType"]?.ToString()
                    },
                    Street = row["Street"]?.ToString(),
                    City = row["City"]?.ToString(),
                    State = row["State"]?.ToString(),
                    ZipCode = row["ZipCode"]?.ToString(),
                    Country = row["Country"]?.ToString(),
                    ContactPhone = row["ContactPhone"]?.ToString(),
                    ContactEmail = row["ContactEmail"]?.ToString(),
                    AgentReseller = row["AgentReseller"]?.ToString(),
                    AgentName = row["AgentName"]?.ToString(),
                    AgentPhone = row["AgentPhone"]?.ToString(),
                    AgentEmail = row["AgentEmail"]?.ToString()
                };

            }
            catch
            {
                throw;
            }
        }
        private CommandParameter CompanyUpdateCommand(Company company)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("UPDATE PB_BASD");
                sb.AppendLine("SET Field1=@BusinessName, Field2=@BusinessPhone, Field3=@OwnerName, Field4=@OwnerFirstName, Field5=@OwnerMiddleName, Field6=@OwnerLastName,");
                sb.AppendLine("Field7=@TaxID, Field8=@BusinessType,Field9=@ContactPhone,Field10=@Street,Field11=@City,Field12=@State, Field13=@ZipCode, Field14=@Country, Field15=@ContactEmail,");
                sb.AppendLine("Field16=@AgentReseller, Field17=@AgentName, Field18=@AgentPhone, Field19=@AgentEmail,Reg_Employee=@Reg_Employee,Reg_Date=@Reg_Date");
                sb.AppendLine("WHERE BASH_CODE = 'CF' AND BASD_CODE = '100'");

                CommandParameter myParam = new CommandParameter(sb.ToString());
                myParam.AddParameter("@BusinessName", company.BusinessName);
                myParam.AddParameter("@BusinessPhone", company.BusinessPhone);
                myParam.AddParameter("@Street", company.Street);
                myParam.AddParameter("@City", company.City);
                myParam.AddParameter("@State", company.State);
                myParam.AddParameter("@ZipCode", company.ZipCode);
                myParam.AddParameter("@Country", company.Country);
                myParam.AddParameter("@ContactPhone", company.ContactPhone);
                myParam.AddParameter("@ContactEmail", company.ContactEmail);
                myParam.AddParameter("@AgentReseller", company.AgentReseller);
                myParam.AddParameter("@AgentName", company.AgentName);
                myParam.AddParameter("@AgentPhone", company.AgentPhone);
                myParam.AddParameter("@AgentEmail", company.AgentEmail);
                myParam.AddParameter("@OwnerName", company.Customer.Name);
                myParam.AddParameter("@OwnerFirstName", company.Customer.FirstName);
                myParam.AddParameter("@OwnerMiddleName", company.Customer.MiddleName);
                myParam.AddParameter("@OwnerLastName", company.Customer.LastName);
                myParam.AddParameter("@TaxID", company.Customer.TaxID);
                myParam.AddParameter("@BusinessType", company.Customer.Type);
                // The editor is read from the logged-in employee singleton; the cast throws
                // InvalidCastException if that instance is not an Employee.
                myParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                // The stamp is the local machine time, not UTC.
                myParam.AddParameter("@Reg_Date", DateTime.Now);




                return myParam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The same Company instance is returned unchanged. Nothing is reloaded, so values set by
        /// the database are not reflected, and ExecCommand's result is not checked.
        /// </summary>
        public object SaveData(Company company)
        {
            try
            {
                CommandParameter myParam = CompanyUpdateCommand(company);
                ExecCommand(ref myParam);
                return company;
            }
            catch
            {
                throw;
            }
        }

        #endregion

    }
}
