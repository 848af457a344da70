/*
 * Turns tax-close figures into TAXWorkClose objects and insert commands. MakeWorkChange builds one
 * Inserted object per result row and gives each the store, POS, date and INO of a WorkChange.
 * Merge then gives each WorkChange the objects whose four key fields match its own.
 * sp_TAXWorkClose_Insert turns one object into an insert command. FillData(CommandParameter)
 * throws for every command text, so results are mapped only through the DataRow and DataTable
 * overloads.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class DLTAXWorkClose : CDataLayerBase
    {

        public CommandParameter sp_TAXWorkClose_Insert(TAXWorkClose valueObject)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_TAXWorkClose_Insert");
                cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(valueObject.Store_CODE));
                cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(valueObject.POS_CODE));
                cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(valueObject.HDATE));
                // The object holds INO, Count and Amount as strings. Here they are converted to
                // Int32, Int32 and decimal, so text that ConvertUtil cannot convert affects these
                // parameters.
                cp.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueObject.INO));
                cp.AddParameter("@Tax_Code", ConvertUtil.Instance.ToString(valueObject.Tax_Code));
                cp.AddParameter("@BillSection", ConvertUtil.Instance.ToString(valueObject.BillSection));
                cp.AddParameter("@Count", ConvertUtil.Instance.ToInt32(valueObject.Count));
                cp.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(valueObject.Amount));
                valueObject.CommandParameter = cp;

                return cp;
            }
            catch
            {
                throw;
            }
        }


        #region FillData 변환
        /// <summary>
        /// Row Data Binding
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public TAXWorkClose FillData(DataRow dr)
        {
            try
            {
                // There is no null check on the row here. Every column except TaxName is read with
                // the indexer and throws if it is missing; TaxName goes through DataRowFieldValue.
                TAXWorkClose vo = new TAXWorkClose();
                vo.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
                vo.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
                vo.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
                vo.INO = ConvertUtil.Instance.ToString(dr["INO"]);
                vo.Tax_Code = ConvertUtil.Instance.ToString(dr["Tax_Code"]);
                vo.BillSection = ConvertUtil.Instance.ToString(dr["BillSection"]);
                vo.Count = ConvertUtil.Instance.ToString(dr["Count"]);
                vo.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
                vo.TaxName = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxName");
                vo.RowState = E_RowState.Unchanged;

                return vo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Table Data Binding
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<TAXWorkClose> FillData(DataTable dt)
        {
            try
            {
                List<TAXWorkClose> list = new List<TAXWorkClose>();
                // Produces one object per row; an empty table gives an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(this.FillData(dr));
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameter Result Data Binding
        /// </summary>
        /// <param name="commandparameter"></param>
        /// <returns></returns>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string procedureName = commandparameter.CommandText;
                // Throws UTongException whatever the command text is; procedureName is not used.
                throw new UTongException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region WorkChange Merge

        public List<TAXWorkClose> MakeWorkChange(WorkChange workchange, DataTable dt)
        {
            try
            {
                List<TAXWorkClose> taxworkcloselist = new List<TAXWorkClose>();

                // Only Tax_Code, BillSection, Count and Amount come from the row. The four key
                // fields come from the WorkChange, so every object in the result shares its key.
                foreach(DataRow dr in dt.Rows)
                {
                    TAXWorkClose taxworkclose = new TAXWorkClose();
                    taxworkclose.Store_CODE = workchange.Store_CODE;
                    taxworkclose.POS_CODE = workchange.POS_CODE;
                    taxworkclose.HDATE = workchange.HDATE;
                    taxworkclose.INO = workchange.INO;
                    taxworkclose.Tax_Code = ConvertUtil.Instance.ToString(dr["Tax_Code"]);
                    taxworkclose.BillSection = ConvertUtil.Instance.ToString(dr["BillSection"]);
                    taxworkclose.Count = ConvertUtil.Instance.ToString(dr["Count"]);
                    taxworkclose.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
                    // New objects are marked Inserted, unlike FillData, which marks loaded rows
                    // Unchanged.
                    taxworkclose.RowState = E_RowState.Inserted;

                    taxworkcloselist.Add(taxworkclose);
                }

                return taxworkcloselist;
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<WorkChange> workchangelist, List<TAXWorkClose> taxworkcloselist)
        {
            try
            {
                workchangelist.ForEach(delegate (WorkChange item)
                {
                    // Matching uses exact string equality on all four key fields. For example, a
                    // WorkChange with INO "1" does not pick up an entry whose INO is "01". A
                    // WorkChange with no match gets an empty list.
                    item.TAXWorkCloseList = taxworkcloselist.FindAll
                        (delegate (TAXWorkClose p) { return p.Store_CODE == item.Store_CODE && p.POS_CODE == item.POS_CODE && p.HDATE == item.HDATE && p.INO == item.INO; });

                    if (item.TAXWorkCloseList == null)
                    {
                        item.TAXWorkCloseList = new List<TAXWorkClose>();
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        #endregion

    }
}
