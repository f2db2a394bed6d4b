/*
 * Runs two paged queries, HSPR_CreditGrade_CutPage and HSPR_CreditGradeSet_CutPage. Operate picks
 * a handler by OpType. Each handler turns the first request row into an extra condition string
 * made of " and ..." clauses, passes it with the page and rows values to VelneRo, and returns the
 * rows with the total count as EasyUI grid JSON. An OpType that matches no case returns an empty
 * string.
 */
using System;
using System.Data;
using System.Text;
using Model;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// Credit业务处理类
    /// </summary>
    public class Credit : PubInfo
    {
        #region 命令处理器
        /// <summary>
        /// 命令处理器
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">参数</param>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataSet ds = new DataSet();
            // Rows[0] is read before the switch, so an empty Data table throws even when OpType
            // matches no case.
            DataRow Row = Data.Rows[0];

            switch (OpType)
            {
                case "SearchCreditGrade":		//信用等级查询
                    result = SearchCreditGrade(Data);
                    break;
                case "SearchCreditGradeSet":		//信用等级设置查询
                    result = SearchCreditGradeSet(Data);
                    break;
            }

            return result;
        }


        // 信用等级查询
        private string SearchCreditGrade(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            StringBuilder SqlStr = new StringBuilder();

            string Result = string.Empty;

            if (Data.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString().Trim()))
            {
                // The condition is added whenever the column is non-blank, with no check of the
                // converted value; CustID below, by contrast, is skipped when it converts to 0.
                SqlStr.Append(" and CommID = " + AppGlobal.StrToLong(Row["CommID"].ToString()).ToString());
            }

            int PageCount = 0, TotalCountAll = 0;
            // 查询年月
            if (Data.Columns.Contains("CreYear") && Data.Columns.Contains("CreMonth") && !String.IsNullOrEmpty(Row["CreYear"].ToString().Trim()))
            {
                int Year = AppGlobal.StrToInt(Row["CreYear"].ToString());
                int Month = AppGlobal.StrToInt(Row["CreMonth"].ToString());
                // Packs year and month into one integer, Year*100+Month, so month 3 becomes the
                // last two digits 03 behind the year. The condition needs a non-blank CreYear,
                // while CreMonth only has to exist as a column.
                int Result1 = Year * 100 + Month;
                SqlStr.Append(" and MonthDate = " + Result1.ToString() + " ");
            }

            if (Data.Columns.Contains("CustID") && !String.IsNullOrEmpty(Row["CustID"].ToString().Trim()))
            {
                long CondID = AppGlobal.StrToLong(Row["CustID"].ToString());
                if (CondID != 0)
                {
                    SqlStr.Append(" and CustID = " + CondID.ToString() + "");
                }
            }
            if (Data.Columns.Contains("GradeSign") && !String.IsNullOrEmpty(Row["GradeSign"].ToString().Trim()))
            {
                // Single quotes are doubled so the value stays inside the SQL string literal, e.g.
                // O'K is written as 'O''K'.
                SqlStr.Append(" and GradeSign = '" + Row["GradeSign"].ToString().Replace("'", "''") + "'");
            }

            BasePage bp = new BasePage();
            bp.LoginExcelSQL = SqlStr.ToString();
            // page and rows must be columns of Data or the indexer throws. TotalCountAll from the
            // call becomes the grid total, so paging shows the full count and not just the current
            // page.
            using (DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_CreditGrade_CutPage(out PageCount, out TotalCountAll, SqlStr.ToString(), AppGlobal.StrToInt(Row["page"].ToString()), AppGlobal.StrToInt(Row["rows"].ToString())))
            {
                Result = JSONHelper.DataTableToEasyUiJson(TotalCountAll, dt);
            }
            return Result;
        }


        // 信用等级设置查询
        private string SearchCreditGradeSet(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            StringBuilder SqlStr = new StringBuilder();
            string Result = string.Empty;

            // The only condition is the fixed OrganCode match to Bp.LoginOrganCorp, and isnull
            // makes NULL codes compare as empty text. No request column besides page and rows is
            // read.
            SqlStr.Append(" and isnull(OrganCode,'') = '" + this.Bp.LoginOrganCorp + "' ");

            int PageCount, TotalCountAll;
            using (DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_CreditGradeSet_CutPage(out PageCount, out TotalCountAll,
                SqlStr.ToString(), AppGlobal.StrToInt(Row["page"].ToString()), AppGlobal.StrToInt(Row["rows"].ToString())))
            {
                Result = JSONHelper.DataTableToEasyUiJson(TotalCountAll, dt);
            }
            return Result;
        }
        #endregion
    }
}
