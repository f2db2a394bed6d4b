/*
 * Builds the stored-procedure call description for one borough dictionary row held in Item.
 * SQLParamters picks a procedure name and its list of @-names from the requested operation. It
 * then adds BoroughID, CityID and BoroughName from Item, whatever the operation. Filter and
 * GetMaxNum also add an SQLEx text that GetFilterFields builds from the same Item, so callers fill
 * in Item's fields before asking for parameters.
 */
using KernelDev.DataAccess;
using System;
using System.Text;
using DBComTables.Dict;

namespace RuleDataAchieve.Dict
{
    /// <summary>
    /// 区县字典主类
    /// </summary>
    public class RDADictBorough
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it must not be null when
        /// SQLParamters runs.
        /// </summary>
        private TbDictBorough mItem;
        public RDADictBorough()
        {
            // Starts with an empty row so SQLParamters and GetFilterFields have an object to read
            // before a caller assigns one.
            Item = new TbDictBorough();
        }
        public TbDictBorough Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// 返回相应的操作存储过程参数
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            // Each case sets only the procedure name, the command type and the comma-separated
            // @-names that procedure takes; the values are attached after the switch. UpdateState
            // and any other value leave the command unset.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_Dict_Borough_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@BoroughID,@CityID,@BoroughName";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_Dict_Borough_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@BoroughID,@CityID,@BoroughName";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_Dict_Borough_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@BoroughID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_Dict_Borough_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    szFilterFields = GetFilterFields();
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                // GetMaxNum names @CityID and @SQLEx, so it uses the CityID added below together
                // with the same filter text that Filter builds.
                case DbParamtersEnum.GetMaxNum:
                    myParamters.CommandText = "Proc_Dict_Borough_GetMaxNum";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@CityID,@SQLEx";
                    szFilterFields = GetFilterFields();
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // Runs for every operation, even Delete, whose name list has only @BoroughID. The
            // collection therefore always carries all three field values, plus SQLEx for Filter
            // and GetMaxNum.
            myParamters.Add("BoroughID", Item.BoroughID, System.Data.SqlDbType.Int);
            myParamters.Add("CityID", Item.CityID, System.Data.SqlDbType.Int);
            myParamters.Add("BoroughName", Item.BoroughName, 40);
            return myParamters;
        }

        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // A BoroughID of zero adds no ID clause. Otherwise the ID is wrapped in quotes, so 12
            // gives " And BoroughID='12'".
            if (mItem.BoroughID != 0)
            {
                filterStrBuilder.Append(" And BoroughID='" + mItem.BoroughID.ToString() + "'");
            }
            // The caller's fragment is appended after the ID clause. With BoroughID 12 and SQLEx "
            // And CityID=3" the result is " And BoroughID='12' And CityID=3"; with neither set it
            // is an empty string.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
