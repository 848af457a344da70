/*
 * Loads and prepares saves for the child details of a promotion: its price rows and the customers,
 * time cycles and stores it applies to. sp_PromotionPrice_GetList builds the read call for one
 * promotion's prices, and the Fill methods turn result tables into typed lists marked Original.
 * For saving, GetParamsPromotionSubInfo takes the promotion's header command and builds one insert
 * command per child record across four lists. Each of those inserts reuses the header's
 * @PromotionCode parameter, so all children point at the same promotion. Nothing here executes a
 * command; callers run the returned lists.
 */
using System.Collections.Generic;
using Retail.DataAccess;

using Retail.Object;
using Retail.Util;
using System;
using System.Data;
    
namespace Retail.DataLayer
{
    /// <summary>
    /// Only the implicit parameterless constructor exists, so this class sets no access layer of
    /// its own.
    /// </summary>
    public class DLPromotionSubInfo : CDataLayerBase
    {
          #region SP & etc

        /// <summary>
        /// Builds, without running, the read call for one promotion's prices, passing the logged-in
        /// employee's UseLanguageField alongside the code.
        /// </summary>
        public CommandParameter sp_PromotionPrice_GetList(string promotionCode)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter(@"sp_PB_PromotionPrice_GetList");
                cmdparam.AddParameter(@"@PromotionCode", promotionCode);
                // The cast throws InvalidCastException if LoginEmployee.Instance is not an
                // Employee.
                cmdparam.AddParameter(@"@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                return cmdparam;
            }
            catch
            {
                throw;
            }
        }


        private CommandParameter sp_PromotionPrice_Insert(CommandParameter promotionParam, PromotionPrice valueObject)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter(@"sp_PB_PromotionPrice_Insert");

                cmdparam.AddParameter(promotionParam.GetSqlParam(@"@PromotionCode"));

                // SaleQuantity is passed as stored, while each later field goes through
                // ConvertUtil.ToString and reaches the procedure as a string.
                cmdparam.AddParameter(@"@SaleQuantity", valueObject.SaleQuantity);
                cmdparam.AddParameter(@"@TargetCode", ConvertUtil.Instance.ToString(valueObject.TargetCode));
                cmdparam.AddParameter(@"@PresentSection", ConvertUtil.Instance.ToString(valueObject.PresentSection));
                cmdparam.AddParameter(@"@StockSection", ConvertUtil.Instance.ToString(valueObject.StockSection));
                cmdparam.AddParameter(@"@PresentQuantity", ConvertUtil.Instance.ToString(valueObject.PresentQuantity));
                cmdparam.AddParameter(@"@ApplyPrice", ConvertUtil.Instance.ToString(valueObject.ApplyPrice));
                cmdparam.AddParameter(@"@PriceType", ConvertUtil.Instance.ToString(valueObject.PriceType));
                cmdparam.AddParameter(@"@ApplyBasic", ConvertUtil.Instance.ToString(valueObject.ApplyBasic));
                cmdparam.AddParameter(@"@ApplyInPrice", ConvertUtil.Instance.ToString(valueObject.ApplyInPrice));

                // The record keeps a reference to the command built for it; the other three
                // builders do the same.
                valueObject.CommandParameter = cmdparam;

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends only the target code and memo under the header's promotion code; the customer's
        /// TargetName is not sent.
        /// </summary>
        private CommandParameter sp_PromotionApplyCustomer_Insert(CommandParameter promotionParam, PromotionApplyCustomer customer)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter(@"sp_PB_PromotionApplyCustomer_Insert");

                cmdparam.AddParameter(promotionParam.GetSqlParam(@"@PromotionCode"));

                cmdparam.AddParameter(@"@TargetCode", customer.TargetCode);
                cmdparam.AddParameter(@"@Memo", customer.Memo);

                customer.CommandParameter = cmdparam;

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the cycle code, its value and the start and finish times; SerialNo, which
        /// FillPromotionApplyCycle reads, is not passed.
        /// </summary>
        private CommandParameter sp_PromotionApplyCycle_Insert(CommandParameter promotionParam, PromotionApplyCycle promotionCycle)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter(@"sp_PB_PromotionApplyCycle_Insert");

                cmdparam.AddParameter(promotionParam.GetSqlParam(@"@PromotionCode"));

                cmdparam.AddParameter(@"@CycleCode", promotionCycle.CycleCode);
                cmdparam.AddParameter(@"@CycleValue", promotionCycle.CycleValue);
                cmdparam.AddParameter(@"@StartHourMin",promotionCycle.StartHourMin);
                cmdparam.AddParameter(@"@FinishHourMin", promotionCycle.FinishHourMin);

