/*
 * Sends create, update, delete and query requests for common-info type records to the database. It
 * works through an RDACommonCommonInfoType helper, which turns its Item into a DbParamters command
 * for the chosen DbParamtersEnum operation, and DAccess then runs that command. Insert calls
 * Common_CommonInfoTypeGetMaxNum first and writes the returned code into the item, so the lookup
 * always runs before the insert is built. Filter and TopNum return DataTables, GetMaxNum returns a
 * string, and the other methods return nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Common;
using RuleDataAchieve.Common;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region

        /// <summary>
        /// 插入功能
        /// </summary>
        public void Common_CommonInfoType_Base_Insert(ref TbCommonCommonInfoType Item, bool autoCode = false)
        {
            #region 添加部分
            // The lookup is keyed on Item.Type, which GetMaxNum places in the TypeCode field of
            // its own helper item. Its result, including an empty string when no row comes back,
            // overwrites Item.TypeCode. Because Item is passed by ref, the caller sees the new
            // code after the call.
            string max = Common_CommonInfoTypeGetMaxNum(Item.Type);
            Item.TypeCode = max;

            RDACommonCommonInfoType RDA = new RDACommonCommonInfoType();
            RDA.Item = Item;
            // The insert command is built from Item as it stands after the assignment above, so
            // the looked-up code is what gets stored.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // Dispose is reached only if Excute returns normally; an exception from the database
            // propagates to the caller and skips it.
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_CommonInfoType_Base_Update(ref TbCommonCommonInfoType Item)
        {
            #region 修改部分

            RDACommonCommonInfoType RDA = new RDACommonCommonInfoType();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="TypeCode">类别编码</param>

        public void Common_CommonInfoType_Base_Delete(string TypeCode)
        {
            #region "删除操作"

            RDACommonCommonInfoType RDA = new RDACommonCommonInfoType();
            // Only TypeCode is set on the freshly built helper item, so the Delete command gets
            // that key while the other fields keep what the constructor gave them. The assignment
            // relies on RDA.Item being non-null right after construction.
            RDA.Item.TypeCode = TypeCode;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// Same flow as the single-key delete, but Type is also set on the helper item, so the
        /// generated Delete command receives both TypeCode and Type.
        /// </summary>
        public void Common_CommonInfoType_Base_Delete(string TypeCode, string Type)
        {
            #region "删除操作"

            RDACommonCommonInfoType RDA = new RDACommonCommonInfoType();
            RDA.Item.TypeCode = TypeCode;
            RDA.Item.Type = Type;

            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 符合条件的记录
        /// </summary>
        /// <returns>DataTable</returns>       
        public DataTable Common_CommonInfoType_Base_Filter(ref TbCommonCommonInfoType Item)
        {
            RDACommonCommonInfoType RDA = new RDACommonCommonInfoType();
            RDA.Item = Item;
            // The fields of the caller's Item are the input to the generated Filter command; which
            // of them act as conditions is decided by that command.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        public string Common_CommonInfoTypeGetMaxNum(string TypeCode)
        {
            RDACommonCommonInfoType RDA = new RDACommonCommonInfoType();
            RDA.Item.TypeCode = TypeCode;
            // The GetMaxNum command is built from a helper item with only TypeCode set, which
            // carries the value passed in by the caller.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(parmaters);
            // Only the first column of the first row is read. A DBNull cell becomes an empty
            // string through ToString, and an empty result also returns an empty string, so the
            // two cases look the same to callers.
            if (tb.Rows.Count > 0)
            {
                return tb.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        public DataTable Common_CommonInfoType_TopNum(int TopNum)
        {
            DbParamters parmaters = new DbParamters();
            parmaters.CommandText = "Proc_Common_CommonInfoType_TopNum";
            parmaters.CommandType = CommandType.StoredProcedure;
            // The @-prefixed names here match, by name, the parameters added below; keep both in
            // step when the procedure's parameters change.
            parmaters.ProcParamters = "@TopNum";

            // TopNum is sent as SmallInt, so although the method accepts an int, only values from
            // -32768 to 32767 fit the parameter type.
            parmaters.Add("TopNum", TopNum, SqlDbType.SmallInt);

            return DAccess.DataTable(parmaters);
        }
        #endregion
    }
}
