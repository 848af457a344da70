using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;
using Retail.Stubs;
using Xunit;

namespace Retail.DataLayer.Tests
{
    public class GroupH2Tests
    {
        const string PoshCols = "Store_CODE POS_CODE HDATE BillType HNO BillNumber SaleDate Customer_CODE TaxLocation_CODE Status ReturnCHK ItemCost ItemAmount DiscountAmount VoucherAmount ShipAmount Total TenderAmount Amount CreditAmount StoreCreditPayment Deposit ChangeAmount Tax CreatePoint TaxCHK CashCHK LINK_ID Group_CODE CommissionAmount Note Reg_Employee Reg_Date HIDE MemberName";
        const string PosdCols = "Store_CODE POS_CODE HDATE BillType HNO SNO Warehouse_CODE TaxSalesH_CODE ItemType Item_CODE TaxInclusiveCHK Status ReturnCHK ReturnQuantity ShippingStatus Quantity Cost DefaultPrice SalesPrice SalesFullPrice DiscountBeforeAmount DiscountAmount Amount Tax NoTAX batchDetails NoTAXReasonCode LINK_ID Memo BatchNo";
        const string ItemCols = "Item_CODE CategoryCode ItemGroup ParentsItemSection ParentsItemCode AdminStore PublicItem ItemType ItemName Standard Barcode UnitCode DESC1 DESC2 DESC3 Madein EBTSection RentalSection RentalType SerialMultiSection WeightType WeightCode WeightScale PeriodCircle MSRP DiscountUse PromotionCode PromotionValue InventoryState InventoryManage BarcodeType MessageCode PointUse PointRate CommisionProcessType CreateDate StyleCode StyleCode2 StyleCode3 StyleNameString StyleBarcodeString StyleStandardString Memo Reg_Employee Reg_Date HIDE OpenPrice expiryAddSall expiryAddReceiving MinimumStock MinimumStockRoal NotRefund StoreOutPrice StoreInPrice StoreInRateBracket StoreOutRateBracket";

        /// <summary>A row with every column of cols, "" unless named in "col=value ..." of values.</summary>
        static void Row(StandInDatabase db, string table, string cols, string values)
        {
            Dictionary<string, string> given = values.Split(' ').Select(v => v.Split('=')).ToDictionary(v => v[0], v => v[1]);
            db.AddRow(table, cols.Split(' ').SelectMany(c => new object[] { c, given.ContainsKey(c) ? given[c] : "" }).ToArray());
        }

        static PaddedDatabase Open()
        {
            TestDatabase.Open();
            PaddedDatabase db = new PaddedDatabase();
            VarDataLayer.AccessBackoffice = db;
            VarDataLayer.AccessPOS = db;
            LoginSystem.Instance.IsItemAllSearch = false;
            LoginSystem.Instance.GeneralMemberCode = "GEN";
            LoginPOS.Instance.StoreCode = "S1";
            LoginPOS.Instance.POSCode = "P1";
            LoginPOS.Instance.BillHDATE = "20260301";
            LoginPOS.Instance.MRA_Enabled = false;
            LoginEmployee.Instance.EmployeeSelectCode = "E01";
            Row(db, "TaxSalesH", "TaxSalesH_CODE TaxSalesHName TaxAdd Reg_Employee Reg_Date HIDE", "TaxSalesH_CODE=T1 TaxAdd=0");
            return db;
        }

        static int Count(StandInDatabase db, string table)
        {
            return db.Database.Tables[table]?.Rows.Count ?? 0;
        }

        [Fact]
        public void H1_Bill_is_saved_with_its_lines_and_payments()
        {
            PaddedDatabase db = Open();
            int sales = LoginPOS.Instance.SaleCount.SaleBasic;
            POSH posh = new POSH { Store_CODE = "S1", POS_CODE = "P1", BillType = "10", Customer_CODE = "GEN", Total = "10", RowState = E_RowState.Inserted };
            POSD line = new POSD { SNO = 1, ItemType = "I0101", Item_CODE = "I1", Quantity = "1", Amount = "10", RowState = E_RowState.Added };
            line.Item.RentalSection = "0";
            line.serialItemTransaction.Quantity = "1";
            line.POSDiscountList.Add(new POSDiscount { SNO = "1", DiscountValue = "1" });
            line.POSDCommissionList.Add(new POSDCommission { SNO = "1", CommissionAmount = "2" });
            posh.POSDList.Add(line);
            posh.POSACList.Add(new POSAC { SNO = 1, PaymentType = "CASH", PayAmount = "10", RowState = E_RowState.Added });

            new DLPOSH().SaveData(posh);

            DataRow header = db.Database.Tables["POSH"].Rows.Cast<DataRow>().Single();
            Assert.Equal("20260301", header["HDATE"]);
            Assert.Equal("E01", header["Reg_Employee"]);
            Assert.False(string.IsNullOrEmpty(posh.HNO));
            Assert.Equal(posh.HNO, line.HNO);
            foreach (string table in new[] { "POSD", "POSAC", "POSDiscount", "POSDCommission" })
                Assert.Equal(posh.HNO, db.Database.Tables[table].Rows.Cast<DataRow>().Single()["HNO"].ToString());
            Assert.Equal(posh.BillNumber, db.Database.Tables["SerialItemTransaction"].Rows[0]["BillNumber"].ToString());
            Assert.Equal(E_RowState.NoChanged, posh.RowState);
            Assert.Equal(E_RowState.Select, line.RowState);
            Assert.Equal(sales + 1, LoginPOS.Instance.SaleCount.SaleBasic);
        }
    }
}
