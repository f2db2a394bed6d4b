/*
 * Copies a DataRow into the public properties of a T, matching each property to a column of the
 * same name. Each cell becomes text, and ChangeType converts it back to the property's type, with
 * Guid handled on its own path. ToModel builds a new object, the ref overload updates an existing
 * one, and ToModelTrim trims the text first. If converting or assigning a property throws, that
 * property is skipped and keeps its prior value.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
namespace Libraries
{
    public class BaseModel<T> where T : new()
    {
        /// <summary>The text as the member's type; a GUID text as a Guid.</summary>
        static object ChangeType(string v, Type t) => t == typeof(Guid) ? new Guid(v) : Convert.ChangeType(v, t);

        /// <summary>
        /// 把表的列对应类的属性，实体类与数据库字段名称必须相同
        /// </summary>
        public static T ToModel(DataRow Row)
        {
            T model = new T();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                if (Row.Table.Columns.Contains(p.Name))
                {
                        try
                        {
                            // ToString on a DBNull cell yields empty text, so a null column
                            // reaches the empty branch below; a value 30 becomes "30" before it is
                            // converted.
                            var v = Row[p.Name].ToString();
                            // Empty text assigns "", which only a string property accepts; for any
                            // other type SetValue throws, and the catch leaves the default in
                            // place.
                            if (!p.PropertyType.IsGenericType)
                            {
                                //非泛型
                                p.SetValue(model, string.IsNullOrEmpty(v.AsString()) ?"" : ChangeType(v, p.PropertyType), null);
                            }
                            else
                            {
                                //泛型Nullable<>
                                Type genericTypeDefinition = p.PropertyType.GetGenericTypeDefinition();
                                // Nullable<T> is the only generic type handled: for an int? Age
                                // with text "30", the underlying int receives 30, while other
                                // generic properties are left unset.
                                if (genericTypeDefinition == typeof(Nullable<>))
                                {
                                    p.SetValue(model, string.IsNullOrEmpty(v.AsString()) ? "" : ChangeType(v, Nullable.GetUnderlyingType(p.PropertyType)), null);
                                }
                            }
                 
                        }
                        catch
                        {
                            // Exceptions are caught one property at a time, so a single bad cell
                            // does not stop the remaining properties from being filled.
                            continue;
                        }
                  
                }
            }
            return model;
        }
        /// <summary>
        /// Fills the caller's existing object, so its values survive wherever the row has no
        /// matching column, and returns that same object.
        /// </summary>
        public static T ToModel(ref T M,DataRow Row)
        {
            T model = M;
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                // Id is never copied, so the row cannot change the key of the object being
                // updated.
                if (p.Name != "Id")
                {
                    if (Row.Table.Columns.Contains(p.Name))
                    {
                        try
                        {
                            var v = Row[p.Name].ToString();
                            // Empty text, including DBNull cells, is skipped here, which leaves
                            // the existing value in place.
                            if (v.ToString() != "")
                            {
                                if (!p.PropertyType.IsGenericType)
                                {
                                    //非泛型
                                    p.SetValue(model, string.IsNullOrEmpty(v) ? null : ChangeType(v, p.PropertyType), null);
                                }
                                else
                                {
                                    //泛型Nullable<>
                                    Type genericTypeDefinition = p.PropertyType.GetGenericTypeDefinition();
                                    if (genericTypeDefinition == typeof(Nullable<>))
                                    {
                                        p.SetValue(model, string.IsNullOrEmpty(v) ? null : ChangeType(v, Nullable.GetUnderlyingType(p.PropertyType)), null);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            continue;
                        }

                    }
                }
              
            }
            return model;
        }
        /// <summary>
        /// Works like ToModel(DataRow) but trims the text first, so a cell holding only spaces
        /// counts as empty and a string property gets "abc" from " abc ".
        /// </summary>
        public static T ToModelTrim(DataRow Row)
        {
            T model = new T();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                if (Row.Table.Columns.Contains(p.Name))
                {
                    try
                    {
                        var v = Row[p.Name].ToString().Trim();
                        if (!p.PropertyType.IsGenericType)
                        {
                            //非泛型
                            p.SetValue(model, string.IsNullOrEmpty(v.AsString()) ? "" : ChangeType(v, p.PropertyType), null);
                        }
                        else
                        {
                            //泛型Nullable<>
                            Type genericTypeDefinition = p.PropertyType.GetGenericTypeDefinition();
                            if (genericTypeDefinition == typeof(Nullable<>))
                            {
                                p.SetValue(model, string.IsNullOrEmpty(v.AsString()) ? "" : ChangeType(v, Nullable.GetUnderlyingType(p.PropertyType)), null);
                            }
                        }
                    }
                    catch
                    {
                        continue;
                    }

                }
            }
            return model;
        }

    }
}
