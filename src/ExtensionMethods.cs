/*
 * Copies DataTable rows into new objects of type T by matching public properties declared on T
 * itself, not inherited ones, to columns of the same name. T needs a public parameterless
 * constructor for Activator.CreateInstance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Reflection.Emit;

namespace Retail.DataLayer
{
    public static class ExtensionMethods
    {
        public static System.Collections.Generic.IEnumerable<T> ToIEnumerable<T>(this DataTable dt)
        {
            List<T> lst = new List<T>();
            T row = Activator.CreateInstance<T>();
            PropertyInfo[] properties = row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            foreach (DataRow rw in dt.Rows)
            {
                row = Activator.CreateInstance<T>();
                foreach (PropertyInfo p in properties)
                {
                    try
                    {
                        // A missing column, a DBNull or a value of another type throws here and is
                        // swallowed, so that property keeps its default value.
                        p.SetValue(row, rw[p.Name], null);
                    }
                    catch (Exception exc)
                    {
                    }
                }
                lst.Add(row);
            }
            return lst;
        }   
    }
}
