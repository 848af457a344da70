/*
 * Builds stored-procedure commands for item images, runs the read procedure, and maps the returned
 * rows into ItemImage objects that can then be attached to items or to the detail lines of a POSH.
 * GetData puts a single sp_PB_ItemImage_Get command into a list, hands it to GetProc, and converts
 * the first result table with FillData. The insert, update and delete builders execute nothing;
 * each stores the command it built on the ItemImage. Merge links images to items by matching
 * Item_CODE against ParentsItemCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLItemImage:CDataLayerBase
    {
        public DLItemImage()
        {
        }

        public DLItemImage(IAccessLayer iaccesslayer): this()
        {
            try
            {
                AccessLayer = iaccesslayer;

            }
            catch { throw; }
        }


        #region 조회 파라미터

        public CommandParameter sp_ItemImage_Get()
        {
            try
            {
                return sp_ItemImage_Get("%");
            }
            catch { throw; }
        }

        public CommandParameter sp_ItemImage_Get(string itemcode)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemImage_Get");
                param.AddParameter("@Item_CODE", itemcode);

                return param;
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds the spView_PB_ItemImage_GetByPOSH command from six strings, each passed through
        /// ConvertUtil.Instance.ToString first; FillData(CommandParameter) accepts this command
        /// name alongside sp_PB_ItemImage_Get.
        /// </summary>
        public CommandParameter spView_ItemImage_GetByPOSH(string storecode, string poscode, string hdate, string billtype, string hno, string billnumber)
        {
            try
            {
                var param = new CommandParameter("spView_PB_ItemImage_GetByPOSH");
                param.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(storecode));
                param.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(poscode));
                param.AddParameter("@HDATE", ConvertUtil.Instance.ToString(hdate));
                param.AddParameter("@BillType", ConvertUtil.Instance.ToString(billtype));
                param.AddParameter("@HNO", ConvertUtil.Instance.ToString(hno));
                param.AddParameter("@BillNumber", ConvertUtil.Instance.ToString(billnumber));

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region 저장

        public CommandParameter sp_ItemImage_Insert(ItemImage valueobject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemImage_Insert");
                param.AddParameter("@Item_CODE", valueobject.Item_CODE);
                param.AddParameter("@Image", valueobject.Image, ParameterDirection.Input, SqlDbType.Image);
                param.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                param.AddParameter("@HIDE", valueobject.HIDE);

                // Attaching the command lets code that holds only the ItemImage reach its
                // parameters after execution; the update and delete builders do the same.
                valueobject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }
        public CommandParameter sp_ItemImage_Insert(CommandParameter itemparam, ItemImage valueobject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemImage_Insert");
                param.AddParameter(itemparam.GetSqlParam("@Item_CODE"));
                param.AddParameter("@Image", valueobject.Image, ParameterDirection.Input, SqlDbType.Image);
                param.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                param.AddParameter("@HIDE", valueobject.HIDE);

                valueobject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        public CommandParameter sp_ItemImage_Update(ItemImage valueobject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemImage_Update");
                param.AddParameter("@Item_CODE", valueobject.Item_CODE);
                param.AddParameter("@Image", valueobject.Image, ParameterDirection.Input, SqlDbType.Image);
                param.AddParameter("@REG_EMPLOYEE", LoginEmployee.Instance.Employee_CODE);
                param.AddParameter("@HIDE", valueobject.HIDE);

                valueobject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        public CommandParameter sp_ItemImage_Delete(ItemImage valueobject)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemImage_Delete");
                param.AddParameter("@Item_CODE", valueobject.Item_CODE);

                valueobject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region Action

        public object GetData()
        {
            try
            {
                return GetData("%");
            }
            catch { throw; }
        }

        /// <summary>
        /// GetProc takes a list by reference, so the single command is wrapped in one. Only
        /// Tables[0] is mapped, and the List&lt;ItemImage&gt; comes back typed as object, empty
        /// when no rows match.
        /// </summary>
        public object GetData(string itemcode)
        {
            try
            {
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(sp_ItemImage_Get(itemcode));

                DataSet recordSet = this.GetProc(ref paramlist);

                return this.FillData(recordSet.Tables[0]);
            }
            catch { throw; }
        }

        #endregion

        #region Fill()

        /// <summary>
        /// dr["Image"] as byte[] yields null for DBNull or any non-byte[] value. Reg_Employee holds
        /// the name returned by GetEmployeeName, not the stored code. Every indexed column must
        /// exist, since the DataRow indexer throws otherwise.
        /// </summary>
        public ItemImage FillData(DataRow dr)
        {
            try
            {
                ItemImage valueobject = new ItemImage
                {
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    Image = dr["Image"] as byte[],
                    Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    HIDE = ConvertUtil.Instance.ToString(dr["HIDE"])
                };

                // Search is the state the save methods in this layer assign after executing, so a
                // freshly loaded image starts out with no pending change.
                valueobject.RowState = E_RowState.Search;

                return valueobject;
            }
            catch { throw; }
        }

        public List<ItemImage> FillData(DataTable dt)
        {
            try
            {
                List<ItemImage> itemImageList = new List<ItemImage>();

                foreach (DataRow dr in dt.Rows)
                {
                    ItemImage valueobject = this.FillData(dr);

                    itemImageList.Add(valueobject);
                }
                return itemImageList;
            }
            catch { throw; }
        }

        /// <summary>
        /// Dispatches on CommandText: only the two image read procedures are accepted, and the
        /// first table of the command's DataSet is mapped; any other name throws JalvaNiaException.
        /// </summary>
        public object FillData(CommandParameter commandparameter)
        {
            try
            {
                string commandname = commandparameter.CommandText;
                if (commandname == "spView_PB_ItemImage_GetByPOSH" || commandname == "sp_PB_ItemImage_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }

                throw new JalvaNiaException("Procedure Name different");
            }
            catch { throw; }
        }

        #endregion

        #region Merge

        /// <summary>
        /// List.Find returns the first image whose Item_CODE equals the item's ParentsItemCode, or
        /// null when none matches, and that null still overwrites any earlier ItemImage. Example:
        /// two items with ParentsItemCode "A1" both receive the same image whose Item_CODE is "A1".
        /// </summary>
        public void Merge(List<Item> itemlist, List<ItemImage> itemimagelist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    item.ItemImage = itemimagelist.Find(p => p.Item_CODE == item.ParentsItemCode);
                });
            }
            catch { throw; }
        }

        /// <summary>
        /// Same matching, applied to item.Item of every entry in posh.POSDList; an entry whose Item
        /// is null makes the lambda throw NullReferenceException.
        /// </summary>
        public void Merge(POSH posh, List<ItemImage> itemimagelist)
        {
            try
            {
                posh.POSDList.ForEach(item =>
                {
                    item.Item.ItemImage = itemimagelist.Find(p => p.Item_CODE == item.Item.ParentsItemCode);
                });
            }
            catch { throw; }
        }

        #endregion
    }
}
