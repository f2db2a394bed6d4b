/*
 * Answers the "GetList" request by loading cost item rows that are not flagged deleted, optionally
 * narrowed by a partial SysCostSign match, and returns them as EasyUI grid JSON; any other OpType
 * yields an empty string.
 */
using System;
using System.Linq;
using System.Data;
using BusinessRule;
using DBComTables;
using DBComTables.Charges;

namespace Libraries
{
    /// <summary>
    /// 子系统标识维护
    /// </summary>
    public class CorpCostItem : PubInfo
    {

        #region //主函数 Operate
        /// <summary>
        /// 执行数据库操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">数据参数</param>
        /// <returns>返回操作后的结果</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = string.Empty;

            switch (OpType)
            {
                case "GetList":
                    result = GetList(Data);
                    break;
                default:
                    break;
            }
            return result;
        }
        #endregion

        #region 查询函数
        /// <summary>
        /// 获取列表项
        /// </summary>
        /// <param name="dt">条件</param>
        /// <returns>返回JSon字符串</returns>
        private string GetList(DataTable dt)
        {
            // isnull maps a NULL IsDelete to 0, so rows with no flag count as not deleted.
            string sqlCondition = " and isnull(IsDelete,0) = 0 ";
            // Rows[0] is read only when the column exists and assumes at least one row; a quote is
            // doubled so the value stays inside the LIKE literal, e.g. O'B becomes O''B.
            if (dt.Columns.Contains("SysCostSign"))
                sqlCondition += string.Format(" and SysCostSign like '%{0}%' ", dt.Rows[0]["SysCostSign"].ToString().Replace("'", "''"));

            TbHSPRCorpCostItem tbBase = new TbHSPRCorpCostItem();
            tbBase.SQLEx = sqlCondition;
            DataTable dtComponent = new VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_Base_Filter(ref tbBase);
            return JSONHelper.DataTableToEasyUiJson(dtComponent);
        }
        #endregion
    }
}
