/*
 * Builds stored-procedure commands for item messages, reads and searches message rows, saves a
 * single ItemMessage according to its RowState, and links messages to items. GetData and
 * GetSearchData each send one command through GetProc and map the first result table with
 * FillData, which also fills display names for the message kind and option. SaveData builds one
 * insert, update or delete command, executes it, and for an insert copies @MessageCode back onto
 * the object, finding the command in the executed list through the UniqueID stored in CmdParamID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLItemMessage : CDataLayerBase,IDataLayer
    {
        #region 조회 파라미터

        /// <summary>
        /// Parameterless read; delegates with "%" as the message code.
        /// </summary>
        public CommandParameter Param_Select()
        {
            try
            {
                return Param_Select("%");
            }
            catch { throw; }
        }

        public CommandParameter Param_Select(string messagecode)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemMessage_Get");
                param.AddParameter("@MessageCode", messagecode);

                return param;
            }
            catch { throw; }
        }

        public CommandParameter Param_SearchData()
        {
            try
            {
                return Param_SearchData("%");
            }
            catch { throw; }
        }

        public CommandParameter Param_SearchData(string searchtext)
        {
            try
            {
                var param = new CommandParameter("sp_PB_ItemMessage_Search");
                param.AddParameter("@SearchText", searchtext);

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region 저장

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                ItemMessage valueObject = (ItemMessage)obj;
                var param = new CommandParameter("sp_PB_ItemMessage_Insert");
                param.AddParameter("@MessageCode", valueObject.MessageCode, ParameterDirection.Output, SqlDbType.NVarChar, 4);
                param.AddParameter("@MessageName", valueObject.MessageName);
                param.AddParameter("@MessageKind", valueObject.MessageKind);
                param.AddParameter("@MessageContent", valueObject.MessageContent);
                param.AddParameter("@Opt", valueObject.Opt);
                param.AddParameter("@OptValue", valueObject.OptValue);
                param.AddParameter("@HIDE", valueObject.HIDE);
                param.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                valueObject.CommandParameter = param;
                valueObject.CmdParamID = param.UniqueID;

                return param;
            }
            catch { throw; }
        }

        public CommandParameter Param_Update(object obj)
        {
            try
            {
                ItemMessage valueObject = (ItemMessage)obj;
                var param = new CommandParameter("sp_PB_ItemMessage_Update");
                param.AddParameter("@MessageCode", valueObject.MessageCode);
                param.AddParameter("@MessageName", valueObject.MessageName);
                param.AddParameter("@MessageKind", valueObject.MessageKind);
                param.AddParameter("@MessageContent", valueObject.MessageContent);
                param.AddParameter("@Opt", valueObject.Opt);
                param.AddParameter("@OptValue", valueObject.OptValue);
                param.AddParameter("@HIDE", valueObject.HIDE);
                param.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                valueObject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                ItemMessage valueObject = (ItemMessage)obj;
                var param = new CommandParameter("sp_PB_ItemMessage_Delete");
                param.AddParameter("@MessageCode", valueObject.MessageCode);

                valueObject.CommandParameter = param;

                return param;
            }
            catch { throw; }
        }

        #endregion

        #region Action

        /// <summary>
        /// The cast to List&lt;ItemMessage&gt; holds because FillData always builds that type; the
        /// list is then returned typed as object.
        /// </summary>
        public object GetData()
        {
            try
            {
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(Param_Select());

                DataSet recordSet = this.GetProc(ref paramlist);

                return (List<ItemMessage>)this.FillData(recordSet.Tables[0]);
            }
            catch { throw; }
        }

        public List<ItemMessage> GetSearchData()
        {
            try
            {
                return GetSearchData("%");
            }
            catch { throw; }
        }

        public List<ItemMessage> GetSearchData(string searchtext)
        {
            try
            {
                List<CommandParameter> paramlist = new List<CommandParameter>();
                paramlist.Add(Param_SearchData(searchtext));

                DataSet recordSet = this.GetProc(ref paramlist);

                return (List<ItemMessage>)this.FillData(recordSet.Tables[0]);
            }
            catch { throw; }
        }

        /// <summary>
        /// Handles one ItemMessage, not a list. Insert, Modified and Deleted each yield one
        /// command; any other state leaves paramlist empty, and it is still passed to ExecProc.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                ItemMessage valueObject = (ItemMessage)obj;
                List<CommandParameter> paramlist = new List<CommandParameter>();
                switch (valueObject.RowState)
                {
                    case E_RowState.Insert:
                        CommandParameter insertParam = this.Param_Insert(valueObject);
                        paramlist.Add(insertParam);

                        break;
                    case E_RowState.Modified:
                        CommandParameter updateParam = this.Param_Update(valueObject);
                        paramlist.Add(updateParam);

                        break;
                    case E_RowState.Deleted:
                        CommandParameter deleteParam = this.Param_Delete(valueObject);
                        paramlist.Add(deleteParam);

                        break;
                    default:
                        break;
                }

                ExecProc(ref paramlist);

                // Read before RowState is reset below, because this check depends on the state
                // still being Insert.
                if (valueObject.RowState == E_RowState.Insert)
                {
                    valueObject.MessageCode = this.GetParameterValue(paramlist, valueObject.CmdParamID, "@MessageCode");
                }

                // Search is set for every state, Deleted included, so the returned object no
                // longer reports a pending change.
                valueObject.RowState = E_RowState.Search;

                return valueObject;
            }
            catch { throw; }
        }

        #endregion

        #region Fill()

        /// <summary>
        /// obj must be a DataTable. Reg_Employee holds the name from GetEmployeeName, and
        /// MessageKindName and OptName come from the UnitCodeMessageKind and UnitCodeOpt lookups on
        /// the raw MessageKind and Opt values. RowState is not set here, unlike the image mapping.
        /// </summary>
        public object FillData(object obj)
        {
            try
            {
                DataTable dt = (DataTable)obj;
                List<ItemMessage> itemmessagelist = new List<ItemMessage>();

                foreach (DataRow dr in dt.Rows)
                {
                    ItemMessage valueObject = new ItemMessage
                    {
                        MessageCode = ConvertUtil.Instance.ToString(dr["MessageCode"]),
                        MessageName = ConvertUtil.Instance.ToString(dr["MessageName"]),
                        MessageKind = ConvertUtil.Instance.ToString(dr["MessageKind"]),
                        MessageContent = ConvertUtil.Instance.ToString(dr["MessageContent"]),
                        Opt = ConvertUtil.Instance.ToString(dr["Opt"]),
                        OptValue = ConvertUtil.Instance.ToString(dr["OptValue"]),
                        Reg_Employee = VarObject.g_EmployeeInfo.GetEmployeeName(ConvertUtil.Instance.ToString(dr["Reg_Employee"])),
                        Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                        HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]),
                        MessageKindName = Object.ItemMessage.UnitCodeMessageKind.Name(ConvertUtil.Instance.ToString(dr["MessageKind"])),
                        OptName = Object.ItemMessage.UnitCodeOpt.Name(ConvertUtil.Instance.ToString(dr["Opt"])),
                    };

                    itemmessagelist.Add(valueObject);
                }
                return itemmessagelist;
            }
            catch { throw; }
        }
        #endregion

        #region Merge

        /// <summary>
        /// Each item gets the first message whose MessageCode equals item.MessageCode, or null when
        /// none matches; items sharing a code share one ItemMessage instance.
        /// </summary>
        public void Merge(List<Item> itemlist, List<ItemMessage> itemMessagelist)
        {
            try
            {
                itemlist.ForEach(item =>
                {
                    item.ItemMessage = itemMessagelist.Find(p => p.MessageCode == item.MessageCode);
                });
            }
            catch { throw; }
        }
        #endregion
    }
}
