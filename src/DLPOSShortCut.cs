/*
 * Loads and saves POS shortcut definitions through the sp_PB_POSShortCut_Get, _Insert and _Update
 * procedures. The Param_* methods only build CommandParameter objects; GetData runs the select
 * with GetProc and maps the first result table through FillData(DataTable), which calls
 * FillData(DataRow) for each row. SaveData picks insert or update from the object's RowState, runs
 * it with ExecProc, and after an insert copies the code returned through an output parameter back
 * onto the object. Delete is not supported.
 */
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DLPOSShortCut : CDataLayerBase, IDataLayer
    {
        #region Interface 구현
        /// <summary>
        /// The shorter overloads fill in "%" for the code and then the section, so Param_Select()
        /// builds the same command as Param_Select("%", "%").
        /// </summary>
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

        public CommandParameter Param_Select(string shortcutcode)
        {
            try
            {

                return Param_Select(shortcutcode, "%");
            }
            catch
            {
                throw;
            }
        }
        public CommandParameter Param_Select(string shortcutcode, string shortcutsection)
        {
            try
            {
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSShortCut_Get");
                cmdParam.AddParameter("@ShortCutCode", shortcutcode);
                cmdParam.AddParameter("@ShortCutSection", shortcutsection);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Insert(object obj)
        {
            try
            {
                POSShortCut shortcut = (POSShortCut)obj;
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSShortCut_Insert");

                // @ShortCutCode is an output parameter of up to three characters; the value the
                // procedure sets is read back in SaveData after ExecProc. A cast failure throws if
                // obj is not a POSShortCut.
                cmdParam.AddParameter("@ShortCutCode", shortcut.ShortCutCode, System.Data.ParameterDirection.Output, System.Data.SqlDbType.VarChar, 3);
                cmdParam.AddParameter("@ShortCutSection", shortcut.ShortCutSection);
                cmdParam.AddParameter("@ShortCutName", shortcut.ShortCutName);
                cmdParam.AddParameter("@ShortCutClass", shortcut.ShortCutClass);
                cmdParam.AddParameter("@Memo", shortcut.Memo);
                // The registering employee comes from the logged-in employee, not from the object;
                // Param_Update does the same.
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", shortcut.HIDE);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Update(object obj)
        {
            try
            {
                POSShortCut shortcut = (POSShortCut)obj;
                CommandParameter cmdParam = new CommandParameter("sp_PB_POSShortCut_Update");

                // Unlike the insert, the code is passed here as a plain input value.
                cmdParam.AddParameter("@ShortCutCode", shortcut.ShortCutCode);
                cmdParam.AddParameter("@ShortCutSection", shortcut.ShortCutSection);
                cmdParam.AddParameter("@ShortCutName", shortcut.ShortCutName);
                cmdParam.AddParameter("@ShortCutClass", shortcut.ShortCutClass);
                cmdParam.AddParameter("@Memo", shortcut.Memo);
                cmdParam.AddParameter("@Reg_Employee", ((Employee)LoginEmployee.Instance).Employee_CODE);
                cmdParam.AddParameter("@HIDE", shortcut.HIDE);

                return cmdParam;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Delete(object obj)
        {
            // Any delete request throws NotSupportedException.
            throw new System.NotSupportedException();
        }

        public object GetData()
        {
            try
            {
                List<CommandParameter> lParam = new List<CommandParameter>();
                lParam.Add(this.Param_Select());
                DataSet ds = this.GetProc(ref lParam);

                // ds.Tables[0] has the static type DataTable, so this binds to FillData(DataTable)
                // and returns a List<POSShortCut>; the other GetData overloads bind the same way.
                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }


        public object GetData(string shortcutcode)
        {
            try
            {
                List<CommandParameter> lParam = new List<CommandParameter>();
                // Filters by code only; the section is sent as "%".
                lParam.Add(this.Param_Select(shortcutcode));
                DataSet ds = this.GetProc(ref lParam);

                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string shortcutcode, string shortcutsection)
        {
            try
            {
                List<CommandParameter> lParam = new List<CommandParameter>();
                lParam.Add(this.Param_Select(shortcutcode, shortcutsection));
                DataSet ds = this.GetProc(ref lParam);

                return this.FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }

        public object SaveData(object obj)
        {
            try
            {
                POSShortCut shortcut = (POSShortCut)obj;
                List<CommandParameter> lParam = new List<CommandParameter>();

                // Only Inserted and Updated rows add a command. For any other state the list stays
                // empty, ExecProc gets nothing to run, and the object is still marked Original
                // below.
                switch (shortcut.RowState)
                {
                    case E_RowState.Inserted:
                        {
                            lParam.Add(this.Param_Insert(shortcut));
                            break;
                        }
                    case E_RowState.Updated:
                        {
                            lParam.Add(this.Param_Update(shortcut));
                            break;
                        }
                    default: { break; }
                }

                this.ExecProc(ref lParam);
                
                // lParam[0] exists here because the Inserted branch added exactly one command; the
                // output value replaces whatever code the object held before.
                if (shortcut.RowState == E_RowState.Inserted)
                {
                    //신규코드 받아오기
                    shortcut.ShortCutCode = lParam[0].GetParameterValue("@ShortCutCode");
                }

                // After the save the object counts as unchanged, so saving it again without an
                // edit adds no command.
                shortcut.RowState = E_RowState.Original;

                return shortcut;
            }
            catch
            {
                throw;
            }
        }
     
        public object FillData(object obj)
        {
            try
            {

                // This overload is chosen only when the caller's argument has the static type
                // object. It casts to DataRow, so a DataTable passed this way throws
                // InvalidCastException, and unlike FillData(DataRow) it leaves Reg_Employee and
                // Reg_Date unset.
                DataRow dr = (DataRow)obj;

                POSShortCut shortcut = new POSShortCut();


                shortcut.ShortCutCode = ConvertUtil.Instance.ToString(dr["ShortCutCode"]);
                shortcut.ShortCutSection = ConvertUtil.Instance.ToString(dr["ShortCutSection"]);
                shortcut.ShortCutName =  ConvertUtil.Instance.ToString(dr["ShortCutName"]);
                shortcut.ShortCutClass =  ConvertUtil.Instance.ToString(dr["ShortCutClass"]);
                shortcut.Memo =  ConvertUtil.Instance.ToString(dr["Memo"]);
                shortcut.HIDE =  ConvertUtil.Instance.ToString(dr["HIDE"]);

                shortcut.RowState = E_RowState.Original;

                return shortcut;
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
                // A null row gives null instead of an exception.
                if (dr==null) return null;

                POSShortCut shortcut = new POSShortCut();

                shortcut.ShortCutCode = ConvertUtil.Instance.ToString(dr["ShortCutCode"]);
                shortcut.ShortCutSection = ConvertUtil.Instance.ToString(dr["ShortCutSection"]);
                shortcut.ShortCutName = ConvertUtil.Instance.ToString(dr["ShortCutName"]);
                shortcut.ShortCutClass = ConvertUtil.Instance.ToString(dr["ShortCutClass"]);
                shortcut.Memo = ConvertUtil.Instance.ToString(dr["Memo"]);
                shortcut.Reg_Employee = ConvertUtil.Instance.ToString(dr["Reg_Employee"]);
                // Reg_Date is kept as the text ConvertUtil produces, not as a DateTime.
                shortcut.Reg_Date = ConvertUtil.Instance.ToString(dr["Reg_Date"]);
                shortcut.HIDE = ConvertUtil.Instance.ToString(dr["HIDE"]);

                shortcut.RowState = E_RowState.Original;

                return shortcut;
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
                List<POSShortCut> pOSShortCuts = new List<POSShortCut>();

                // Rows are mapped in table order; an empty table gives an empty list, while a null
                // table throws.
                foreach (DataRow dr in dt.Rows)
                { 
                pOSShortCuts.Add((POSShortCut)FillData(dr));
                }

                return pOSShortCuts;
            }
            catch
            {
                throw;
            }
        }


        #endregion
    }
}
