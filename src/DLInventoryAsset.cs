/*
 * Maps inventory asset records between database rows and InventoryAsset objects, and saves them
 * through one stored procedure. FillData turns a row or a whole table into objects marked
 * Original. SaveData builds an insert-update command for each Added, Modified or Deleted object,
 * runs the batch with the inherited ExecProc, then marks every object Original. GetSaveParam and
 * SetSaveParam perform those same two steps separately, with the execution in between left to the
 * caller. Each command records the logged-in employee's code as the registering employee.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLInventoryAsset : CDataLayerBase
    {

        #region Constructor

        /// <summary>
        /// 생성자
        /// </summary>
        public DLInventoryAsset()
        {
        }

        /// <summary>
        /// 접근 계층 개체에 의한 생성자
        /// </summary>
        /// <param name="iaccesslayer">접근 계층 개체</param>
        public DLInventoryAsset(IAccessLayer iaccesslayer) : this()
        {
            try
            {
                // Stores the given access layer on the inherited AccessLayer property; the
                // parameterless constructor runs first and sets nothing itself.
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        #endregion Constructor

        #region SQL & 각종 매서드

        public CommandParameter sp_InventoryAsset_InsertUpdate(InventoryAsset inventoryAsset)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter(@"sp_PB_InventoryAsset_InsertUpdate");

                cmdparam.AddParameter(@"@Store_CODE", inventoryAsset.Store_CODE);
                cmdparam.AddParameter(@"@HDATE", inventoryAsset.HDATE);
                cmdparam.AddParameter(@"@Item_CODE", inventoryAsset.Item_CODE);
                cmdparam.AddParameter(@"@QTY", inventoryAsset.QTY);
                cmdparam.AddParameter(@"@AMT", inventoryAsset.AMT);
                // The registering employee comes from the logged-in session, not from the record;
                // the cast throws InvalidCastException if LoginEmployee.Instance is not an
                // Employee.
                cmdparam.AddParameter(@"@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);

                // The record keeps a reference to the command built for it.
                inventoryAsset.CommandParameter = cmdparam;

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(DataRow dr)
        {
            try
            {
                // A null row yields null rather than an object; rows enumerated by
                // FillData(DataTable) are never null.
                if (dr == null)
                    return null;

                // All five columns are read with the DataRow indexer, so each must exist in the
                // row's table or an ArgumentException is thrown; QTY and AMT are kept as strings.
                InventoryAsset item = new InventoryAsset
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    QTY = ConvertUtil.Instance.ToString(dr["QTY"]),
                    AMT = ConvertUtil.Instance.ToString(dr["AMT"])
                };

                // Freshly loaded records start as Original, so SaveData and GetSaveParam skip them
                // until their state changes.
                item.RowState = E_RowState.Original;

                return item;
            }
            catch
            {
                throw;
            }
        }

        public object FillData(DataTable dt)
        {
            try
            {
                List<InventoryAsset> list = new List<InventoryAsset>();

                // An empty table gives an empty list; a null table throws NullReferenceException.
                foreach (DataRow dr in dt.Rows)
                    list.Add((InventoryAsset)FillData(dr));

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds and runs the save calls for every Added, Modified or Deleted record, then marks
        /// every record in the list Original, including those that were skipped.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                List<InventoryAsset> list = (List<InventoryAsset>)obj;
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();
                CommandParameter cmdparam;

                foreach (InventoryAsset inventoryasset in list)
                {
                    E_RowState rowstate = inventoryasset.RowState;
                    // Deleted and Modified rows go to the same insert-update procedure as Added
                    // rows; any other state is not sent.
                    if (rowstate == E_RowState.Deleted || rowstate == E_RowState.Added || rowstate == E_RowState.Modified)
                    {
                        cmdparam = sp_InventoryAsset_InsertUpdate(inventoryasset);
                        cmdparamlist.Add(cmdparam);
                    }
                }
                // ExecProc is called even when no record qualified and the command list is empty.
                ExecProc(ref cmdparamlist);

                // The reset runs only after ExecProc returns, so if execution throws, every record
                // keeps its pending state and can be saved again.
                list.ForEach(inventoryAsset => inventoryAsset.RowState = E_RowState.Original); ;

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same command list as SaveData but neither executes it nor changes any row
        /// state; SetSaveParam performs the state reset afterwards.
        /// </summary>
        public List<CommandParameter> GetSaveParam(object objlist)
        {
            try
            {
                List<InventoryAsset> list = (List<InventoryAsset>)objlist;
                List<CommandParameter> cmdparamlist = new List<CommandParameter>();

                foreach (InventoryAsset item in list)
                {
                    E_RowState rowstate = item.RowState;
                    if (rowstate == E_RowState.Deleted || rowstate == E_RowState.Added || rowstate == E_RowState.Modified)
                    {
                        cmdparamlist.Add(sp_InventoryAsset_InsertUpdate(item));
                    }
                }

                return cmdparamlist;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Marks every record Original, the second half of SaveData; an argument that is not a
        /// List&lt;InventoryAsset&gt; throws InvalidCastException.
        /// </summary>
        public void SetSaveParam(object objlist)
        {
            try
            {
                ((List<InventoryAsset>)objlist).ForEach(delegate (InventoryAsset p) { p.RowState = E_RowState.Original; });
            }
            catch
            {
                throw;
            }
        }

        #endregion SQL & 각종 매서드
    }
}
