/*
 * Wraps every database call made by the data-layer classes around one IAccessLayer, showing a wait
 * message before each call and closing it afterwards. The parameterless constructor picks the
 * access layer from the global POS and back-office flags, and the other constructor takes one
 * directly. The public AccessLayer property can still be replaced later, as subclasses do. Each
 * Exec/Get method calls MessageBoxShow, then forwards its CommandParameter, or list of them, to
 * the AccessLayer method of the same name. It calls MessageBoxClose in a finally block, so the
 * message closes whether the call returns or throws.
 */
using System;
using System.Collections.Generic;


using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

using System.Data;

namespace Retail.DataLayer
{
    public class CDataLayerBase
    {
        #region CDataLayerBase
        /// <summary>
        /// 생성자
        /// </summary>
        public CDataLayerBase()
        {
            try
            {
                // Whenever POSState is set, the POS access layer is used, whatever BOState is; the
                // back-office layer is used only when POSState is false. For example, BOState true
                // with POSState false selects AccessBackoffice.
                if (VarDataLayer.BOState && VarDataLayer.POSState)
                {
                    AccessLayer = VarDataLayer.AccessPOS;
                }
                else if (!VarDataLayer.BOState && VarDataLayer.POSState)
                {
                    AccessLayer = VarDataLayer.AccessPOS;
                }
                else
                {
                    AccessLayer = VarDataLayer.AccessBackoffice;
                }
            }
            catch (Exception ex)
            {
                // throw; rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Uses the given access layer as it is, without consulting the POS or back-office flags;
        /// the argument is stored without a null check.
        /// </summary>
        public CDataLayerBase(IAccessLayer accesslayer)
        {
            try
            {
                AccessLayer = accesslayer;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #region VarHandle_I
        /// <summary>
        /// Shared by every query method below; subclasses reassign it after the base constructor
        /// has already chosen a default.
        /// </summary>
        public IAccessLayer AccessLayer { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Shows the wait message unless the program runs as the POS retail service or the current
        /// access layer has message boxes turned off. Any exception raised while showing it is
        /// swallowed, so a display failure cannot stop the query that follows.
        /// </summary>
        private void MessageBoxShow(string message)
        {
            try
            {
                if (LoginSystem.Instance.IsPOSRetailService) return;
                if (!AccessLayer.IsShowMessageBox) return;
                UWaitMessageBoxThread.Show(message, false, false);
            }
            catch (Exception ex)
            { 
            }
        }

        /// <summary>
        /// Checks only IsShowMessageBox, not the retail-service flag, before closing. Like
        /// MessageBoxShow, it swallows exceptions, so a failure here cannot replace the result or
        /// exception of the call whose finally block invokes it.
        /// </summary>
        private void MessageBoxClose()
        {
            try
            {
                if (!AccessLayer.IsShowMessageBox) return;
                UWaitMessageBoxThread.Close(false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Finds the first command in the list whose UniqueID equals uniqueid and returns that
        /// command's value for key. When no command matches, it returns an empty string instead of
        /// throwing, so a missing command looks the same as an empty value.
        /// </summary>
        public string GetParameterValue(List<CommandParameter> commandparameterlist,string uniqueid, string key)
        {
            try
            { 
                CommandParameter commandparameter = commandparameterlist.Find(p => p.UniqueID.Equals(uniqueid));
                if (commandparameter == null) return string.Empty;
                return commandparameter.GetParameterValue(key);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs a raw SQL string and returns whatever single value the access layer returns, with
        /// the wait message shown while it runs.
        /// </summary>
        public object ExecuteScalar(string strQry)
        {
            try
            {
                MessageBoxShow("SQL Data Selecting.....");
                return AccessLayer.ExecuteScalar(strQry);
            }
            catch (Exception ex)            
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        /// <summary>
        /// The parameter is passed by ref, so any object the access layer assigns to it is what the
        /// caller holds after return.
        /// </summary>
        public object ExecuteScalar(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Selecting.....");
                return AccessLayer.ExecuteScalar(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        public void ExecProc(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.ExecProc(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        /// <summary>
        /// The list overloads hand all commands to the access layer in one call rather than looping
        /// here, so the access layer decides how the batch is grouped.
        /// </summary>
        public void ExecProc(ref List<CommandParameter> paramA)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.ExecProc(ref paramA);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }

        public DataSet GetProc(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                return AccessLayer.GetProc(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        public DataSet GetProc(ref List<CommandParameter> paramA)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                return AccessLayer.GetProc(ref paramA);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        /// <summary>
        /// There is no return value, so any result can reach the caller only through param, which
        /// is passed by ref.
        /// </summary>
        public void   GetDataSetProc(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.GetDataSetProc(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        public void   GetDataSetProc(ref List<CommandParameter> paramA)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.GetDataSetProc(ref paramA);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }

        public DataSet GetSqlParam(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                return AccessLayer.GetSqlParam(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        public DataSet GetSqlParam(ref List<CommandParameter> paramA)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                return AccessLayer.GetSqlParam(ref paramA);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }

        public void GetDataSetSql(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.GetDataSetSql(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        public void GetDataSetSql(ref List<CommandParameter> paramA)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.GetDataSetSql(ref paramA);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }

        /// <summary>
        /// Unlike the other command methods, it has no list overload.
        /// </summary>
        public void ExecCommand(ref CommandParameter command)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.ExecCommand(ref command);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }

        

        public void ExecSqlParam(ref CommandParameter param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.ExecSqlParam(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
        public void ExecSqlParam(ref List<CommandParameter> param)
        {
            try
            {
                MessageBoxShow("SQL Data Executing.....");
                AccessLayer.ExecSqlParam(ref param);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                MessageBoxClose();
            }
        }
    }
}
