/*
 * Converts loaded DataTables into new Item, Member and Vendor objects. Column headers are looked
 * up through LoginLanguage, so the table's headers must match the texts for the current login
 * language. Each table-based FillData_* method first runs its FieldCheck_* method and throws a
 * localized exception if a required header is missing. It then reads the mapped columns, fills the
 * remaining fields with fixed defaults, and marks every object RowState Insert.
 */
namespace Retail.DataLayer
{
    using Retail.DataAccess;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Stateless converter; apart from the access layer, it reads only LoginLanguage, the login
    /// store and the login employee.
    /// </summary>
    public class DLBaseData : CDataLayerBase
    {
        public DLBaseData()
        {
        }

        /// <summary>
        /// Stores the given access layer on the inherited AccessLayer property; the conversion
        /// methods here do not use it.
        /// </summary>
        public DLBaseData(IAccessLayer iaccesslayer) : this()
        {
            base.AccessLayer = iaccesslayer;
        }

        /// <summary>
        /// Builds one Item from a row and returns null for a null row. Values are read by localized
        /// header names through ConvertUtil.DataRowFieldValue, and all other fields get fixed codes
        /// or empty strings.
        /// </summary>
        public Item FillData_Item(DataRow dr)
        {
            if (dr == null)
            {
                return null;
            }
            Item item = new Item();
            item.ItemName = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2643"));
            item.Standard = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2644"));
            item.DESC1 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2630"));
            item.DESC2 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2631"));
            item.DESC3 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2632"));
            item.AdminStore = "1000";
            // The store name comes from the current login store, while AdminStore itself is fixed
            // to "1000".
            item.AdminStoreName = VarObject.g_StoreInfo.m_LoginStore.Name;
            item.AliasCode = "";
            item.Barcode = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2645"));
            item.BarcodeType = "37";
            item.BarcodeTypeName = "CODE128";
            item.CategoryCode = "100000";
            item.DiscountUse = "1";
            item.DiscountUseName = "";
            item.EBTSection = "0";
            item.EBTSectionName = "";
            item.HIDE = "0";
            item.OutPrice = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2655"));
            item.MSRP = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2658"));
            item.InPrice = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2653"));
            item.InRateBracket = "10";
            // The rate bracket codes are fixed to "10", while their display names come from the
            // row.
            item.InRateBracketName = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2654"));
            item.OutRateBracket = "10";
            item.OutRateBracketName = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2656"));
            // The item is public only when the logged-in employee's store code is "1000"; any
            // other store gets the NoUse value.
            item.PublicItem = ((Employee)LoginEmployee.Instance).Store_CODE == "1000" ? Item.UnitCodePublicItem.Use.Value : Item.UnitCodePublicItem.NoUse.Value;
            item.PublicItemName = "";
            item.InventoryManage = "1";
            item.InventoryManageName = "";
            item.InventoryQty = "0";
            item.InventoryState = "I1101";
            item.InventoryStateName = "";
            item.Item_CODE = "********";
            item.ItemType = "I0100";
            item.ItemTypeName = "";
            item.LargeCategoryCode = "10000";
            item.LargeCategoryName = "...";
            item.Madein = "";
            item.Manufacture = "";
            item.ManufactureName = "";
            item.MessageCode = "";
            item.MessageCodeName = "";
            item.MiddleCategoryCode = "null";
            item.MiddleCategoryName = "...";
            item.ParentsItemSection = "0";
            item.PeriodCircle = "";
            item.PromotionCode = "";
            item.PromotionName = "";
            item.PromotionValue = "0";
            item.Reg_Date = "";
            item.Reg_Employee = "";
            item.RentalSection = "0";
            item.RentalSectionName = "";
            item.SerialMultiSection = "1";
            item.SmallCategoryCode = "null";
            item.SmallCategoryName = "...";
            item.StyleCode = "";
            item.StyleCodeName = "";
            item.UnitCode = "I2100";
            item.UnitCodeName = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2648"));
            item.WeightCode = "";
            item.WeightScale = "0";
            item.WeightType = "0";
            // New items are marked Insert, so a later save treats each one as a new row.
            item.RowState = E_RowState.Insert;
            return item;
        }

