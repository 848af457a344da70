/*
 * Implements IDataLayer for receiving with members that do no database work. Param_Select returns
 * a CommandParameter made by the parameterless constructor with no parameters added. Every other
 * member returns null without using its argument, so callers of GetData, SaveData or FillData
 * always get null.
 */
using System.Data.SqlClient;

using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Receiving Layer Class
    /// </summary>
    public class DLReceiving : CDataLayerBase, IDataLayer
    {
        public CommandParameter Param_Select()
        {
            try
            {
                // No procedure name is given, so the command text is whatever the parameterless
                // constructor sets.
                CommandParameter param = new CommandParameter();
                return param;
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
                return null;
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
                return null;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter Param_Delete(object obj)
        {
            try
            {
                return null;
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            try
            {
                return null;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns null whether or not obj is null or holds changes.
        /// </summary>
        public object SaveData(object obj)
        {
            try
            {
                return null;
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
                return null;
            }
            catch
            {
                throw;
            }
        }

    }
}
