/*
 * Holds a paper type's TypeCode, TypeName and SQLEx as text in the inherited store, with ToModel
 * filling it from a DataRow. Each getter turns a missing or empty value into null.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonPaperType : ExtensibleObjectBase
    {
        public TbCommonPaperType()
        {
        }

        public TbCommonPaperType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Stores every column under its name, DBNull as null and other values through ToString; a
        /// column named TypeName feeds the TypeName property directly.
        /// </summary>
        public static TbCommonPaperType ToModel(DataRow row)
        {
            TbCommonPaperType model = new TbCommonPaperType();
            foreach (DataColumn col in row.Table.Columns)
                model.SetValue(col.ColumnName, row[col] is DBNull ? null : row[col].ToString());
            return model;
        }

        /// <summary>
        /// TypeCode gets no numeric parsing, so a code like "007" keeps its leading zeros.
        /// </summary>
        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