                promotionCycle.CommandParameter = cmdparam;

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the target code, both quantities and the memo; the store's TargetName is not sent.
        /// </summary>
        private CommandParameter sp_PromotionApplyStore_Insert(CommandParameter promotionParam, PromotionApplyStore store)
        {
            try
            {
                CommandParameter cmdparam = new CommandParameter(@"sp_PB_PromotionApplyStore_Insert");

                cmdparam.AddParameter(promotionParam.GetSqlParam(@"@PromotionCode"));

                cmdparam.AddParameter(@"@TargetCode", store.TargetCode);
                cmdparam.AddParameter(@"@ApplyMaxQuantity", store.ApplyMaxQuantity);
                cmdparam.AddParameter(@"@ApplySaleQuantity", store.ApplySaleQuantity);
                cmdparam.AddParameter(@"@Memo", store.Memo);

                store.CommandParameter = cmdparam;

                return cmdparam;
            }
            catch
            {
                throw;
            }
        }

        #endregion SP & etc

        #region FillData

        /// <summary>
        /// Builds one PromotionPrice per row. The ten columns read with the indexer, PromotionCode
        /// through ApplyInPrice, must exist in the table or DataRow throws ArgumentException; the
        /// item detail fields after them are read by name through DataRowFieldValue.
        /// </summary>
        public List<PromotionPrice> FillPromotionPrice(DataTable dt)
        {
            try
            {
                List<PromotionPrice> list = new List<PromotionPrice>();

                foreach (DataRow dr in dt.Rows)
                {
                    PromotionPrice item = new PromotionPrice
                    {
                        PromotionCode = ConvertUtil.Instance.ToString(dr[@"PromotionCode"]).Trim(),
                        TargetCode = ConvertUtil.Instance.ToString(dr[@"TargetCode"]).Trim(),
                        SaleQuantity = ConvertUtil.Instance.ToInt32(dr[@"SaleQuantity"]),

                        PresentSection = ConvertUtil.Instance.ToString(dr[@"PresentSection"], @"0").Trim(),
                        StockSection = ConvertUtil.Instance.ToString(dr[@"StockSection"]).Trim(),
                        PresentQuantity = ConvertUtil.Instance.ToString(dr[@"PresentQuantity"]).Trim(),
                        ApplyPrice = ConvertUtil.Instance.ToString(dr[@"ApplyPrice"]).Trim(),
                        PriceType = ConvertUtil.Instance.ToString(dr[@"PriceType"]),
                        ApplyBasic = ConvertUtil.Instance.ToString(dr[@"ApplyBasic"]).Trim(),
                        ApplyInPrice = ConvertUtil.Instance.ToString(dr[@"ApplyInPrice"]).Trim(),
                        
                        ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, @"ItemName"),
                        Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, @"Barcode"),
                        Standard = ConvertUtil.Instance.DataRowFieldValue(dr, @"Standard"),
                        ItemType = ConvertUtil.Instance.DataRowFieldValue(dr, @"ItemType"),
                        UnitName = ConvertUtil.Instance.DataRowFieldValue(dr, @"UnitName"),
                        DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, @"DESC1"),
                        DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, @"DESC2"),
                        DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, @"DESC3"),
                        InPrice = ConvertUtil.Instance.DataRowFieldValue(dr, @"InPrice"),
                        OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, @"OutPrice"),
                        ItemTargetSection = ConvertUtil.Instance.DataRowFieldValue(dr, @"ItemTargetSection"),
                        TargetName = ConvertUtil.Instance.DataRowFieldValue(dr, @"TargetName"),
                        ItemTypeName = ConvertUtil.Instance.DataRowFieldValue(dr, @"ItemTypeName"),
                        Manufacture = ConvertUtil.Instance.DataRowFieldValue(dr, @"Manufacture"),
                        ManufactureName = ConvertUtil.Instance.DataRowFieldValue(dr, @"ManufactureName")

                    };
                    // Loaded rows start as Original, although GetParamsPromotionSubInfo does not
                    // look at RowState.
                    item.RowState = E_RowState.Original;
                    list.Add(item);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PromotionCode, CycleCode and SerialNo go through the indexer and must be present; the
        /// three time fields go through DataRowFieldValue.
        /// </summary>
        public List<PromotionApplyCycle> FillPromotionApplyCycle(DataTable dt)
        {
            try
            {
                List<PromotionApplyCycle> list = new List<PromotionApplyCycle>();

                foreach (DataRow dr in dt.Rows)
                {
                    PromotionApplyCycle item = new PromotionApplyCycle
                    {
                        PromotionCode = ConvertUtil.Instance.ToString(dr[@"PromotionCode"]),
                        CycleCode = ConvertUtil.Instance.ToString(dr[@"CycleCode"]),

                        SerialNo = ConvertUtil.Instance.ToString(dr[@"SerialNo"]),

                        CycleValue = ConvertUtil.Instance.DataRowFieldValue(dr, @"CycleValue"),
                        StartHourMin = ConvertUtil.Instance.DataRowFieldValue(dr, @"StartHourMin"),
                        FinishHourMin = ConvertUtil.Instance.DataRowFieldValue(dr, @"FinishHourMin"),
                    };

                    item.RowState = E_RowState.Original;

                    list.Add(item);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All six columns, TargetName included, are read with the indexer, so the result table
        /// must carry every one of them or ArgumentException is thrown.
        /// </summary>
        public List<PromotionApplyStore> FillPromotionApplyStore(DataTable dt)
        {
            try
            {
                List<PromotionApplyStore> list = new List<PromotionApplyStore>();

                foreach (DataRow dr in dt.Rows)
                {
                    PromotionApplyStore item = new PromotionApplyStore
                    {
                        PromotionCode = ConvertUtil.Instance.ToString(dr[@"PromotionCode"]),
                        TargetCode = ConvertUtil.Instance.ToString(dr[@"TargetCode"]),
                        TargetName = ConvertUtil.Instance.ToString(dr[@"TargetName"]),
                        ApplyMaxQuantity= ConvertUtil.Instance.ToString(dr[@"ApplyMaxQuantity"]),
                        ApplySaleQuantity = ConvertUtil.Instance.ToString(dr[@"ApplySaleQuantity"]),
                        Memo = ConvertUtil.Instance.ToString(dr[@"Memo"]),

                    };

                    item.RowState = E_RowState.Original;

                    list.Add(item);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The four columns, TargetName included, are read with the indexer and must all exist in
        /// the table.
        /// </summary>
        public List<PromotionApplyCustomer> FillPromotionApplyCustomer(DataTable dt)
        {
            try
            {
                List<PromotionApplyCustomer> list = new List<PromotionApplyCustomer>();

                foreach (DataRow dr in dt.Rows)
                {
                    PromotionApplyCustomer item = new PromotionApplyCustomer
                    {
                        PromotionCode = ConvertUtil.Instance.ToString(dr[@"PromotionCode"]),
                        TargetCode = ConvertUtil.Instance.ToString(dr[@"TargetCode"]),
                        TargetName = ConvertUtil.Instance.ToString(dr[@"TargetName"]),
                        Memo = ConvertUtil.Instance.ToString(dr[@"Memo"]),

                    };

                    item.RowState = E_RowState.Original;

                    list.Add(item);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        #endregion FillData

        #region CommandParameter 얻기

        /// <summary>
        /// Returns insert commands in a fixed order: prices, then customers, then cycles, then
        /// stores; headerparam itself is not in the list. RowState is not checked, so every record
        /// in each list gets an insert. For example, 2 prices, 1 customer, 0 cycles and 3 stores
        /// yield 6 commands: two price inserts, one customer insert and three store inserts. A null
        /// child list throws NullReferenceException.
        /// </summary>
        public List<CommandParameter> GetParamsPromotionSubInfo(CommandParameter headerparam, Promotion promotion)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();

                #region 프로모션 할인품목정보 GetParam

                // Every price insert draws its promotion code from the same headerparam.
                promotion.PromotionPriceList.ForEach(P =>
                {
                    paramList.Add(sp_PromotionPrice_Insert(headerparam, P));

                });
                #endregion
               
                #region 프로모션 고객 적용정보 GetParam

                promotion.PromotionCustomerList.ForEach(P =>
                {
                    paramList.Add(sp_PromotionApplyCustomer_Insert(headerparam, P));
                });

                #endregion

                #region 프로모션 시간대 적용정보 GetParam

                promotion.PromotionCycleList.ForEach(P =>
                {
                    paramList.Add(sp_PromotionApplyCycle_Insert(headerparam, P));
                });

                #endregion

                #region 프로모션 매장 적용정보 GetParam

                promotion.PromotionStoreList.ForEach(P =>
                {
                    paramList.Add(sp_PromotionApplyStore_Insert(headerparam, P));
                });

                #endregion

                // An empty list is returned when the promotion has no child records.
                return paramList;
            }
            catch
            {
                throw;
            }
        }
        #endregion CommandParameter 얻기
    }

}
