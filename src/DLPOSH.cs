/*
 * Turns sale bill headers (POSH) and their child records into stored-procedure commands, and turns
 * query results back into POSH objects. Query builders only fill a CommandParameter; the caller
 * runs it and passes it back to FillData(CommandParameter), which picks its reader by CommandText
 * and attaches payments, taxes, lines, vouchers and customer data in a fixed table order. Saving
 * is three ordered steps in SaveData: GetSaveParam builds the header command plus every child
 * command from RowState, ExecProc runs them as one list, and SetSaveParam copies the insert's
 * output parameters back and marks everything NoChanged. The Merge overloads attach child lists to
 * headers by matching bill key fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Linq;

namespace Retail.DataLayer
{
	/// <summary>
	/// ExecProc, ExecuteScalar and AccessLayer used below come from CDataLayerBase, so this class
	/// both builds commands and, in DeletePOSH, SaveData and HasSales, runs them itself.
	/// </summary>
	public class DLPOSH : CDataLayerBase
	{
		public DLPOSH()
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor and then assigns AccessLayer; the catch only
		/// rethrows, so any exception reaches the caller unchanged.
		/// </summary>
		public DLPOSH(IAccessLayer iaccesslayer)
			: this()
		{
			try
			{
				this.AccessLayer = iaccesslayer;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// sp_POSH_Get의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_POSH_Get(string storecode, string poscode, string hdate, string billtype, string hno)
		{
			try
			{
				// Only builds the command; the caller runs it and hands it to
				// FillData(CommandParameter), whose "sp_PB_POSH_Get" case expects several result
				// tables. The cast to Employee for the language field throws InvalidCastException
				// if LoginEmployee.Instance is another type, and the same cast is made in every
				// builder that sends @LanguageField.
				CommandParameter CP = new CommandParameter("sp_PB_POSH_Get");
				CP.AddParameter("@Store_CODE", storecode);
				CP.AddParameter("@POS_CODE", poscode);
				CP.AddParameter("@HDATE", hdate);
				CP.AddParameter("@BillType", billtype);
				CP.AddParameter("@HNO", hno);
				CP.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sp_POSH_GetList의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_POSH_GetList(string storecode, string poscode, string startdate, string enddate, 
			string billnumber, string customercode, string reg_employee, string toprow, string orderby, string usersql,
            string GetStoreCriditReceipts = "0", string GetHouseAccountReceipts = "0")
		{
			try
			{
				// Every argument is passed as given, with no ConvertUtil conversion, and the two
				// receipt flags default to "0" when the caller leaves them out. The result is read
				// through the list branch of FillData(CommandParameter).
				CommandParameter CP = new CommandParameter("sp_PB_POSH_GetList");
				CP.AddParameter("@Store_CODE", storecode);
				CP.AddParameter("@POS_CODE", poscode);
				CP.AddParameter("@StartDate", startdate);
				CP.AddParameter("@EndDate", enddate);
				CP.AddParameter("@BillNumber", billnumber);
				CP.AddParameter("@Customer_CODE", customercode);
				CP.AddParameter("@Reg_Employee", reg_employee);
				CP.AddParameter("@TopRow", toprow);
				CP.AddParameter("@OrderBy", orderby);
				CP.AddParameter("@UserSQL", usersql);
                CP.AddParameter("@GetStoreCriditReceipts", GetStoreCriditReceipts);
                CP.AddParameter("@GetHouseAccountReceipts", GetHouseAccountReceipts);

				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sp_POSH_GetListTM의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_POSH_GetListTM(string storecode, string poscode, string startdate, string enddate, string customertype, string customercode, string tmtype)
		{
			try
			{
				// Read back through the same list branch of FillData(CommandParameter), so each
				// result row must carry the columns FillData(DataRow) reads with dr["..."].
				CommandParameter CP = new CommandParameter("sp_PB_POSH_GetListTM");
				CP.AddParameter("@Store_CODE", storecode);
				CP.AddParameter("@POS_CODE", poscode);
				CP.AddParameter("@StartDate", startdate);
				CP.AddParameter("@EndDate", enddate);
				CP.AddParameter("@CustomerType", customertype);
				CP.AddParameter("@Customer_CODE", customercode);
				CP.AddParameter("@TMType", tmtype);

				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sp_PurchaseBatchExpirySale의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_PurchaseBatchExpirySale(POSD posd)
		{
			// Only the first entry of posd.Item.Batches is sent, so the item must have at least
			// one batch. GetSaveParam only calls this for lines with BatchNoS above zero and a
			// non-empty Batches list, and adds the command after the header and all other child
			// commands.
			CommandParameter CP = new CommandParameter("sp_PB_PurchaseBatchExpirySale");
			CP.AddParameter("@ItemCode", posd.Item_CODE);
			CP.AddParameter("@BatchNo", posd.Item.Batches[0].BatchNo);
			CP.AddParameter("@Qty", posd.Quantity);
			CP.AddParameter("@StoreCode", posd.Store_CODE);
			return CP;
		}

        /// <summary>
        /// sp_PurchaseBatchExpiryReturn의 CommandParameter생성
        /// </summary>
        public CommandParameter sp_PurchaseBatchExpiryReturn(POSD posd)
        {
            // Same four parameters and the same first-batch rule as sp_PurchaseBatchExpirySale,
            // sent to the return procedure.
            CommandParameter CP = new CommandParameter("sp_PB_PurchaseBatchExpiryReturn");
            CP.AddParameter("@ItemCode", posd.Item_CODE);
            CP.AddParameter("@BatchNo", posd.Item.Batches[0].BatchNo);
            CP.AddParameter("@Qty", posd.Quantity);
            CP.AddParameter("@StoreCode", posd.Store_CODE);
            return CP;
        }

		/// <summary>
		/// spView_POSH_Search의 CommandParameter생성
		/// </summary>
		public CommandParameter spView_POSH_Search(string storecode, string poscode, string billtype, string billnumber,
            string isbeforesearch, string starthdate, string endhdate, string customercode, string orderby, string isSequenceNo = "0")
		{
			try
			{
				CommandParameter CP = new CommandParameter("spView_PB_POSH_Search");
				// The store and POS codes sent here come from LoginPOS.Instance, the terminal that
				// is logged in, not from the storecode and poscode arguments; spView_POSH_Search2
				// sends the arguments to the same procedure.
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(LoginPOS.Instance.StoreCode));
				CP.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(LoginPOS.Instance.POSCode));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
				CP.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(billnumber));
				CP.AddParameter("@IsBeforeSearch", ConvertUtil.Instance.ToString(isbeforesearch));
				CP.AddParameter("@StartHDATE", ConvertUtil.Instance.ToString(starthdate));
				CP.AddParameter("@EndHDATE", ConvertUtil.Instance.ToString(endhdate));
				CP.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));
				CP.AddParameter("@OrderBy", ConvertUtil.Instance.ToString(orderby));
				CP.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                // isSequenceNo defaults to "0" and is sent without ConvertUtil.
                CP.AddParameter("@isSequenceNo", isSequenceNo);
				return CP;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter spView_POSH_SearchOrderList(string storecode, string poscodeSearch , string billtype, string billnumber,
            string isbeforesearch, string starthdate, string endhdate, string customercode, string orderby)
		{
			try
			{
				// Two POS codes go to the procedure: @POS_CODE_Search comes from the poscodeSearch
				// argument and @POS_CODE_Actual is always the logged-in terminal, while the store
				// is always LoginPOS.Instance.StoreCode.
				CommandParameter CP = new CommandParameter("spView_PB_POSH_SearchOrderList");
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(LoginPOS.Instance.StoreCode));
				CP.AddParameter("@POS_CODE_Search", ConvertUtil.Instance.ToString(poscodeSearch));
				CP.AddParameter("@POS_CODE_Actual", ConvertUtil.Instance.ToString(LoginPOS.Instance.POSCode));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
				CP.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(billnumber));
				CP.AddParameter("@IsBeforeSearch", ConvertUtil.Instance.ToString(isbeforesearch));
				CP.AddParameter("@StartHDATE", ConvertUtil.Instance.ToString(starthdate));
				CP.AddParameter("@EndHDATE", ConvertUtil.Instance.ToString(endhdate));
				CP.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));
				CP.AddParameter("@OrderBy", ConvertUtil.Instance.ToString(orderby));
				CP.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// spView_POSH_Get의 CommandParameter생성
		/// </summary>
		public CommandParameter spView_POSH_Get(string storecode, string poscode, string hdate, string billtype, string hno, string billnumber)
		{
			try
			{
				// The command is later read by the "spView_PB_POSH_Get" case of
				// FillData(CommandParameter), which walks a long fixed sequence of result tables;
				// changing what the procedure returns means changing that table order as well.
				CommandParameter CP = new CommandParameter("spView_PB_POSH_Get");
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
				CP.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
				CP.AddParameter("@HDATE", ConvertUtil.Instance.ToString(hdate));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
				CP.AddParameter("@HNO", ConvertUtil.Instance.ToString(hno));
				CP.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(billnumber));
				CP.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sp_POSH_Insert의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_POSH_Insert(POSH pOSH)
		{
			try
			{
				// The four key fields go in as plain input; HNO, BillNumber, Reg_Date and
				// SequenceNo are output parameters and LINK_ID is input-output, so the database
				// assigns them and SetSaveParam reads them back after execution.
				CommandParameter cp = new CommandParameter("sp_PB_POSH_Insert");

				cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(pOSH.Store_CODE));
				cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(pOSH.POS_CODE));
				cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(pOSH.HDATE));
				cp.AddParameter("@BillType", ConvertUtil.Instance.ToString(pOSH.BillType));
				// HNO is returned as NVarChar of length 6 and BillNumber as VarChar of length 22;
				// values longer than these sizes will not fit the output parameters.
				cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(pOSH.HNO), ParameterDirection.Output, SqlDbType.NVarChar, 6);
				cp.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(pOSH.BillNumber), ParameterDirection.Output, SqlDbType.VarChar, 22);
				cp.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(pOSH.Customer_CODE));
				cp.AddParameter("@MemberName", ConvertUtil.Instance.ToString(pOSH.MemberName));
				cp.AddParameter("@PhoneNumber", ConvertUtil.Instance.ToString(pOSH.PhoneNumber));
				cp.AddParameter("@Mobile", ConvertUtil.Instance.ToString(pOSH.Mobile));
				cp.AddParameter("@Mail", ConvertUtil.Instance.ToString(pOSH.Mail));
				cp.AddParameter("@MailChk", ConvertUtil.Instance.ToString(pOSH.MailChk));
				// SaleDueDate is parsed to a DateTime and formatted as DateOnly before sending, so
				// any time part held in the string is dropped. No @SaleDate is sent on insert,
				// unlike sp_POSH_Update.
				cp.AddParameter("@SaleDueDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(pOSH.SaleDueDate), DateUtil.DateTimeFormat.DateOnly));
				cp.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToInt32(pOSH.TaxLocation_CODE));
				cp.AddParameter("@Status", ConvertUtil.Instance.ToString(pOSH.Status));
				cp.AddParameter("@ReturnCHK", ConvertUtil.Instance.ToString(pOSH.ReturnCHK));
				cp.AddParameter("@ItemCost", ConvertUtil.Instance.ToDecimal(pOSH.ItemCost));
				cp.AddParameter("@ItemAmount", ConvertUtil.Instance.ToDecimal(pOSH.ItemAmount));
				cp.AddParameter("@DiscountAmount", ConvertUtil.Instance.ToDecimal(pOSH.DiscountAmount));
				cp.AddParameter("@VoucherAmount", ConvertUtil.Instance.ToDecimal(pOSH.VoucherAmount));
				cp.AddParameter("@ShipAmount", ConvertUtil.Instance.ToDecimal(pOSH.ShipAmount));
				cp.AddParameter("@ShipTax", ConvertUtil.Instance.ToDecimal(pOSH.ShipTax));
				cp.AddParameter("@Total", ConvertUtil.Instance.ToDecimal(pOSH.Total));
				cp.AddParameter("@TenderAmount", ConvertUtil.Instance.ToDecimal(pOSH.TenderAmount));
				cp.AddParameter("@CreditAmount", ConvertUtil.Instance.ToDecimal(pOSH.CreditAmount));
                cp.AddParameter("@StoreCreditPayment", ConvertUtil.Instance.ToDecimal(pOSH.StoreCreditPayment));
				cp.AddParameter("@DEPOSIT", ConvertUtil.Instance.ToDecimal(pOSH.Deposit));
				cp.AddParameter("@ChangeAmount", ConvertUtil.Instance.ToDecimal(pOSH.ChangeAmount));
				cp.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(pOSH.Amount));
				cp.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(pOSH.Tax));
				cp.AddParameter("@CreatePoint", ConvertUtil.Instance.ToDecimal(pOSH.CreatePoint));
				cp.AddParameter("@TaxCHK", ConvertUtil.Instance.ToString(pOSH.TaxCHK));
				cp.AddParameter("@CashCHK", ConvertUtil.Instance.ToString(pOSH.CashCHK));
				// LINK_ID is both sent and returned (NVarChar 28), so whatever the procedure
				// returns replaces the caller's value in SetSaveParam; the counters there compare
				// it with BillNumber.
				cp.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(pOSH.LINK_ID), ParameterDirection.InputOutput, SqlDbType.NVarChar, 28);
				cp.AddParameter("@BatchNumber", ConvertUtil.Instance.ToDecimal(pOSH.BatchNumber));
				cp.AddParameter("@Group_CODE", ConvertUtil.Instance.ToString(pOSH.Group_CODE));
				cp.AddParameter("@CommissionAmount", ConvertUtil.Instance.ToDecimal(pOSH.CommissionAmount));
				cp.AddParameter("@Note", ConvertUtil.Instance.ToString(pOSH.Note));
				cp.AddParameter("@Reg_Employee", ConvertUtil.Instance.ToString(pOSH.Reg_Employee));
				cp.AddParameter("@Reg_Date", ConvertUtil.Instance.ToString(pOSH.Reg_Date), ParameterDirection.Output, SqlDbType.DateTime, 30);
				cp.AddParameter("@HIDE", ConvertUtil.Instance.ToString(pOSH.HIDE));
				cp.AddParameter("@StandardCost", ConvertUtil.Instance.ToDecimal(pOSH.StandardCost));
				cp.AddParameter("@AvgCost", ConvertUtil.Instance.ToDecimal(pOSH.AvgCost));
				// SequenceNo is sent as Int64 but is an output parameter, so the value that counts
				// is the one read back in SetSaveParam.
				cp.AddParameter("@SequenceNo", ConvertUtil.Instance.ToInt64(pOSH.SequenceNo), ParameterDirection.Output, SqlDbType.BigInt);
                cp.AddParameter("@OrderStatus", ConvertUtil.Instance.ToString(pOSH.OrderStatus));
				// The command is kept on the POSH so SetSaveParam can read the output values after
				// ExecProc; only the insert path does this, and SetSaveParam reads them only when
				// RowState is still Inserted.
				pOSH.CommandParameter = cp;

				return cp;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unlike the other builders, this method runs its command at once instead of returning it,
		/// so it is not part of a SaveData command list.
		/// </summary>
		public void DeletePOSH(POSH posh, string IsDeletePosAccount = "0")
		{	
			try
			{
				CommandParameter cp = new CommandParameter("sp_PB_POSH_Delete");

				cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(posh.Store_CODE));
				cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(posh.POS_CODE));
				cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(posh.HDATE));
				cp.AddParameter("@BillType", ConvertUtil.Instance.ToString(posh.BillType));
				cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(posh.HNO));
                cp.AddParameter("@IsDeletePosAccount", ConvertUtil.Instance.ToString(IsDeletePosAccount));

				// When VarDataLayer.POSState is true the delete runs through
				// VarDataLayer.AccessPOS; otherwise it runs through this instance's ExecProc from
				// the base class.
				if (VarDataLayer.POSState)
				{
					VarDataLayer.AccessPOS.ExecProc(ref cp);
				}
				else
				{
					this.ExecProc(ref cp);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sp_POSH_Update의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_POSH_Update(POSH pOSH)
		{
			try
			{
				// No output parameters here: the bill keeps the HNO, BillNumber and LINK_ID it
				// already has, and the command is not stored on the POSH, so SetSaveParam copies
				// nothing back for a modified bill.
				CommandParameter cp = new CommandParameter("sp_PB_POSH_Update");

				cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(pOSH.Store_CODE));
				cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(pOSH.POS_CODE));
				cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(pOSH.HDATE));
				cp.AddParameter("@BillType", ConvertUtil.Instance.ToString(pOSH.BillType));
				cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(pOSH.HNO));
				cp.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(pOSH.BillNumber));
				// SaleDate and SaleDueDate go through BizUtil.MakeBillDate here, while
				// sp_POSH_Insert formats SaleDueDate with DateUtil and does not send SaleDate.
				cp.AddParameter("@SaleDate", BizUtil.Instance.MakeBillDate(pOSH.SaleDate));
				cp.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(pOSH.Customer_CODE));
				cp.AddParameter("@MemberName", ConvertUtil.Instance.ToString(pOSH.MemberName));
				cp.AddParameter("@PhoneNumber", ConvertUtil.Instance.ToString(pOSH.PhoneNumber));
				cp.AddParameter("@Mobile", ConvertUtil.Instance.ToString(pOSH.Mobile));
				cp.AddParameter("@Mail", ConvertUtil.Instance.ToString(pOSH.Mail));
				cp.AddParameter("@MailChk", ConvertUtil.Instance.ToString(pOSH.MailChk));
				cp.AddParameter("@SaleDueDate", BizUtil.Instance.MakeBillDate(pOSH.SaleDueDate));
				cp.AddParameter("@TaxLocation_CODE", ConvertUtil.Instance.ToInt32(pOSH.TaxLocation_CODE));
				cp.AddParameter("@Status", ConvertUtil.Instance.ToString(pOSH.Status));
				cp.AddParameter("@ReturnCHK", ConvertUtil.Instance.ToString(pOSH.ReturnCHK));
				cp.AddParameter("@ItemCost", ConvertUtil.Instance.ToDecimal(pOSH.ItemCost));
				cp.AddParameter("@ItemAmount", ConvertUtil.Instance.ToDecimal(pOSH.ItemAmount));
				cp.AddParameter("@DiscountAmount", ConvertUtil.Instance.ToDecimal(pOSH.DiscountAmount));
				cp.AddParameter("@VoucherAmount", ConvertUtil.Instance.ToDecimal(pOSH.VoucherAmount));
				cp.AddParameter("@ShipAmount", ConvertUtil.Instance.ToDecimal(pOSH.ShipAmount));
				cp.AddParameter("@ShipTax", ConvertUtil.Instance.ToDecimal(pOSH.ShipTax));
				cp.AddParameter("@Total", ConvertUtil.Instance.ToDecimal(pOSH.Total));
				cp.AddParameter("@TenderAmount", ConvertUtil.Instance.ToDecimal(pOSH.TenderAmount));
				cp.AddParameter("@CreditAmount", ConvertUtil.Instance.ToDecimal(pOSH.CreditAmount));
                cp.AddParameter("@StoreCreditPayment", ConvertUtil.Instance.ToDecimal(pOSH.StoreCreditPayment));
				cp.AddParameter("@DEPOSIT", ConvertUtil.Instance.ToDecimal(pOSH.Deposit));
				cp.AddParameter("@ChangeAmount", ConvertUtil.Instance.ToDecimal(pOSH.ChangeAmount));
				cp.AddParameter("@Amount", ConvertUtil.Instance.ToDecimal(pOSH.Amount));
				cp.AddParameter("@Tax", ConvertUtil.Instance.ToDecimal(pOSH.Tax));
				cp.AddParameter("@CreatePoint", ConvertUtil.Instance.ToDecimal(pOSH.CreatePoint));
				cp.AddParameter("@TaxCHK", ConvertUtil.Instance.ToString(pOSH.TaxCHK));
				cp.AddParameter("@CashCHK", ConvertUtil.Instance.ToString(pOSH.CashCHK));
				cp.AddParameter("@LINK_ID", ConvertUtil.Instance.ToString(pOSH.LINK_ID));
				cp.AddParameter("@BatchNumber", ConvertUtil.Instance.ToDecimal(pOSH.BatchNumber));
				cp.AddParameter("@Group_CODE", ConvertUtil.Instance.ToString(pOSH.Group_CODE));
				cp.AddParameter("@CommissionAmount", ConvertUtil.Instance.ToDecimal(pOSH.CommissionAmount));
				cp.AddParameter("@Note", ConvertUtil.Instance.ToString(pOSH.Note));
				// The registering employee is always the currently logged-in one, read from
				// LoginEmployee.Instance rather than from pOSH.Reg_Employee.
				cp.AddParameter("@Reg_Employee", LoginEmployee.Instance.EmployeeSelectCode);
				cp.AddParameter("@HIDE", ConvertUtil.Instance.ToString(pOSH.HIDE));
				cp.AddParameter("@StandardCost", ConvertUtil.Instance.ToDecimal(pOSH.StandardCost));
				cp.AddParameter("@AvgCost", ConvertUtil.Instance.ToDecimal(pOSH.AvgCost));
				cp.AddParameter("@OrderStatus", ConvertUtil.Instance.ToString(pOSH.OrderStatus));

				return cp;
			}
			catch
			{
				throw;
			}
		}

		public CommandParameter sp_POSHPOINT_Update(POSH pOSH)
		{
			try
			{
				// Sends only the bill key, the customer contact fields, CreatePoint and the
				// logged-in employee, so amounts, status and lines are left as they are.
				CommandParameter cp = new CommandParameter("sp_PB_POSHPOINT_Update");

				cp.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(pOSH.Store_CODE));
				cp.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(pOSH.POS_CODE));
				cp.AddParameter("@HDATE", ConvertUtil.Instance.ToString(pOSH.HDATE));
				cp.AddParameter("@BillType", ConvertUtil.Instance.ToString(pOSH.BillType));
				cp.AddParameter("@HNO", ConvertUtil.Instance.ToString(pOSH.HNO));
				cp.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(pOSH.Customer_CODE));
				cp.AddParameter("@MemberName", ConvertUtil.Instance.ToString(pOSH.MemberName));
				cp.AddParameter("@PhoneNumber", ConvertUtil.Instance.ToString(pOSH.PhoneNumber));
				cp.AddParameter("@Mobile", ConvertUtil.Instance.ToString(pOSH.Mobile));
				cp.AddParameter("@Mail", ConvertUtil.Instance.ToString(pOSH.Mail));
				cp.AddParameter("@MailChk", ConvertUtil.Instance.ToString(pOSH.MailChk));
				cp.AddParameter("@CreatePoint", ConvertUtil.Instance.ToDecimal(pOSH.CreatePoint));
				cp.AddParameter("@Reg_Employee", LoginEmployee.Instance.EmployeeSelectCode);


				return cp;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// spView_POSH_Search2의 CommandParameter생성
		/// </summary>
		public CommandParameter spView_POSH_Search2(string storecode, string poscode, string billtype, string billnumber,
            string isbeforesearch, string starthdate, string endhdate, string customercode, string orderby)
		{
			try
			{
				// Same procedure as spView_POSH_Search, but store and POS come from the arguments
				// rather than the logged-in terminal, and @isSequenceNo is not sent. Its result
				// goes through the same list branch of FillData(CommandParameter).
				CommandParameter CP = new CommandParameter("spView_PB_POSH_Search");
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
				CP.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
				CP.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(billnumber));
				CP.AddParameter("@IsBeforeSearch", ConvertUtil.Instance.ToString(isbeforesearch));

				CP.AddParameter("@StartHDATE", ConvertUtil.Instance.ToString(starthdate));
				CP.AddParameter("@EndHDATE", ConvertUtil.Instance.ToString(endhdate));
				CP.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));
				CP.AddParameter("@OrderBy", ConvertUtil.Instance.ToString(orderby));
				CP.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// spView_POSH_Search3의 CommandParameter생성
		/// </summary>
		public CommandParameter spView_POSH_Search3(string storecode, string poscode, string billtype, string HNO, string HDATE, string customercode)
		{
			try
			{
				// Looks up a single bill by store, POS, bill type, HNO and HDATE, with the
				// customer code as an extra parameter.
				CommandParameter CP = new CommandParameter("spView_PB_POSH_Search3");
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
				CP.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
				CP.AddParameter("@HNO", ConvertUtil.Instance.ToString(HNO));
				CP.AddParameter("@HDATE", ConvertUtil.Instance.ToString(HDATE));
				CP.AddParameter("@Customer_CODE", ConvertUtil.Instance.ToString(customercode));
				CP.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);

				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sp_PB_POSH_Get_BY_LINK_ID의 CommandParameter생성
		/// </summary>
		public CommandParameter sp_PB_POSH_Get_BY_LINK_ID(string storecode, string poscode, string billtype, string LINK_ID)
		{
			try
			{
				// LINK_ID is passed as given, while the other three values go through
				// ConvertUtil.ToString.
				CommandParameter CP = new CommandParameter("sp_PB_POSH_Get_BY_LINK_ID");
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
				CP.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
				CP.AddParameter("@LINK_ID", LINK_ID);
				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// spView_POSH_Invoice_Get의 CommandParameter생성
		/// </summary>	
		public CommandParameter spView_POSH_Invoice_Get(string storecode, string poscode, string startDate, string endDate, string billtype)
		{
			try
			{
				// The procedure run is sp_PB_POSH_Invoice_Get even though the method name starts
				// with spView.
				CommandParameter CP = new CommandParameter("sp_PB_POSH_Invoice_Get");
				CP.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
				CP.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
				CP.AddParameter("@StartDate", ConvertUtil.Instance.ToString(startDate));
				CP.AddParameter("@EndDate", ConvertUtil.Instance.ToString(endDate));
				CP.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));

				return CP;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// POSH 데이터를 ValueObject로 변환
		/// </summary>
		/// <param name="dr">POSH데이터를 가지고 있는 DataRow</param>
		public POSH FillData(DataRow dr)
		{
			try
			{
				// A null row gives a null POSH, so FillData(DataTable) can add null entries only
				// if a table contains null rows.
				if (dr == null) return null;
				POSH posh = new POSH();

				// Fields read with dr["..."] must exist in the result table or the indexer throws;
				// the optional and joined fields below are read through DataRowFieldValue or after
				// a Columns.Contains check.
				posh.Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]);
				posh.POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]);
				posh.HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]);
				// FORMAT_HDATE is parsed and then written with ToShortDateString, which follows
				// the current thread culture, so its text differs between machine locales.
				posh.FORMAT_HDATE = DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FORMAT_HDATE")).ToShortDateString();
				posh.BillType = ConvertUtil.Instance.ToString(dr["BillType"]);
				posh.HNO = ConvertUtil.Instance.ToString(dr["HNO"]);
				posh.BillNumber = ConvertUtil.Instance.ToString(dr["BillNumber"]);
				posh.SaleDate = ConvertUtil.Instance.ToString(dr["SaleDate"]);
				posh.Customer_CODE = ConvertUtil.Instance.ToString(dr["Customer_CODE"]);
				posh.MemberName = ConvertUtil.Instance.DataRowFieldValue(dr, "MemberName");
				// An empty member name is replaced by the text LoginLanguage returns for key
				// "5206", so the display never shows a blank name.
				if (posh.MemberName == "") posh.MemberName = LoginLanguage.Instance.GetValue("5206");
				posh.PhoneNumber = ConvertUtil.Instance.DataRowFieldValue(dr, "PhoneNumber");
				posh.Mobile = ConvertUtil.Instance.DataRowFieldValue(dr, "Mobile");
				posh.Mail = ConvertUtil.Instance.DataRowFieldValue(dr, "Mail");
				posh.MailChk = ConvertUtil.Instance.DataRowFieldValue(dr, "MailChk");
				// SaleDueDate is parsed and reformatted to DateOnly, the same form sp_POSH_Insert
				// sends, so a loaded bill can be saved again without changing its format.
				posh.SaleDueDate = DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "SaleDueDate")), DateUtil.DateTimeFormat.DateOnly);
				posh.TaxLocation_CODE = ConvertUtil.Instance.ToString(dr["TaxLocation_CODE"]);
				posh.Status = ConvertUtil.Instance.ToString(dr["Status"]);
				posh.ReturnCHK = ConvertUtil.Instance.ToString(dr["ReturnCHK"]);
				posh.ItemCost = ConvertUtil.Instance.ToString(dr["ItemCost"]);
				posh.ItemAmount = ConvertUtil.Instance.ToString(dr["ItemAmount"]);
				posh.DiscountAmount = ConvertUtil.Instance.ToString(dr["DiscountAmount"]);
				posh.VoucherAmount = ConvertUtil.Instance.ToString(dr["VoucherAmount"]);
				posh.ShipAmount = ConvertUtil.Instance.ToString(dr["ShipAmount"]);
				posh.Total = ConvertUtil.Instance.ToString(dr["Total"]);
				posh.TenderAmount = ConvertUtil.Instance.ToString(dr["TenderAmount"]);
				posh.Amount = ConvertUtil.Instance.ToString(dr["Amount"]);
				posh.CreditAmount = ConvertUtil.Instance.ToString(dr["CreditAmount"]);
                posh.StoreCreditPayment = ConvertUtil.Instance.ToString(dr["StoreCreditPayment"]);
				posh.Deposit = ConvertUtil.Instance.ToString(dr["Deposit"]);
				posh.ChangeAmount = ConvertUtil.Instance.ToString(dr["ChangeAmount"]);
				posh.Tax = ConvertUtil.Instance.ToString(dr["Tax"]);
				posh.CreatePoint = ConvertUtil.Instance.ToString(dr["CreatePoint"]);
				posh.TaxCHK = ConvertUtil.Instance.ToString(dr["TaxCHK"]);
				posh.CashCHK = ConvertUtil.Instance.ToString(dr["CashCHK"]);
				posh.LINK_ID = ConvertUtil.Instance.ToString(dr["LINK_ID"]);
				posh.Group_CODE = ConvertUtil.Instance.ToString(dr["Group_CODE"]);
				posh.CommissionAmount = ConvertUtil.Instance.ToString(dr["CommissionAmount"]);
				posh.Note = ConvertUtil.Instance.ToString(dr["Note"]);
				posh.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
				posh.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
				posh.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);
				posh.NetSales = ConvertUtil.Instance.DataRowFieldValue(dr, "NetSales");
				posh.TotalSales = ConvertUtil.Instance.DataRowFieldValue(dr, "TotalSales");
				// AmountTax is computed here, not read: Amount "100.00" and Tax "8.25" become
				// 108.25 and are stored back as a string.
				posh.AmountTax = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(posh.Amount) + ConvertUtil.Instance.ToDecimal(posh.Tax));
				posh.PaymentCash = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCash");
				posh.PaymentCard = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCard");
				posh.PaymentETC = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentETC");
				posh.PaymentCheck = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCheck");
				posh.PaymentDebit = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentDebit");
                posh.PaymentStoreCredit = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentStoreCredit");
				posh.PaymentPoint = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentPoint");
				posh.PaymentGift = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentGift");
				posh.PaymentEBT = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentEBT");
                posh.PaymentBank = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentBank");
                posh.PaymentHouseAcct = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentHouseAcct");
                posh.PaymentExtra = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentExtra");
				posh.PaymentOfflineCard = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentOfflineCard");
				posh.PaymentCardTotal = ConvertUtil.Instance.DataRowFieldValue(dr, "PaymentCardTotal");
				posh.StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName");
				posh.POSName = ConvertUtil.Instance.DataRowFieldValue(dr, "POSName");
				posh.FormatHDATE = ConvertUtil.Instance.ToDateTime(ConvertUtil.Instance.DataRowFieldValue(dr, "FormatHDATE"));
				// BillTypeName is looked up from the BillType code with
				// UnitCode<POSH.UnitCodeBillType>, not read from the row.
				posh.BillTypeName = UnitCode<POSH.UnitCodeBillType>.Name(posh.BillType);
                // For the general member code set in LoginSystem, CustomerName is left empty even
                // if the row holds a name.
                posh.CustomerName = posh.Customer_CODE==LoginSystem.Instance.GeneralMemberCode ? "" : ConvertUtil.Instance.DataRowFieldValue(dr, "CustomerName");
				posh.TaxLocationName = ConvertUtil.Instance.DataRowFieldValue(dr, "TaxLocationName");
				posh.Reg_EmployeeName = ConvertUtil.Instance.DataRowFieldValue(dr, "Reg_EmployeeName");
				posh.CheckBool = ConvertUtil.Instance.DataRowFieldValue(dr, "CheckBool");
				posh.TMStatus = ConvertUtil.Instance.DataRowFieldValue(dr, "TMStatus");
				posh.StandardCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "StandardCost"));
				posh.AvgCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "AvgCost"));

				posh.LastBuyingPrice = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.DataRowFieldValue(dr, "LastBuyingPrice"));
				posh.TotalShipAmount = ConvertUtil.Instance.ToString(ConvertUtil.Instance.DataRowFieldValue(dr, "TotalShipAmount"));

				posh.SequenceNo = ConvertUtil.Instance.DataRowFieldValue(dr, "SequenceNo");
				posh.StupidTerminalIdSeperatedByDash = ConvertUtil.Instance.DataRowFieldValue(dr, "StupidTerminalIdSeperatedByDash");

				// AccountName and BackOfficePayment are null, not empty, when the result table has
				// no such column, so callers can tell "not returned" from "blank".
				posh.AccountName = dr.Table.Columns.Contains("AccountName") ? ConvertUtil.Instance.ToString(dr["AccountName"]) : null;
				posh.BackOfficePayment = dr.Table.Columns.Contains("BackOfficePayment") ? ConvertUtil.Instance.ToString(dr["BackOfficePayment"]) : null;
		
				// A freshly read bill is NoChanged, so GetSaveParam returns an empty list for it
				// until a caller sets Inserted or Modified.
				posh.RowState = E_RowState.NoChanged;

				return posh;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// DataTable으로 POSH 데이터를  List<POSH>으로 변환
		/// </summary>
		/// <param name="dt">POSH데이터를 가지고 있는 DataTable</param>
		public List<POSH> FillData(DataTable dt)
		{
			try
			{
				// Rows keep the table's order; an empty table gives an empty list, never null.
				List<POSH> pOSHList = new List<POSH>();

				foreach (DataRow dr in dt.Rows)
				{
					pOSHList.Add(FillData(dr));
				}

				return pOSHList;
			}
			catch
			{
				throw;
			}
		}

		public object FillData(CommandParameter commandparameter)
		{
			try
			{
				// The reader is picked by the procedure name that the builder set in CommandText;
				// each case depends on the tables that procedure returns and their order.
				string ProcedureName = commandparameter.CommandText;
				switch (ProcedureName)
				{
					case "sp_PB_POSH_Get":
						// Takes the first header row; if table 0 has no rows, indexing [0] throws
						// before any child table is read.
						POSH posh = FillData(commandparameter.DataSet.Tables[0])[0];
						
						// Tables 1, 2, 4, 5 and 6 are assigned straight to this one bill, without
						// the key matching the Merge overloads do; table 3 is not read in this
						// case.
						posh.POSACList = new DLPOSAC().FillData(commandparameter.DataSet.Tables[1]);
						posh.POSTAXList = new DLPOSTAX().FillData(commandparameter.DataSet.Tables[2]);
						List<SHIPINFOMATION> sHIPINFOMATIONList = new DLSHIPINFORMATION().FillData(commandparameter.DataSet.Tables[4]);
						// Only the first shipping row is used, and when there is none the bill
						// keeps the SHIPINFOMATION object it was created with.
						if(sHIPINFOMATIONList.Count>0)
							posh.SHIPINFOMATION = sHIPINFOMATIONList[0];

						posh.VoucherEntryList = new DLVoucherEntry().FillData(commandparameter.DataSet.Tables[5]);
						posh.POSDList = new DLPOSD().FillData(commandparameter.DataSet.Tables[6], false,false,false);

						return posh;


					case "spView_PB_POSH_Get":

						// i walks the result tables in the order the procedure returns them; every
						// read below advances it, so inserting or removing a read moves every
						// later table.
						int i = 0;
						List<POSH> POSHList = FillData(commandparameter.DataSet.Tables[i++]);

						List<POSAC> PosacList = new DLPOSAC().FillData(commandparameter.DataSet.Tables[i++]);
						// Merge matches payments and taxes to headers by key fields, so any header
						// rows in table 0 receive only their own children.
						Merge(POSHList, PosacList);

						List<POSTAX> PostaxList = new DLPOSTAX().FillData(commandparameter.DataSet.Tables[i++]);
						Merge(POSHList, PostaxList);

						List<SHIPINFOMATION> shipinfomationlist = new DLSHIPINFORMATION().FillData(commandparameter.DataSet.Tables[i++]);
						Merge(POSHList, shipinfomationlist);

						List<POSD> posdList;
						DLPOSD dlPOSD;
						{

							dlPOSD = new DLPOSD();
							posdList = dlPOSD.FillData(commandparameter.DataSet.Tables[i++],false,false,false);
							// Lines are attached to headers first; discounts, commissions and
							// serial transactions are then merged into the same posdList objects,
							// so the headers see them through their line lists.
							Merge(POSHList, posdList);

							List<POSDiscount> posdiscountlist = new DLPOSDiscount().FillData(commandparameter.DataSet.Tables[i++]);
							dlPOSD.Merge(posdList, posdiscountlist);

							DLItemCommission dlItemCommission = new DLItemCommission();
							List<ItemCommission> itemCommissionList = dlItemCommission.FillData(commandparameter.DataSet.Tables[i++]);
							// Item commissions are merged into the Item of each line, one line at
							// a time, from a single list read once.
							posdList.ForEach(delegate(POSD P)
							{
								dlItemCommission.Merge(P.Item, itemCommissionList);

							});

							List<POSDCommission> posdcommissionlist = new DLPOSDCommission().FillData(commandparameter.DataSet.Tables[i++]);
							dlPOSD.Merge(posdList, posdcommissionlist);

							List<SerialItemTransaction> serialItemTransactionList = new DLSerialItemTransaction().FillData(commandparameter.DataSet.Tables[i++]);
							dlPOSD.Merge(posdList, serialItemTransactionList);
						}

						// Vouchers come after the line-level tables, and rentals after them, which
						// are merged into the lines rather than the headers.
						List<VoucherEntry> voucherEntryList = new DLVoucherEntry().FillData(commandparameter.DataSet.Tables[i++]);
						Merge(POSHList, voucherEntryList);

						List<Rental> rentalList = new DLRental().FillData(commandparameter.DataSet.Tables[i++]);
						dlPOSD.Merge(posdList, rentalList);

						DLPOSH_EINVOICE dlPOSH_EINVOICE = new DLPOSH_EINVOICE();
						List<POSH_EINVOICE> POSH_EINVOICEList = dlPOSH_EINVOICE.FillData(commandparameter.DataSet.Tables[i++]);
						dlPOSH_EINVOICE.Merge(POSHList, POSH_EINVOICEList);

						// Customer tables are read only when there is a header and its customer is
						// not the general member; for general members i stops here and any later
						// tables are not read.
						if (POSHList.Count > 0 && POSHList[0].Customer_CODE != LoginSystem.Instance.GeneralMemberCode)
						{
							// Customer and CustomerSaleTotal are both built from table i, so i
							// advances once for the pair; the policy and shipping-address tables
							// follow it.
							List<Customer> customerList = (List<Customer>)new DLCustomer(AccessLayer).FillData(commandparameter.DataSet.Tables[i]);
							List<CustomerSaleTotal> customersaletotalList = (List<CustomerSaleTotal>)new DLCustomerSaleTotal().FillData(commandparameter.DataSet.Tables[i++]);
							new DLPOSMain().Merge(customerList, customersaletotalList);

							List<CustomerPolicy> customerpolicyList = (List<CustomerPolicy>)new DLCustomerPolicy().FillData(commandparameter.DataSet.Tables[i++]);
							new DLPOSMain().Merge(customerList, customerpolicyList);

							List<ShippingAddress> shippingaddressList = (List<ShippingAddress>)new DLShippingAddress().FillData(commandparameter.DataSet.Tables[i++]);
							new DLPOSMain().Merge(customerList, shippingaddressList);

							// Assumes the customer table has at least one row; an empty table
							// makes customerList[0] throw.
							POSHList[0].Customer = customerList[0];
						}
						// With no header row the case returns null, and CreatePOSDDummy is not
						// run.
						if (POSHList.Count == 0) return null;
						// Dummy lines for gift vouchers and credit payments are added to the first
						// bill's lines before it is returned.
						CreatePOSDDummy(POSHList[0]);
						return POSHList[0];

					case "spView_PB_POSH_Search":
					
					case "sp_PB_POSH_GetList":
					case "sp_PB_POSH_GetListTM":
					case "spView_PB_POSH_SearchOrderList":
						// All four list procedures return only a header table, so each gives a
						// List<POSH> with no children attached.
						return this.FillData(commandparameter.DataSet.Tables[0]);
					default:
						// Any procedure name not listed above throws, including commands built by
						// sp_PB_POSH_Get_BY_LINK_ID or spView_POSH_Invoice_Get.
						throw new UTongException("Procedure Name different");
				}
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Builds, without running them, the commands to save a bill and all its children, in an
		/// order where the header command comes first and each child builder receives it. Inserted
		/// and Modified are handled; any other RowState gives an empty list.
		/// </summary>
		public List<CommandParameter> GetSaveParam(POSH posh)
		{
			try
			{
				List<CommandParameter> cmdParamList = new List<CommandParameter>();

				switch (posh.RowState)
				{
					case E_RowState.Inserted:
						// Children are marked Inserted before any child builder runs, so a new
						// bill re-inserts every line, payment, tax, voucher and shipping row
						// whatever state they had.
						ChangeValueObjectStateForInserting(posh);
						// HDATE and the employee must be set before sp_POSH_Insert, because it
						// copies them into the parameters at that moment; HDATE comes from
						// LoginPOS rather than the caller.
						posh.HDATE = Object.LoginPOS.Instance.GetBillHDATE();
						posh.Reg_Employee = LoginEmployee.Instance.EmployeeSelectCode;
						CommandParameter poshParam = sp_POSH_Insert(posh);
						cmdParamList.Add(poshParam);

                        // An e-invoice row is added only for bills whose BillType equals
                        // SaleBasic.Value while LoginPOS.Instance.MRA_Enabled is true; its command
                        // follows the header directly.
                        if (posh.BillType == POSH.UnitCodeBillType.SaleBasic.Value && LoginPOS.Instance.MRA_Enabled)
                        {
                            posh.POSH_EINVOICE.Store_CODE = posh.Store_CODE;
                            posh.POSH_EINVOICE.POS_CODE = posh.POS_CODE;
                            posh.POSH_EINVOICE.HDATE = posh.HDATE;
                            posh.POSH_EINVOICE.BillType = posh.BillType;
                            posh.POSH_EINVOICE.COUNTRY_CODE = "MRA";
                            // The new e-invoice record is given the header's key fields and starts
                            // with ReportStatus and Status "0".
                            posh.POSH_EINVOICE.ReportStatus = 0.ToString();
                            posh.POSH_EINVOICE.Status = 0.ToString();
                            // RowState is reset to None and then set to Inserted, the same
                            // two-step pattern used for every child state change in this class.
                            posh.POSH_EINVOICE.RowState = E_RowState.None;
                            posh.POSH_EINVOICE.RowState = E_RowState.Inserted;

                            DLPOSH_EINVOICE dlposheinvoice = new DLPOSH_EINVOICE();
                            cmdParamList.Add(dlposheinvoice.Param_Insert(poshParam, posh.POSH_EINVOICE));
                        }

						// Lines come before vouchers, payments, taxes, shipping, reason codes and
						// layaways; batch flags are added last, after all of them.
						cmdParamList.AddRange(new DLPOSD().GetSaveParam(poshParam, posh.POSDList));
						posh.VoucherEntryList.ForEach(delegate(VoucherEntry VouchEntry)
						{
							// Vouchers with ProcessType "0" take the bill's customer code before
							// their command is built, so they are saved under the bill's customer.
							if (VouchEntry.ProcessType.Equals("0"))
							{
								VouchEntry.Customer_CODE = posh.Customer_CODE;
							}
							cmdParamList.Add(new DLVoucherEntry().GetSaveParam(poshParam, VouchEntry));
						});
						cmdParamList.AddRange(new DLPOSAC().GetSaveParam(poshParam, posh.POSACList));
						cmdParamList.AddRange(new DLPOSTAX().GetSaveParam(poshParam, posh.POSTAXList));
						// The shipping row is saved only when it lists lines of its own.
						if (!posh.SHIPINFOMATION.POSDList.Count.Equals(0))
						{
							cmdParamList.Add(new DLSHIPINFORMATION().GetSaveParam(poshParam, posh.SHIPINFOMATION));
						}
						cmdParamList.AddRange(new DLReasonCodeTransaction().GetSaveParam(poshParam, posh.ReasonCodeTransactionList));
						cmdParamList.AddRange(new DLLayaway().GetSaveParam(poshParam, posh.LayawayList));

                        //POSH업데이트가 되기 전에 Batch가 이미판매되었음을 Flag Update
                        if (posh.POSDList.Any(m=> m.BatchNoS > 0 && m.Item.Batches.Count>0))
                        {
                            // One batch-sale command per line that has a positive BatchNoS and at
                            // least one batch, each using that item's first batch.
                            foreach (var posd in posh.POSDList.Where(m => m.BatchNoS > 0 && m.Item.Batches.Count > 0))
                            {
                                CommandParameter BatchParam = sp_PurchaseBatchExpirySale(posd);
                                cmdParamList.Add(BatchParam);
                            }
                        }              
						break;
					case E_RowState.Modified:
						// A modified bill keeps its HDATE and children keep their own states; only
						// the employee is refreshed, and sp_POSH_Update then sends the logged-in
						// employee directly.
						posh.Reg_Employee = LoginEmployee.Instance.EmployeeSelectCode;
						CommandParameter PoshParam = sp_POSH_Update(posh);
						cmdParamList.Add(PoshParam);
						cmdParamList.AddRange(new DLPOSD().GetSaveParam(PoshParam, posh.POSDList));
						posh.VoucherEntryList.ForEach(delegate(VoucherEntry VouchEntry)
						{
							if (VouchEntry.ProcessType.Equals("0"))
							{
								VouchEntry.Customer_CODE = posh.Customer_CODE;
							}
							cmdParamList.Add(new DLVoucherEntry().GetSaveParam(PoshParam, VouchEntry));
						});
						cmdParamList.AddRange(new DLPOSAC().GetSaveParam(PoshParam, posh.POSACList));

						// First pass: every tax row is marked Deleted and emitted, so all existing
						// tax rows for the bill are removed before the second pass re-adds the
						// ones still needed.
						for (int i = 0; i < posh.POSTAXList.Count; i++)
						{
							posh.POSTAXList[i].RowState = E_RowState.None;
							posh.POSTAXList[i].RowState = E_RowState.Deleted;
						}

						cmdParamList.AddRange(new DLPOSTAX().GetSaveParam(PoshParam, posh.POSTAXList));

						// Taxes whose SNO still matches a line in POSDList that is not marked
						// Delete are re-inserted; the rest are emitted as Deleted again. For
						// example, with taxes for SNO 1, 2 and 3 and lines 1 and 3 left, the first
						// pass deletes 1, 2 and 3, and this pass inserts 1 and 3 and deletes 2.
						for (int postax = 0; postax < posh.POSTAXList.Count; postax++)
						{
							if (posh.POSDList.FindIndex(delegate(POSD x) { return x.SNO == posh.POSTAXList[postax].SNO && x.RowState != E_RowState.Delete; }) != -1)
							{
								posh.POSTAXList[postax].RowState = E_RowState.None;
								posh.POSTAXList[postax].RowState = E_RowState.Inserted;
							}
							else
							{
								posh.POSTAXList[postax].RowState = E_RowState.None;
								posh.POSTAXList[postax].RowState = E_RowState.Deleted;
							}
						}
						cmdParamList.AddRange(new DLPOSTAX().GetSaveParam(PoshParam, posh.POSTAXList));
						// Shipping information is saved again only when it has lines, matching the
						// insert path.
						if (posh.SHIPINFOMATION.POSDList.Count > 0)
						{
							cmdParamList.Add(new DLSHIPINFORMATION().GetSaveParam(PoshParam, posh.SHIPINFOMATION));
						}
						cmdParamList.AddRange(new DLReasonCodeTransaction().GetSaveParam(PoshParam, posh.ReasonCodeTransactionList));
						cmdParamList.AddRange(new DLLayaway().GetSaveParam(PoshParam, posh.LayawayList));
						break;
				}
				return cmdParamList;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Must run after ExecProc has executed the list from GetSaveParam, because it reads the
		/// output values stored on posh.CommandParameter by sp_POSH_Insert. Both Inserted and
		/// Modified bills end NoChanged.
		/// </summary>
		public void SetSaveParam(POSH posh)
		{
			try
			{
				if (posh.RowState == E_RowState.Inserted)
				{
					// Output values are copied back only for an Inserted bill; each read casts
					// posh.CommandParameter, so it must hold the insert command.
					posh.HNO = ((CommandParameter)posh.CommandParameter).GetParameterValue("@HNO");
					posh.BillNumber = ((CommandParameter)posh.CommandParameter).GetParameterValue("@BillNumber");
					posh.LINK_ID = ((CommandParameter)posh.CommandParameter).GetParameterValue("@LINK_ID");
					posh.Reg_Date = ((CommandParameter)posh.CommandParameter).GetParameterValue("@Reg_Date");
					posh.Reg_EmployeeName = LoginEmployee.Instance.EmployeeSelectName;
                    posh.SequenceNo = ((CommandParameter)posh.CommandParameter).GetParameterValue("@SequenceNo");
					
					// The new HNO is copied to lines and payments only; other children keep
					// whatever HNO they had.
					posh.POSDList.ForEach(delegate(POSD posd) { posd.HNO = posh.HNO; });
					posh.POSACList.ForEach(delegate(POSAC posac) { posac.HNO = posh.HNO; });
					
					// Per-terminal counters in LoginPOS.Instance.SaleCount go up by bill type:
					// "10" always adds one to SaleBasic.
					switch (posh.BillType.ToString())
					{
						case "10":
							Object.LoginPOS.Instance.SaleCount.SaleBasic += 1;
							break;
						case "12":
							if (posh.RowState == E_RowState.Modified && posh.Status.Equals("1"))
							{
								Object.LoginPOS.Instance.SaleCount.Reserve -= 1;
							}
							else
							{
								Object.LoginPOS.Instance.SaleCount.Reserve += 1;
							}
							break;
						case "14":
							// For types "14", "16", "17" and "18" the counter rises only when the
							// returned BillNumber equals LINK_ID; a bill that carries another
							// bill's LINK_ID is not counted.
							if (posh.BillNumber.Equals(posh.LINK_ID))
							{
								Object.LoginPOS.Instance.SaleCount.LayAway += 1;
							}
							break;
						case "16":
							if (posh.BillNumber.Equals(posh.LINK_ID))
							{
								Object.LoginPOS.Instance.SaleCount.Rental += 1;
							}
							break;
						case "17":
							if (posh.BillNumber.Equals(posh.LINK_ID))
							{
								Object.LoginPOS.Instance.SaleCount.Purchase += 1;
							}
							break;
						case "18":
							if (posh.BillNumber.Equals(posh.LINK_ID))
							{
								Object.LoginPOS.Instance.SaleCount.Order += 1;
							}
							break;
					}
				}
				// The header becomes NoChanged, then each child list runs its own SetSaveParam;
				// the e-invoice step runs for every bill, whether or not an e-invoice command was
				// built.
				posh.RowState = E_RowState.NoChanged;
				new DLPOSD().SetSaveParam(posh.POSDList);
				new DLPOSAC().SetSaveParam(posh.POSACList);
				new DLPOSTAX().SetSaveParam(posh.POSTAXList);
				new DLReasonCodeTransaction().SetSaveParam(posh.ReasonCodeTransactionList);
				new DLLayaway().SetSaveParam(posh.LayawayList);
                new DLPOSH_EINVOICE().SetSaveParam(posh.POSH_EINVOICE);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Adds display-only POSD lines to a loaded bill: one per gift voucher and one each for a
		/// nonzero credit amount or store credit payment. These lines are not in the line table
		/// read from the database.
		/// </summary>
		private void CreatePOSDDummy(POSH posh)
		{
			try
			{
				foreach (VoucherEntry voucherentry in posh.VoucherEntryList)
				{
					// Only vouchers with VoucherType "G" get a line, and those with ProcessType
					// "2" are skipped.
					if (voucherentry.VoucherType != "G") continue;
					if (voucherentry.ProcessType == "2") continue;

					POSD dummyposd = new DLPOSD().MakePOSDByVoucherEntry(voucherentry);
					// The dummy line takes the voucher's SerialNo as its SNO, so it can share an
					// SNO with a real line if the numbers overlap.
					dummyposd.SNO = ConvertUtil.Instance.ToInt32(voucherentry.SerialNo);
					posh.POSDList.Add(dummyposd);
				}
				// A credit amount of 0, or text that converts to 0, adds no line; negative amounts
				// still add one.
				if (ConvertUtil.Instance.ToDecimal(posh.CreditAmount) != 0)
				{
					POSD dummyCreditposd = new DLPOSD().GetReceiveCredit(posh.Customer_CODE, posh.CreditAmount, posh.BillType, POSD.E_ItemKind.AccountRec);
					posh.POSDList.Add(dummyCreditposd);
				}

                if (ConvertUtil.Instance.ToDecimal(posh.StoreCreditPayment) != 0)
				{
					POSD dummyStoreCreditposd = new DLPOSD().GetReceiveCredit(posh.Customer_CODE, posh.StoreCreditPayment, posh.BillType, POSD.E_ItemKind.StoreCreditPayment);
					posh.POSDList.Add(dummyStoreCreditposd);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Marks every child of a new bill Inserted so each child builder in GetSaveParam emits an
		/// insert. Each line's serialItemTransaction and the bill's SHIPINFOMATION are dereferenced
		/// directly, so they must not be null.
		/// </summary>
		private void ChangeValueObjectStateForInserting(POSH posh)
		{
			try
			{
				posh.POSDList.ForEach(delegate(POSD posd)
				{
					posd.RowState = E_RowState.None;
					posd.RowState = E_RowState.Inserted;

					// Each line's serial transaction, commissions and discounts are reset too, so
					// nested children of a new line are inserted with it.
					posd.serialItemTransaction.RowState = E_RowState.None;
					posd.serialItemTransaction.RowState = E_RowState.Inserted;

					posd.POSDCommissionList.ForEach(delegate(POSDCommission C)
					{
						C.RowState = E_RowState.None;
						C.RowState = E_RowState.Inserted;
					});
					posd.POSDiscountList.ForEach(delegate(POSDiscount d)
					{
						d.RowState = E_RowState.None;
						d.RowState = E_RowState.Inserted;
					});
				});
				posh.VoucherEntryList.ForEach(delegate(VoucherEntry p)
				{
					p.RowState = E_RowState.None;
					p.RowState = E_RowState.Inserted;
				});
				posh.POSACList.ForEach(delegate(POSAC p)
				{
					p.RowState = E_RowState.None;
					p.RowState = E_RowState.Inserted;
				});
				posh.POSTAXList.ForEach(delegate(POSTAX p)
				{
					p.RowState = E_RowState.None;
					p.RowState = E_RowState.Inserted;
				});
				posh.ReasonCodeTransactionList.ForEach(delegate(ReasonCodeTransaction p)
				{
					p.RowState = E_RowState.None;
					p.RowState = E_RowState.Inserted;
				});
				posh.LayawayList.ForEach(delegate(Layaway p)
				{
					p.RowState = E_RowState.None;
					p.RowState = E_RowState.Inserted;
				});
				// Shipping is marked Inserted even when it has no lines; GetSaveParam still emits
				// it only when its POSDList is non-empty.
				posh.SHIPINFOMATION.RowState = E_RowState.None;
				posh.SHIPINFOMATION.RowState = E_RowState.Inserted;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Runs the whole save in order: build commands, execute them, then copy outputs and reset
		/// states. If ExecProc throws, SetSaveParam is skipped, so the bill and its children keep
		/// their Inserted or Modified states and can be saved again.
		/// </summary>
		public object SaveData(POSH posh)
		{
			try
			{
				List<CommandParameter> paramList = GetSaveParam(posh);
				
				// The whole list, header first, goes to ExecProc in one call.
				ExecProc(ref paramList);
				
				SetSaveParam(posh);

				// Returns the same POSH instance that was passed in, now carrying the
				// database-assigned HNO, BillNumber, LINK_ID, Reg_Date and SequenceNo when it was
				// inserted.
				return posh;

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each header's POSDList is replaced by the lines matching its Store_CODE, POS_CODE,
		/// HDATE, BillType and HNO; a header with no match gets an empty list. Each key field on a
		/// line must be non-null, since Equals is called on it.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<POSD> pOSDList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.POSDList = pOSDList.FindAll(delegate(POSD p) { return p.Store_CODE.Equals(pOSH.Store_CODE); })
											  .FindAll(delegate(POSD p) { return p.POS_CODE.Equals(pOSH.POS_CODE); })
											  .FindAll(delegate(POSD p) { return p.HDATE.Equals(pOSH.HDATE); })
											  .FindAll(delegate(POSD p) { return p.BillType.Equals(pOSH.BillType); })
											  .FindAll(delegate(POSD p) { return p.HNO.Equals(pOSH.HNO); });
				});
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Payments are matched on Store_CODE, HDATE, BillType and HNO, and the result replaces the
		/// header's POSACList.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<POSAC> pOSACList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.POSACList = pOSACList.FindAll(delegate(POSAC p) { return p.Store_CODE.Equals(pOSH.Store_CODE); })
											  .FindAll(delegate(POSAC p) { return p.HDATE.Equals(pOSH.HDATE); })
											  .FindAll(delegate(POSAC p) { return p.BillType.Equals(pOSH.BillType); })
											  .FindAll(delegate(POSAC p) { return p.HNO.Equals(pOSH.HNO); });
				});
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Tax rows are matched on Store_CODE, HDATE, BillType and HNO; with no match the header
		/// gets an empty POSTAXList.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<POSTAX> pOSTAXList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.POSTAXList = pOSTAXList.FindAll(delegate(POSTAX p) { return p.Store_CODE.Equals(pOSH.Store_CODE); })
											    .FindAll(delegate(POSTAX p) { return p.HDATE.Equals(pOSH.HDATE); })
                                                .FindAll(delegate(POSTAX p) { return p.BillType.Equals(pOSH.BillType); })
											    .FindAll(delegate(POSTAX p) { return p.HNO.Equals(pOSH.HNO); });
				});
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Vouchers are matched on all five bill key fields, as lines are.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<VoucherEntry> voucherEntryList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.VoucherEntryList = voucherEntryList.FindAll(delegate(VoucherEntry p) { return p.Store_CODE.Equals(pOSH.Store_CODE); })
											                .FindAll(delegate(VoucherEntry p) { return p.POS_CODE.Equals(pOSH.POS_CODE); })
											                .FindAll(delegate(VoucherEntry p) { return p.HDATE.Equals(pOSH.HDATE); })
											                .FindAll(delegate(VoucherEntry p) { return p.BillType.Equals(pOSH.BillType); })
											                .FindAll(delegate(VoucherEntry p) { return p.HNO.Equals(pOSH.HNO); });
				});
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Find returns the first customer with the same code, or null, and that replaces
		/// pOSH.Customer.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<Customer> customerList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.Customer = customerList.Find(delegate(Customer p) { return p.Customer_CODE.Equals(pOSH.Customer_CODE); });
				});
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Layaway rows are matched on the five bill key fields and replace the header's
		/// LayawayList.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<Layaway> layawayList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.LayawayList = layawayList.FindAll(delegate(Layaway p) { return p.Store_CODE.Equals(pOSH.Store_CODE); })
											      .FindAll(delegate(Layaway p) { return p.POS_CODE.Equals(pOSH.POS_CODE); })
											      .FindAll(delegate(Layaway p) { return p.HDATE.Equals(pOSH.HDATE); })
											      .FindAll(delegate(Layaway p) { return p.BillType.Equals(pOSH.BillType); })
											      .FindAll(delegate(Layaway p) { return p.HNO.Equals(pOSH.HNO); });
				});
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// A shipping row must match the five key fields and Customer_CODE; when several match, the
		/// last one wins, and when none match the header keeps its current SHIPINFOMATION.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<SHIPINFOMATION> shipinfomationlist)
		{
			try
			{
				foreach (POSH p in pOSHList)
				{
					foreach (SHIPINFOMATION s in shipinfomationlist)
					{
						if (p.Store_CODE == s.Store_CODE && p.POS_CODE == s.POS_CODE && p.HDATE == s.HDATE && p.BillType == s.BillType && p.HNO == s.HNO && p.Customer_CODE == s.Customer_CODE)
							p.SHIPINFOMATION = s;
					}

				}
				
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each layaway header gets the bills whose LINK_ID equals its Store_CODE followed by its
		/// BillNumber; for store "S01" and bill "000123" that is "S01000123".
		/// </summary>
		public void Merge(List<POSH> pOSHListLayaway, List<POSH> pOSHListAccount)
		{
			try
			{
				pOSHListLayaway.ForEach(delegate(POSH pOSH)
				{
					pOSH.POSHList = pOSHListAccount.FindAll(delegate(POSH p)
					{
						return p.LINK_ID.Equals(String.Format("{0}{1}", pOSH.Store_CODE, pOSH.BillNumber));
					});
				});
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each header's Customer must already be set, since the total is written onto it; with no
		/// matching code the total becomes null.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<CustomerSaleTotal> customerSaleTotalList)
		{
			try
			{
				pOSHList.ForEach(delegate(POSH pOSH)
				{
					pOSH.Customer.CustomerSaleTotal = customerSaleTotalList.Find(delegate(CustomerSaleTotal p) { return p.Customer_CODE == pOSH.Customer_CODE; });
				});
			}
			catch
			{
				throw;
			}
		}


        /// <summary>
        /// Checks whether the store has any sales.
        /// </summary>
        /// <param name="storeCode"></param>
        /// <returns></returns>
        public bool HasSales(string storeCode)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_POSH_GetCount");
                cp.AddParameter("@Store_CODE", storeCode);
                // The procedure's scalar result is converted with ConvertUtil.ToInt32, and any
                // value above 0 counts as having sales.
                return ConvertUtil.Instance.ToInt32(ExecuteScalar(ref cp)) > 0;
            }
            catch
            {
                throw;
            }
        }
	}
}
