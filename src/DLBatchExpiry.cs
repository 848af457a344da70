/*
 * Loads batch and expiry records for items. The sp_BatchNo_Get overloads build the
 * sp_PB_BatchNo_Get command. GetData runs that command and maps each row of the first result table
 * to a BatchExpiry through the two FillData overloads. GetExpiryBatch is a separate query that
 * fetches batch details for the window from now to a given number of days ahead and returns the
 * raw DataSet.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
	 public class DLBatchExpiry: CDataLayerBase
    {   
		/// <summary>
        /// Create Instance
        /// </summary>
        public DLBatchExpiry() { }
        /// <summary>
        /// Sets the base class AccessLayer, which GetProc uses when GetData runs.
        /// </summary>
        public DLBatchExpiry(IAccessLayer iaccesslayer)
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch { throw; }
        }

        #region BatchNo조회

        /// <summary>
        /// sp_PB_BatchNo_Get Command Parameter
        /// </summary>
        /// <returns></returns>
        public CommandParameter sp_BatchNo_Get()
        {
            try
            {
                // Passes "%" as the item code; no store parameter is added on this path.
                return sp_BatchNo_Get("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// BatchNo조회 Command Parameter
        /// </summary>
        /// <param name="itemcode"></param>
        /// <returns></returns>
        public CommandParameter sp_BatchNo_Get(string itemcode)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_BatchNo_Get");
                commandParam.AddParameter("@Item_CODE", itemcode);                

                return commandParam;
            }
            catch
            {
                throw;
            }
        }

		public CommandParameter sp_BatchNo_Get(string itemcode,string storecode)
        {
            try
            {
                CommandParameter commandParam = new CommandParameter("sp_PB_BatchNo_Get");
                commandParam.AddParameter("@Item_CODE", itemcode);                
                // The store code goes through ConvertUtil's ToString, while the item code is
                // passed in unchanged.
                commandParam.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));                

                return commandParam;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        
        #region Select Data -> ValueObject
        /// <summary>
        /// Fields read through DataRowFieldValue are looked up by name. Item_CODE and BatchNo use
        /// the row indexer, which throws ArgumentException if the result set lacks that column.
        /// Both dates are converted from the DataRowFieldValue result with ToDateTime.
        /// </summary>
        public BatchExpiry FillData(DataRow dr)
        {
            try
            {
                    BatchExpiry valueObject = new BatchExpiry()
                    {
						Store_CODE=ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE"),
						HDATE=ConvertUtil.Instance.DataRowFieldValue(dr, "HDATE"),
						HNO=ConvertUtil.Instance.DataRowFieldValue(dr, "HNO"),
						INO=ConvertUtil.Instance.DataRowFieldValue(dr, "INO"),
						POINO=ConvertUtil.Instance.DataRowFieldValue(dr, "POINO"),
                        Item_CODE=ConvertUtil.Instance.ToString(dr["Item_CODE"]),
						BatchNo=ConvertUtil.Instance.ToInt32(dr["BatchNo"]),
						batchDetails=ConvertUtil.Instance.DataRowFieldValue(dr, "batchDetails"),
						ExpiryDate=ConvertUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "ExpiryDate")),
						ProductionDate=ConvertUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "ProductionDate")),
						PurchReturn = ConvertUtil.Instance.DataRowFieldValue(dr, "PurchReturn"),
                        RemainingQuantity = ConvertUtil.Instance.DataRowFieldValue(dr, "RemainingQuantity"),
                        QuantitySold = ConvertUtil.Instance.DataRowFieldValue(dr, "QuantitySold")
                    };

                    return valueObject;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps rows in table order; an empty table gives an empty list.
        /// </summary>
        public List<BatchExpiry> FillData(DataTable dt)
        {
            try
            {
                List<BatchExpiry> valueObjectList = new List<BatchExpiry>();

                foreach (DataRow dr in dt.Rows)
                {
                    BatchExpiry valueObject = FillData(dr);

                    valueObjectList.Add(valueObject);
                }

                return valueObjectList;
            }
            catch
            {
                throw;
            }
        }
        
        #endregion

        public DataSet GetExpiryBatch(IAccessLayer IAccessLayer, int days)
        {
            try
            {
                // The window runs from the current local time T to T plus days. With days = 30,
                // @Date2 is thirty days after @Date1; a negative days value puts @Date2 before
                // @Date1.
                DateTime currDate = DateTime.Now;
                DateTime setDate = currDate.AddDays(days);

                CommandParameter commandParam = new CommandParameter("sp_PB_BatchNoDetails_Get");
                commandParam.AddParameter("@Date1", ConvertUtil.Instance.ToSQLDateTime(currDate));
                commandParam.AddParameter("@Date2", ConvertUtil.Instance.ToSQLDateTime(setDate));
                // The store comes from the login's AdminStore.
                commandParam.AddParameter("@Store_Code", ((Customer)LoginEmployee.Instance).AdminStore);
                // @Type is fixed to "1" and @Item_Code to an empty string for this query.
                commandParam.AddParameter("@Type", "1");
                commandParam.AddParameter("@Item_Code", "");

                // Runs on a new CDataLayerBase built from the IAccessLayer argument, not on this
                // instance's AccessLayer. The DataSet is returned without mapping to BatchExpiry
                // objects.
                return new CDataLayerBase(IAccessLayer).GetProc(ref commandParam);
            }
            catch { throw; }

        }

		 public object GetData(string itemCode,string storeCode)
        {
            try
            {
                List<BatchExpiry> batchList = new List<BatchExpiry>();

                CommandParameter commandParam = sp_BatchNo_Get(itemCode,storeCode);
                DataSet ds = GetProc(ref commandParam);
                // When the procedure returns no result set, an empty list is returned instead of
                // failing on Tables[0].
                if (ds.Tables.Count == 0) return batchList;
                batchList.AddRange(FillData(ds.Tables[0]));

                return batchList;
            }
			catch { throw; }
        }       

    }
}
