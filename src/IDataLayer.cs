/*
 * Contract for a data layer: it builds select, insert, update and delete commands, and gets, saves
 * and fills data through untyped objects.
 */
using Retail.DataAccess;
using System;

namespace Retail.DataLayer
{
    /// <summary>
    /// 数据层接口
    /// </summary>
    public interface IDataLayer
    {
        CommandParameter Param_Select();
        CommandParameter Param_Insert(object obj);
        CommandParameter Param_Update(object obj);
        CommandParameter Param_Delete(object obj);
        object GetData();
        object SaveData(object obj);
        object FillData(object obj);
    }
}
