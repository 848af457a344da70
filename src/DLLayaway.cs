/*
 * Maps layaway lines between result rows and Layaway objects and builds one insert command per new
 * line. Each insert borrows the slip key (store, POS, date, bill type, HNO) from a header command
 * the caller has already built. As a result, every line of a slip is written under the same key,
 * and only SNO and the line's own fields differ. Loaded rows come back ReadOnly and SetSaveParam
 * returns saved lines to ReadOnly, so GetSaveParam only produces commands for lines added since
 * the last save.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLLayaway : CDataLayerBase
    {
        public CommandParameter sp_Layaway_Insert(CommandParameter param, Layaway layaway)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_Layaway_Insert");

                // Parameters are looked up by name in the header command, which therefore has to
                // define all five before any line is built.
                Param.AddParameter(param.GetSqlParam("@Store_CODE"));
                Param.AddParameter(param.GetSqlParam("@POS_CODE"));
                Param.AddParameter(param.GetSqlParam("@HDATE"));
                Param.AddParameter(param.GetSqlParam("@BillType"));
                Param.AddParameter(param.GetSqlParam("@HNO"));

                // Quantity and Deposit are held as strings on the object, as FillData shows, and
                // are converted to decimal only here when the command is built.
                Param.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(layaway.SNO));
                Param.AddParameter("@Warehouse_CODE", ConvertUtil.Instance.ToString(layaway.Warehouse_CODE));
                Param.AddParameter("@Item_CODE", ConvertUtil.Instance.ToString(layaway.Item_CODE));
                Param.AddParameter("@Quantity", ConvertUtil.Instance.ToDecimal(layaway.Quantity));
                Param.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(layaway.Customer_CODE));
                Param.AddParameter("@Deposit", ConvertUtil.Instance.ToDecimal(layaway.Deposit));

                layaway.CommandParameter = Param;
                return Param;
            }
            catch
            {
                throw;
            }
        }

        public Layaway FillData(DataRow dr)
        {
            try
            {            
                if (dr == null)
                    return null;

                // Each column is read through the DataRow indexer, which throws ArgumentException
                // if the result set lacks that column name.
                Layaway Entity = new Layaway
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]),
                    Warehouse_CODE = ConvertUtil.Instance.ToString(dr["Warehouse_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]),
                    Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]),
                    Deposit = ConvertUtil.Instance.ToString(dr["Deposit"])
                };
                // Marked ReadOnly so that lines loaded from the database produce no insert in
                // GetSaveParam.
                Entity.RowState = E_RowState.ReadOnly;

                return Entity;
            }
            catch
            {
                throw;
            }
        }

        public List<Layaway> FillData(DataTable dt)
        {
            try
            {
                List<Layaway> list = new List<Layaway>();
                // A null table fails here with NullReferenceException; an empty table yields an
                // empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(FillData(dr));
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only rows in the Insert or Inserted state (as the slip's save marks them) produce a
        /// call. Modified and every other state add nothing, so an empty or fully saved list
        /// yields an empty list.
        /// </summary>
        public List<CommandParameter> GetSaveParam(CommandParameter headerparam,List<Layaway> layawaylist)
        {
            try
            {
                List<CommandParameter> lstparamList = new List<CommandParameter>();
                foreach (Layaway Entity in layawaylist)
                {
                    switch (Entity.RowState)
                    {
                        case E_RowState.Inserted:
                        case E_RowState.Insert:
                            lstparamList.Add(sp_Layaway_Insert(headerparam,Entity));
                            break;
                        case E_RowState.Modified:                       
                            break;
                    }
                }

                return lstparamList;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(List<Layaway> layawaylist)
        {
            try
            {
                // After this, a second GetSaveParam call over the same list returns an empty list,
                // because no line is left in an insert state.
                layawaylist.ForEach(p => p.RowState = E_RowState.ReadOnly);
            }
            catch
            {
                throw;
            }
        }
    }
}