        /// <summary>
        /// Checks the headers once for the whole table, then converts each row; a table with the
        /// right headers but no rows gives an empty list.
        /// </summary>
        public List<Item> FillData_Item(DataTable dt)
        {
            if (!this.FieldCheck_Item(dt))
            {
                // Thrown before any row is read, so a table with a missing header yields no items
                // at all.
                throw new Exception(LoginLanguage.Instance.GetValue("4750"));
            }
            List<Item> list = new List<Item>();
            foreach (DataRow dr in dt.Rows)
            {
                Item item = this.FillData_Item(dr);
                item.UnitCode = "I2100";
                item.RowState = E_RowState.Insert;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Needs all eleven listed headers and returns false at the first one that is missing. Two
        /// of them ("3186" and "2649") are not read by FillData_Item, and the three DESC headers
        /// that it does read are not checked.
        /// </summary>
        private bool FieldCheck_Item(DataTable dt)
        {
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2643")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("3186")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2644")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2649")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2645")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2655")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2658")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2653")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2654")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2656")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2648")))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one Member per row after the header check; UserGroup is fixed to "A3100", the
        /// record is visible (HIDE "0"), and Reg_Date is left empty.
        /// </summary>
        public List<Member> FillData_Member(DataTable dt)
        {
            if (!this.FieldCheck_Member(dt))
            {
                // Uses the same localized message as the item and vendor imports.
                throw new Exception(LoginLanguage.Instance.GetValue("4750"));
            }
            List<Member> list = new List<Member>();
            foreach (DataRow dr in dt.Rows)
            {
                Member member = new Member();
                member.UserGroup = "A3100";
                member.Name = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2693"));
                member.IDNO = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2692"));
                member.AccountNo = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2886"));
                member.Phone = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2001"));
                member.Fax = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2002"));
                member.Mobile = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2570"));
                member.ZIP = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2004"));
                member.Address1 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2005"));
                member.Address2 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2006"));
                member.Note = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("1719"));
                member.HIDE = "0";
                member.Reg_Date = "";
                member.RowState = E_RowState.Insert;
                list.Add(member);
            }
            return list;
        }

        /// <summary>
        /// Requires the same ten headers that FillData_Member reads; it returns false at the first
        /// one that is missing.
        /// </summary>
        private bool FieldCheck_Member(DataTable dt)
        {
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2693")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2692")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2886")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2001")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2002")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2570")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2004")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2005")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2006")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("1719")))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one Vendor per row after the header check; UserGroup is fixed to "A2100", and
        /// HIDE and Reg_Date are set as for members.
        /// </summary>
        public List<Vendor> FillData_Vendor(DataTable dt)
        {
            if (!this.FieldCheck_Vendor(dt))
            {
                throw new Exception(LoginLanguage.Instance.GetValue("4750"));
            }
            List<Vendor> list = new List<Vendor>();
            foreach (DataRow dr in dt.Rows)
            {
                Vendor vendor = new Vendor();
                vendor.UserGroup = "A2100";
                vendor.CEOName = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2018"));
                vendor.BusinessStatus = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2019"));
                vendor.BusinessItem = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2597"));
                vendor.Name = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2580"));
                // The account number is read from header "2000", while the member import reads it
                // from "2886".
                vendor.AccountNo = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2000"));
                vendor.Phone = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2001"));
                vendor.Fax = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2002"));
                vendor.ZIP = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2004"));
                vendor.Address1 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2005"));
                vendor.Address2 = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("2006"));
                vendor.Note = ConvertUtil.Instance.DataRowFieldValue(dr, LoginLanguage.Instance.GetValue("1719"));
                vendor.Reg_Date = "";
                vendor.HIDE = "0";
                vendor.RowState = E_RowState.Insert;
                list.Add(vendor);
            }
            return list;
        }

        /// <summary>
        /// Requires the same eleven headers that FillData_Vendor reads; it returns false at the
        /// first one that is missing.
        /// </summary>
        private bool FieldCheck_Vendor(DataTable dt)
        {
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2018")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2019")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2597")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2580")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2000")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2001")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2002")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2004")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2005")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("2006")))
            {
                return false;
            }
            if (!dt.Columns.Contains(LoginLanguage.Instance.GetValue("1719")))
            {
                return false;
            }
            return true;
        }
    }
}
