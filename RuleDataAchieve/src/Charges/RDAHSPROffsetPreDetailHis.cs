/*
 * Builds stored-procedure call descriptions for pre-offset detail history rows. These are keyed by
 * IIID and hold IID, CommID, UserCode and RevocationDate. SQLParamters picks the procedure and
 * parameter list by operation kind. Filter gets its condition text from GetFilterFields, which
 * filters on IIID. All five columns are added as parameters after the switch, whatever the kind.
 */
using System;
using System.Text;
using System.Data;
using DBComTables;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 归还预冲历史
    /// </summary>
    public class RDAHSPROffsetPreDetailHis
    {
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields and through the property by
        /// SQLParamters.
        /// </summary>
        private TbHSPROffsetPreDetailHis mItem;

        /// <summary>
        /// Gives Item a default object so both methods can run before a caller assigns one.
        /// </summary>
        public RDAHSPROffsetPreDetailHis()
        {
            Item = new TbHSPROffsetPreDetailHis();
        }

        /// <summary>
        /// 归还预冲历史
        /// </summary>
        public TbHSPROffsetPreDetailHis Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 处理 DbParamters
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="Type"></param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSqlEx = new StringBuilder("");
            DbParamters oInputParamters = new DbParamters();
            string sFramSQL = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:		//添加记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetPreDetailHis_Insert";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name IID, CommID, UserCode and RevocationDate but not
                    // IIID. IIID is named only by Delete and used only by the filter builder.
                    oInputParamters.ProcParamters = "@IID,@CommID,@UserCode,@RevocationDate";
                    break;
                case DbParamtersEnum.Update:		//修改记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetPreDetailHis_Update";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@IID,@CommID,@UserCode,@RevocationDate";
                    break;
                case DbParamtersEnum.Delete:		//删除记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetPreDetailHis_Delete";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Delete keys on IIID, not on the IID column that Insert and Update carry.
                    oInputParamters.ProcParamters = "@IIID";
                    break;
                case DbParamtersEnum.Filter:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetPreDetailHis_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                // UpdateState leaves command text, type and list unset, so only the column
                // parameters below are returned.
                case DbParamtersEnum.UpdateState:		//更新记录状态
                    break;
            }

            // IIID is added for every kind, even though only Delete names it in a list.
            oInputParamters.Add("IIID", Item.IIID, SqlDbType.BigInt);
            oInputParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            oInputParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            oInputParamters.Add("UserCode", Item.UserCode, 20);
            oInputParamters.Add("RevocationDate", Item.RevocationDate, SqlDbType.DateTime);
            return oInputParamters;
        }

        /// <summary>
        /// 设置过滤字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            Int64 lID = 0;

            StringBuilder sbSqlEx = new StringBuilder("");
            // An IIID of 0 adds no key condition. IIID 3 with SQLEx " And CommID=7" yields " And
            // IIID='3' And CommID=7".
            if (mItem.IIID != lID)
            {
                sbSqlEx.Append(" And IIID='" + mItem.IIID.ToString() + "'");
            }

            // The caller's text follows the key condition with no separator.
            if (mItem.SQLEx != null) sbSqlEx.Append(mItem.SQLEx.ToString());

            return sbSqlEx.ToString();
        }
        #endregion
    }
}
