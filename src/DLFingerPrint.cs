/*
 * Builds stored-procedure commands for fingerprint records and maps result rows back to
 * FingerPrint objects, with a second, narrower mapper for the procedure that leaves out images.
 * The insert and update builders store their command on the FingerPrint. That lets the output
 * @F_Index be read back after execution, either in SaveData right after ExecProc or in
 * SetSaveParam when a caller runs the list from GetSaveParam itself. Row states decide which
 * builder a record gets, and FillData(CommandParameter) picks the mapper by procedure name. The
 * merge methods hand each member or sync entry the fingerprints carrying its customer code.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System.Collections.Generic;
    using System.Data;

    public class DLFingerPrint : CDataLayerBase
    {
        /// <summary>
        /// Chained by the IAccessLayer constructor, so anything added here runs before AccessLayer
        /// is assigned.
        /// </summary>
        public DLFingerPrint() { }

        /// <summary>
        /// Assigns the given layer to the inherited AccessLayer after the parameterless constructor
        /// has run.
        /// </summary>
        public DLFingerPrint(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes "%" as the customer code to the one-argument builder.
        /// </summary>
        public CommandParameter sp_FingerPrint_Get()
        {
            try
            {
                return this.sp_FingerPrint_Get("%");
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_FingerPrint_Get(string customer_CODE)
        {
            // Each try here ends in a bare throw;, which rethrows the same exception with its
            // original stack trace, so these blocks add no handling.
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_FingerPrint_Get");
                commandparameter.AddParameter("@customer_CODE", (object)customer_CODE);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_FingerPrint_GetWithNoImages(string customer_CODE, string hide)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_FingerPrint_GetWithNoImages");
                commandparameter.AddParameter("@customer_CODE", (object)customer_CODE);
                commandparameter.AddParameter("@HIDE", (object)hide);
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_FingerPrint_Insert(FingerPrint FingerPrint)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_FingerPrint_Insert");
                commandparameter.AddParameter("@Customer_CODE", (object)FingerPrint.Customer_CODE);
                // @F_Index is added with ParameterDirection.Output. The index each row keeps after
                // a save is read back from this parameter, not taken from what is passed in.
                commandparameter.AddParameter("@F_Index", (object)FingerPrint.F_Index, ParameterDirection.Output);
                commandparameter.AddParameter("@Finger_Mask", (object)FingerPrint.Finger_Mask);
                commandparameter.AddParameter("@Device_Modle", (object)FingerPrint.Device_Modle);
                commandparameter.AddParameter("@Quality0", (object)FingerPrint.Quality0);
                commandparameter.AddParameter("@Quality1", (object)FingerPrint.Quality1);
                commandparameter.AddParameter("@template0", (object)FingerPrint.template0);
                commandparameter.AddParameter("@template1", (object)FingerPrint.template1);
                commandparameter.AddParameter("@template_image0", (object)FingerPrint.template_image0);
                commandparameter.AddParameter("@template_image1", (object)FingerPrint.template_image1);
                commandparameter.AddParameter("@raw_image0", (object)FingerPrint.raw_image0);
                commandparameter.AddParameter("@raw_image1", (object)FingerPrint.raw_image1);
                FingerPrint.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }


        public CommandParameter sp_FingerPrint_Update(FingerPrint FingerPrint)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_FingerPrint_Update");
                commandparameter.AddParameter("@Customer_CODE", (object)FingerPrint.Customer_CODE);
                commandparameter.AddParameter("@F_Index", (object)FingerPrint.F_Index);
                commandparameter.AddParameter("@Finger_Mask", (object)FingerPrint.Finger_Mask);
                commandparameter.AddParameter("@Device_Modle", (object)FingerPrint.Device_Modle);
                commandparameter.AddParameter("@Quality0", (object)FingerPrint.Quality0);
                commandparameter.AddParameter("@Quality1", (object)FingerPrint.Quality1);
                commandparameter.AddParameter("@template0", (object)FingerPrint.template0);
                commandparameter.AddParameter("@template1", (object)FingerPrint.template1);
                commandparameter.AddParameter("@template_image0", (object)FingerPrint.template_image0);
                commandparameter.AddParameter("@template_image1", (object)FingerPrint.template_image1);
                commandparameter.AddParameter("@raw_image0", (object)FingerPrint.raw_image0);
                commandparameter.AddParameter("@raw_image1", (object)FingerPrint.raw_image1);
                commandparameter.AddParameter("@HIDE", (object)FingerPrint.HIDE);
                FingerPrint.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_FingerPrint_Insert(CommandParameter param, FingerPrint FingerPrint)
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_FingerPrint_Insert");
                commandparameter.AddParameter(param.GetSqlParam("@MEMBERCODE"), "@Customer_CODE");
                commandparameter.AddParameter("@F_Index", (object)FingerPrint.F_Index, ParameterDirection.Output);
                commandparameter.AddParameter("@Finger_Mask", (object)FingerPrint.Finger_Mask);
                commandparameter.AddParameter("@Device_Modle", (object)FingerPrint.Device_Modle);
                commandparameter.AddParameter("@Quality0", (object)FingerPrint.Quality0);
                commandparameter.AddParameter("@Quality1", (object)FingerPrint.Quality1);
                commandparameter.AddParameter("@template0", (object)FingerPrint.template0);
                commandparameter.AddParameter("@template1", (object)FingerPrint.template1);
                commandparameter.AddParameter("@template_image0", (object)FingerPrint.template_image0);
                commandparameter.AddParameter("@template_image1", (object)FingerPrint.template_image1);
                commandparameter.AddParameter("@raw_image0", (object)FingerPrint.raw_image0);
                commandparameter.AddParameter("@raw_image1", (object)FingerPrint.raw_image1);
                FingerPrint.CommandParameter = commandparameter;
                return commandparameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps every column, templates and images included, through ConvertUtil.Instance.ToString.
        /// A column missing from the row makes the DataRow indexer throw, so result sets lacking
        /// the mask, quality or image columns need FillData2.
        /// </summary>
        public object FillData(DataRow dr)
        {
            try
            {
                // A null row yields null; rows taken from dt.Rows are never null.
                if (dr == null)
                    return null;

                return new FingerPrint
                {
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    F_Index = ConvertUtil.Instance.ToString(dr["F_Index"]),
                    Finger_Mask = ConvertUtil.Instance.ToString(dr["Finger_Mask"]),
                    Device_Modle = ConvertUtil.Instance.ToString(dr["Device_Modle"]),
                    Quality0 = ConvertUtil.Instance.ToString(dr["Quality0"]),
                    Quality1 = ConvertUtil.Instance.ToString(dr["Quality1"]),
                    template0 = ConvertUtil.Instance.ToString(dr["template0"]),
                    template1 = ConvertUtil.Instance.ToString(dr["template1"]),
                    template_image0 = ConvertUtil.Instance.ToString(dr["template_image0"]),
                    template_image1 = ConvertUtil.Instance.ToString(dr["template_image1"]),
                    raw_image0 = ConvertUtil.Instance.ToString(dr["raw_image0"]),
                    raw_image1 = ConvertUtil.Instance.ToString(dr["raw_image1"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    RowState = E_RowState.None
                };

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads only Customer_CODE, F_Index, Device_Modle, template0, template1 and HIDE.
        /// Finger_Mask, the quality values and the image columns stay at their defaults on the new
        /// object.
        /// </summary>
        public object FillData2(DataRow dr)
        {
            try
            {
                if (dr == null)
                    return null;

                return new FingerPrint
                {
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    F_Index = ConvertUtil.Instance.ToString(dr["F_Index"]),
                    Device_Modle = ConvertUtil.Instance.ToString(dr["Device_Modle"]),
                    template0 = ConvertUtil.Instance.ToString(dr["template0"]),
                    template1 = ConvertUtil.Instance.ToString(dr["template1"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                    RowState = E_RowState.None
                };

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One object per row in table order, and an empty table gives an empty list, returned as
        /// object.
        /// </summary>
        public object FillData(DataTable dt)
        {
            try
            {
                List<FingerPrint> returnList = new List<FingerPrint>();
                foreach (DataRow dr in dt.Rows)
                {
                    returnList.Add((FingerPrint)FillData(dr));
                }
                return returnList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as FillData(DataTable) but with the six-column mapper.
        /// </summary>
        public object FillData2(DataTable dt)
        {
            try
            {
                List<FingerPrint> returnList = new List<FingerPrint>();
                foreach (DataRow dr in dt.Rows)
                {
                    returnList.Add((FingerPrint)FillData2(dr));
                }
                return returnList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses the mapper by the command's procedure name and reads only its first table. An
        /// insert or update command, or any other name, throws JalvaNiaException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                switch (commandparameter.CommandText)
                {
                    case "sp_PB_FingerPrint_Get":
                        return FillData(commandparameter.DataSet.Tables[0]);
                    case "sp_PB_FingerPrint_GetWithNoImages":
                        return FillData2(commandparameter.DataSet.Tables[0]);
                    default:
                        throw new JalvaNiaException("Procedure Name different");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the full Get procedure through GetProc, so results carry every column and go
        /// through FillData, not FillData2.
        /// </summary>
        public object GetData(string customerCode)
        {
            try
            {
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                commandparameterlist.Add(this.sp_FingerPrint_Get(customerCode));
                DataSet dataset = GetProc(ref commandparameterlist);
                return this.FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Like GetSaveParam, Delete rows go to the Update procedure. After ExecProc succeeds
        /// every row is reset to None.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                // The cast throws InvalidCastException unless obj is a List<FingerPrint>.
                List<FingerPrint> fingerPrintList = (List<FingerPrint>)obj;
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (FingerPrint FingerPrint in fingerPrintList)
                {
                    switch (FingerPrint.RowState)
                    {
                        case E_RowState.Insert:
                            CommandParameter commandparameter1 = this.sp_FingerPrint_Insert(FingerPrint);
                            commandparameterlist.Add(commandparameter1);
                            break;
                        case E_RowState.Update:
                        case E_RowState.Delete:
                            CommandParameter commandparameter2 = this.sp_FingerPrint_Update(FingerPrint);
                            commandparameterlist.Add(commandparameter2);
                            break;
                    }

                }
                // If ExecProc throws, the rethrow skips the steps below, so rows keep their states
                // and F_Index stays as it was.
                this.ExecProc(ref commandparameterlist);
                // Insert rows are still marked Insert here, so this read of the output @F_Index
                // must come before the reset on the next line. Unlike SetSaveParam, Customer_CODE
                // is not read back.
                fingerPrintList.FindAll(p => p.RowState == E_RowState.Insert).ForEach(p => p.F_Index = ((CommandParameter)p.CommandParameter).GetParameterValue("@F_Index"));
                // Every row, Delete rows included, remains in the list with state None.
                fingerPrintList.ForEach((p => p.RowState = E_RowState.None));
                return fingerPrintList;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// As in SaveData, Delete rows go to the Update procedure. Run SetSaveParam after the
        /// batch executes.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<FingerPrint> fingerPrintList = (List<FingerPrint>)objlist;
                List<CommandParameter> commandparameterlist = new List<CommandParameter>();
                foreach (FingerPrint fp in fingerPrintList)
                {
                    switch (fp.RowState)
                    {
                        case E_RowState.Insert:
                            // Uses the overload that sends FingerPrint.Customer_CODE; a code taken
                            // from another command needs the param overload, which this method
                            // never calls.
                            commandparameterlist.Add(this.sp_FingerPrint_Insert(fp));
                            break;
                        case E_RowState.Update:
                        case E_RowState.Delete:
                            commandparameterlist.Add(this.sp_FingerPrint_Update(fp));
                            break;
                    }
                }

                return commandparameterlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Completes a batch built from GetSaveParam or from the param insert overload once the
        /// caller has executed it.
        /// </summary>
        public void SetSaveParam(object objlist)
        {
            try
            {
                List<FingerPrint> fingerprintlist = (List<FingerPrint>)objlist;
                fingerprintlist.ForEach(p =>
                {
                    // Only Insert rows copy values back, and this test must run before the reset
                    // below or no row would still be Insert. An Insert row needs a command stored
                    // by one of the insert builders for these reads.
                    if (p.RowState == E_RowState.Insert)
                    {
                        // Reading @Customer_CODE back gives the object the code that the param
                        // overload took from another command, a value that overload never wrote to
                        // the object.
                        p.Customer_CODE = ((CommandParameter)p.CommandParameter).GetParameterValue("@Customer_CODE");
                        p.F_Index = ((CommandParameter)p.CommandParameter).GetParameterValue("@F_Index");
                    }
                });
                fingerprintlist.ForEach((p => p.RowState = E_RowState.None));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same mapping as FillData(DataTable), but the argument arrives as object and the cast
        /// throws InvalidCastException unless it is a DataTable.
        /// </summary>
        public object FillDataTable(object obj)
        {
            try
            {
                DataTable datatable = (DataTable)obj;
                List<FingerPrint> fingerprintlist = new List<FingerPrint>();
                foreach (DataRow dr in datatable.Rows)
                {
                    fingerprintlist.Add((FingerPrint)FillData(dr));
                }
                return fingerprintlist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the single-member Merge for each member, so every member's FingerPrintList is
        /// replaced; the cost is members × fingerprints comparisons.
        /// </summary>
        public void Merge(List<Member> customerlist, List<FingerPrint> fingerPrints)
        {
            try
            {
                customerlist.ForEach(customer => { this.Merge(customer, fingerPrints); });
            }
            catch { throw; }
        }

        /// <summary>
        /// Replaces the member's FingerPrintList with every fingerprint whose Customer_CODE
        /// matches. No match gives an empty list, not null.
        /// </summary>
        public void Merge(Member customer, List<FingerPrint> fingerPrints)
        {
            // Unlike the memorial-day merge, the cast to Customer runs for every member, matched
            // or not. A member that is not a Customer therefore throws InvalidCastException even
            // when the fingerprint list is empty.
            try
            {
                ((Customer)customer).FingerPrintList = fingerPrints.FindAll(p => p.Customer_CODE == ((Customer)customer).Customer_CODE);
            }
            catch { throw; }
        }

        /// <summary>
        /// Applies the single-entry overload to each sync entry, at a cost of entries ×
        /// fingerprints comparisons.
        /// </summary>
        public void MergeBioStarUserSync(List<BioStarUserSync> customerlist, List<FingerPrint> fingerPrints)
        {
            try
            {
                customerlist.ForEach(customer => { this.MergeBioStarUserSync(customer, fingerPrints); });
            }
            catch { throw; }
        }

        /// <summary>
        /// Replaces FingerPrints with every fingerprint whose Customer_CODE equals the entry's
        /// Customer_Code, so no match gives an empty list. No cast is involved here.
        /// </summary>
        public void MergeBioStarUserSync(BioStarUserSync customer, List<FingerPrint> fingerPrints)
        {
            try
            {
                customer.FingerPrints = fingerPrints.FindAll(p => p.Customer_CODE == customer.Customer_Code);
            }
            catch { throw; }
        }

    }
}
