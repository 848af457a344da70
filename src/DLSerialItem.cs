/*
 * Builds the serial-item read command, runs it, maps its rows into SerialItem objects and can
 * attach those objects to items. GetData runs sp_PB_SerialItem_Get through the base class GetProc
 * for one store, item and warehouse. FillData turns the first table into a list of Unchanged
 * objects, and Merge gives each Item the serial items whose Item_CODE matches.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// SerialItem Layer Class
    /// </summary>
    public class DLSerialItem : CDataLayerBase
    {
        /// <summary>
        /// The other constructor chains to this one and then sets AccessLayer.
        /// </summary>
        public DLSerialItem() { }
        /// <summary>
        /// SerialItem 테이블 데이터 레이어 생성자
        /// </summary>
        /// <param name="iaccesslayer"></param>
        public DLSerialItem(IAccessLayer iaccesslayer)
            : this()
        {
            try
            {
                AccessLayer = iaccesslayer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_Select(string itemcode)
        {
            try
            {
                // Only the item code is filtered; store and warehouse are passed as "%".
                return sp_SerialItem_Get(itemcode, "%", "%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The argument order here is item, store, warehouse.
        /// </summary>
        public CommandParameter sp_SerialItem_Get(string itemCode, string storeCode, string warehouseCode)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_SerialItem_Get");

                param.AddParameter("@Item_CODE", itemCode);
                param.AddParameter("@Store_CODE", storeCode);
                param.AddParameter("@WareHouse_CODE", warehouseCode);
                                
                return param;
            }
            catch
            {
                throw;
            }
        }

        public List<SerialItem> GetData(string storeCode, string itemCode, string warehouseCode)
        {
            try
            {
                List<CommandParameter> paramlist = new List<CommandParameter>();
                {
                    // GetData takes the store first but sp_SerialItem_Get takes the item first, so
                    // the arguments are reordered here. Passing them in GetData's order would send
                    // the store code as @Item_CODE.
                    paramlist.Add(sp_SerialItem_Get(itemCode, storeCode, warehouseCode));
                }
                DataSet dataset = GetProc(ref paramlist);

                return FillData(dataset.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이타레이어에서 사용하기 용이한 vo 변환 처리
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public SerialItem FillData(DataRow dr)
        {
            try
            {
                // The eight core columns are read with dr[...] and must exist in the table;
                // StoreName and WareHouseName go through DataRowFieldValue.
                SerialItem serialitem = new SerialItem()
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    Item_CODE = ConvertUtil.Instance.ToString(dr["Item_CODE"]),
                    SerialNo1 = ConvertUtil.Instance.ToString(dr["SerialNo1"]),
                    SerialNo2 = ConvertUtil.Instance.ToString(dr["SerialNo2"]),
                    SerialNo3 = ConvertUtil.Instance.ToString(dr["SerialNo3"]),
                    Quantity = ConvertUtil.Instance.ToString(dr["Quantity"]),
                    LastWareHouse = ConvertUtil.Instance.ToString(dr["LastWareHouse"]),
                    Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),

                    StoreName = ConvertUtil.Instance.DataRowFieldValue(dr, "StoreName"),
                    WareHouseName = ConvertUtil.Instance.DataRowFieldValue(dr, "WareHouseName"),
                };

                serialitem.RowState = E_RowState.Unchanged;

                return serialitem;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이타테이블을 List 데이타로 처리
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<SerialItem> FillData(object obj)
        {
            try
            {
                // Requires a DataTable despite the object parameter; an empty table gives an empty
                // list.
                DataTable dt = (DataTable)obj;

                List<SerialItem> SerialItem_list = new List<SerialItem>();
                foreach (DataRow dr in dt.Rows)
                {
                    SerialItem_list.Add(FillData(dr));
                }
                return SerialItem_list;
            }
            catch
            {
                throw;
            }
        }

        public void Merge(List<Item> itemlist, List<SerialItem> serialitemlist)
        {
            try
            {
                itemlist.ForEach(p =>
                {
                    // Each item gets a new list from FindAll, which is empty when nothing matches
                    // and replaces any earlier SerialItemList. Matching is exact string equality
                    // on Item_CODE, so "A01" and "A01 " do not match. The work is items times
                    // serial items: 3 items and 10 serial items make 30 comparisons. A serial item
                    // whose code matches no item is attached nowhere.
                    p.SerialItemList = serialitemlist.FindAll(q => { return q.Item_CODE == p.Item_CODE; });
                });
            }
            catch
            {
                throw;
            }
        }
    } //end class
} //end namespace
