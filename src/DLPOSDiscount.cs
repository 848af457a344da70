/*
 * Builds the commands that read and insert discount lines of a sales slip and maps their results
 * to POSDiscount objects. Two read procedures are supported, a summary and a list.
 * FillData(CommandParameter) maps the first result table of either one the same way and rejects
 * any other procedure. Inserts take the slip key from a header command and the line fields from
 * the object, while GetSaveParam and SetSaveParam gate them on RowState so a discount is inserted
 * once. While mapping, promotion names for codes below 1020 are replaced by a value looked up
 * through LoginLanguage.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLPOSDiscount : CDataLayerBase
    {
        /// <summary>
        /// The language field comes from the logged-in user.
        /// </summary>
        public CommandParameter sp_POSDiscountSum_Get(string storecode, string poscode, string hdate, string billtype,
            string hno, string sno, string ino, string promotioncode)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSDiscountSum_Get");
                Param.AddParameter("@Store_CODE", storecode);
                Param.AddParameter("@POS_CODE", poscode);
                Param.AddParameter("@HDATE", hdate);
                Param.AddParameter("@BillType", billtype);
                Param.AddParameter("@HNO", hno);
                Param.AddParameter("@SNO", sno);
                Param.AddParameter("@INO", ino);
                Param.AddParameter("@PromotionCode", promotioncode);
                // The cast throws InvalidCastException if the logged-in instance is not an
                // Employee.
                Param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return Param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_POSDiscount_GetList(string storecode, string promotioncode)
        {
            try
            {
                // Only the store and promotion code vary; every other key is sent as the literal
                // string "%".
                return sp_POSDiscount_GetList(storecode, "%", "%", "%", "%", "%", "%", promotioncode);
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_POSDiscount_GetList(string storecode, string poscode, string hdate, string billtype,
            string hno, string sno, string ino, String promotioncode)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSDiscount_GetList");
                Param.AddParameter("@Store_CODE", storecode);
                Param.AddParameter("@POS_CODE", poscode);
                Param.AddParameter("@HDATE", hdate);
                Param.AddParameter("@BillType", billtype);
                Param.AddParameter("@HNO", hno);
                Param.AddParameter("@SNO", sno);
                Param.AddParameter("@INO", ino);
                Param.AddParameter("@PromotionCode", promotioncode);
                // The language is not a parameter of this method; it always comes from the
                // logged-in employee, with the same cast as in sp_POSDiscountSum_Get.
                Param.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return Param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_POSDiscount_Insert(CommandParameter headerparam, POSDiscount valueObject)
        {
            try
            {
                CommandParameter Param = new CommandParameter("sp_PB_POSDiscount_Insert");

                // Header parameters are looked up by name, so the header command must define all
                // five slip keys before any discount line is built.
                Param.AddParameter(headerparam.GetSqlParam("@Store_CODE"));
                Param.AddParameter(headerparam.GetSqlParam("@POS_CODE"));
                Param.AddParameter(headerparam.GetSqlParam("@HDATE"));
                Param.AddParameter(headerparam.GetSqlParam("@BillType"));
                Param.AddParameter(headerparam.GetSqlParam("@HNO"));

                // SNO and INO are strings on the object and go out as ints, while the price and
                // amount fields go out as decimals.
                Param.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(valueObject.SNO));
                Param.AddParameter("@INO", ConvertUtil.Instance.ToInt32(valueObject.INO));
                Param.AddParameter("@PromotionCode", ConvertUtil.Instance.ToString(valueObject.PromotionCode));
                Param.AddParameter("@AutoSection", ConvertUtil.Instance.ToString(valueObject.AutoSection));
                Param.AddParameter("@DefaultPrice", ConvertUtil.Instance.ToDecimal(valueObject.DefaultPrice));
                Param.AddParameter("@DiscountTargetAmount", ConvertUtil.Instance.ToDecimal(valueObject.DiscountTargetAmount));
                Param.AddParameter("@DiscountSection", ConvertUtil.Instance.ToString(valueObject.DiscountSection));
                Param.AddParameter("@DiscountValue", ConvertUtil.Instance.ToDecimal(valueObject.DiscountValue));
                Param.AddParameter("@DiscountApplyAmount", ConvertUtil.Instance.ToDecimal(valueObject.DiscountApplyAmount));
                Param.AddParameter("@SerialNo", ConvertUtil.Instance.ToString(valueObject.SerialNo));
                Param.AddParameter("@ReasonCode", ConvertUtil.Instance.ToString(valueObject.ReasonCode));
                Param.AddParameter("@Note", ConvertUtil.Instance.ToString(valueObject.Note));
                Param.AddParameter("@DiscountBeforeAmount", ConvertUtil.Instance.ToDecimal(valueObject.DiscountBeforeAmount));

                valueObject.CommandParameter = Param;

                return Param;
            }
            catch
            {
                throw;
            }
        }

        public POSDiscount FillData(DataRow dr)
        {
            try
            {                
                if (dr == null)
                    return null;

                // Two kinds of reads are mixed here. Columns such as Store_CODE, PromotionCode,
                // DiscountValue and Note use the DataRow indexer, which throws ArgumentException
                // when the column is absent. SNO, INO, DefaultPrice, DiscountTargetAmount,
                // DiscountBeforeAmount and the name columns go through DataRowFieldValue instead.
                POSDiscount Entity = new POSDiscount
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.DataRowFieldValue(dr, "SNO"),
                    INO = ConvertUtil.Instance.DataRowFieldValue(dr, "INO"),
                    PromotionCode = ConvertUtil.Instance.ToString(dr["PromotionCode"]),
                    AutoSection = ConvertUtil.Instance.ToString(dr["AutoSection"]),
                    DefaultPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "DefaultPrice"),
                    DiscountTargetAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "DiscountTargetAmount"),
                    DiscountSection = ConvertUtil.Instance.ToString(dr["DiscountSection"]),
                    DiscountValue = ConvertUtil.Instance.ToString(dr["DiscountValue"]),
                    DiscountApplyAmount = ConvertUtil.Instance.ToString(dr["DiscountApplyAmount"]),
                    SerialNo = ConvertUtil.Instance.ToString(dr["SerialNo"]),
                    ReasonCode = ConvertUtil.Instance.ToString(dr["ReasonCode"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"]),
                    DiscountBeforeAmount = ConvertUtil.Instance.DataRowFieldValue(dr, "DiscountBeforeAmount"),
                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName"),
                    ReasonName = ConvertUtil.Instance.DataRowFieldValue(dr, "ReasonName"),
                    PromotionName = ConvertUtil.Instance.DataRowFieldValue(dr, "PromotionName"),
                    FormatHATE = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FormatHATE")),
                    Customer_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_CODE"),
                    LINK_ID = ConvertUtil.Instance.DataRowFieldValue(dr, "LINK_ID"),
                    Reg_Employee = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_Employee"),
                    CountNo = ConvertUtil.Instance.DataRowFieldValue(dr, "CountNo")
                };
                // ReadOnly keeps loaded discounts out of GetSaveParam, which returns null for
                // them.
                Entity.RowState = E_RowState.ReadOnly;

                // This step must follow construction because it overwrites the PromotionName read
                // from the row. For example, PromotionCode "1005" converts to 1005, which is below
                // 1020, so the row's name is passed as the key to LoginLanguage.Instance.GetValue
                // and the result replaces it. Code "1020" keeps the row's name unchanged.
                if (ConvertUtil.Instance.ToInt32(Entity.PromotionCode) < 1020)
                {
                    Entity.PromotionName = LoginLanguage.Instance.GetValue(Entity.PromotionName);
                }

                return Entity;
            }
            catch
            {
                throw;                
            }
        }

        public List<POSDiscount> FillData(DataTable dt)
        {
            try
            {
                List<POSDiscount> list = new List<POSDiscount>();
                // A null table fails with NullReferenceException; an empty table yields an empty
                // list.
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

        public List<POSDiscount> FillData(CommandParameter commandparameter)
        {
            try
            {
                string procedurename = commandparameter.CommandText;
                // Both read procedures are accepted; a command for any other procedure, including
                // sp_PB_POSDiscount_Insert, reaches the throw below.
                if (procedurename == "sp_PB_POSDiscount_GetList" ||
                    procedurename == "sp_PB_POSDiscountSum_Get")
                {
                    // Only the first table is mapped, so the command's DataSet must already be
                    // filled when this runs.
                    return FillData(commandparameter.DataSet.Tables[0]);
                }

                throw new JalvaNiaException("Procedure Name different");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null unless the discount is in the Insert (or Inserted) state, and callers have to handle
        /// that.
        /// </summary>
        public CommandParameter GetSaveParam(CommandParameter cmdparam,POSDiscount posdiscount)
        {
            try
            {
                switch (posdiscount.RowState)
                {
                    case E_RowState.Inserted:
                    case E_RowState.Insert:
                        return sp_POSDiscount_Insert(cmdparam,posdiscount);
                }
                return null;
            }
            catch
            {
                throw;
            }
        }

        public void SetSaveParam(POSDiscount posdiscount)
        {
            try
            {
                // After this call GetSaveParam returns null for the same discount, so it cannot be
                // inserted a second time.
                posdiscount.RowState = E_RowState.ReadOnly;
            }
            catch
            {
                throw;
            }
        }
    }
}
