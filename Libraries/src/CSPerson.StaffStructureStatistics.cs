/*
 * Serves the staff pages of CSPerson with request handlers. Each one reads posted values from a
 * DataRow or DataTable, runs a query or stored procedure, and returns JSON or a status string.
 * Filter values are spliced into SQL text through the local helpers SqlQuoteText, SqlNumberValue
 * and SqlInListValue, while procedure calls pass SqlParameter arrays through DbHelperSQLP on
 * PubConstant.PrivateConnectionString. Several methods first assign Bp.LoginSQLConnStr to the
 * static DbHelperSQL.ConnectionString, which every caller shares. The staff structure report runs
 * getRyjgtjList through GetDistinctSelf, getRyjgtjListProcedure and GetColumnsByDataTable, then
 * adds subtotal and grand-total rows before serializing.
 */
using System;
using System.Data;
using System.Web;
using System.Linq;
using System.Web.SessionState;
using System.Web.Services;
using System.Text.RegularExpressions;
using System.Text;
using System.Media;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.BLL.Sys;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using System.Data.OleDb;

namespace Libraries
{
    /// <summary>
    /// CSPerson 公共方法
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        #region 合同
        /// <summary>
        /// 设置最低工资
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private void SetMinimumWage(DataRow Row)
        {
            // Assigns the static DbHelperSQL connection string, which every caller shares; the
            // procedure itself runs through the DbHelperSQLP instance built below on
            // PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            System.Data.SqlClient.SqlParameter[] parameters = {
                                                           new System.Data.SqlClient.SqlParameter("@DepCode", System.Data.SqlDbType.VarChar,50),
                                                           new System.Data.SqlClient.SqlParameter("@ZDGZ", System.Data.SqlDbType.VarChar,50),
                                                           new System.Data.SqlClient.SqlParameter("@UserCode",System.Data.SqlDbType.VarChar,50)
                                                 };

            // Row must carry DepCode and ZDGZ columns, because the DataRow indexer throws for an
            // unknown column. Both values are trimmed before being bound to their VarChar(50)
            // parameters.
            parameters[0].Value = Row["DepCode"].ToString().Trim();
            parameters[1].Value = Row["ZDGZ"].ToString().Trim();
            parameters[2].Value = Bp.LoginUserCode;
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // The returned DataSet is discarded, so the method reports nothing back; failures
            // surface only as exceptions from RunProcedure.
            dp.RunProcedure("Proc_Pm_SetMinimumWage", parameters, "RetDataSet");
        }

        /// <summary>
        /// SQL 字符串常量转义
        /// </summary>
        private static string SqlQuoteText(string value)
        {
            // Doubles every single quote so the value can sit between quotes in SQL text, e.g.
            // it's becomes it''s; null becomes an empty string rather than throwing.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// SQL 数值条件值，非整数时按字符串常量处理
        /// </summary>
        private static string SqlNumberValue(string value)
        {
            // Only an optional minus sign followed by at least one digit is emitted bare, so "-12"
            // gives -12 and "05" gives 05; an empty string, "+5", "12.5" or null falls through and
            // gets quoted.
            if (value != null && Regex.IsMatch(value, @"^-?[0-9]+$"))
            {
                return value;
            }
            // Anything that is not a plain integer becomes a quoted string literal, e.g. 12a gives
            // '12a' and null gives ''.
            return "'" + SqlQuoteText(value) + "'";
        }

        /// <summary>
        /// SQL IN 列表值，逐项转为字符串常量
        /// </summary>
        private static string SqlInListValue(string value)
        {
            // null is treated as empty, and splitting an empty string yields one empty item, so
            // the result is '' rather than an empty list.
            string[] items = (value ?? "").Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                // Each item is trimmed of whitespace and then of any quotes the client already
                // added before it is re-quoted, so "A, 'B'" becomes 'A','B'.
                items[i] = "'" + SqlQuoteText(items[i].Trim().Trim('\'')) + "'";
            }
            return string.Join(",", items);
        }


        /// <summary>
        /// OA岗位审批数据选择
        /// </summary>
        /// <returns></returns>
        private string TableContainerOAFilter(DataRow Row)
        {
            // With no ChangeID the lookup reads view_DepartUserOprLevel_Filter, narrowed by
            // UserName when one is given; with a ChangeID it reads
            // view_OAAdutiDepartUserOprLevel_Filter for that change instead.
            int PageCount, TotalCount;
            DataSet MyDataSet = new DataSet();
            // Collects the WHERE fragment passed to GetList; each condition starts with " AND", so
            // conditions can be appended one after another.
            string TableName = "";
            if (Row["ChangeID"].ToString() == "")
            {
                if (Row["UserName"].ToString() != "")
                {
                    TableName = TableName + " AND UserName='" + SqlQuoteText(Row["UserName"].ToString()) + "'";
                }

                MyDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out TotalCount, TableName.ToString(), 1,
                    99999, "InfoId", 0, "view_DepartUserOprLevel_Filter", "InfoId");
            }
            else
            {
                if (Row["ChangeID"].ToString() != "")
                {
                    TableName = TableName + " AND ChangeID='" + SqlQuoteText(Row["ChangeID"].ToString()) + "'";
                }
                MyDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out TotalCount, TableName.ToString(), 1,
                    99999, "PersonID", 0, "view_OAAdutiDepartUserOprLevel_Filter", "ChangeID");
            }
            string jsonstr = JSONHelper.ToEasyUiGrid(MyDataSet);
            return jsonstr;
        }

        /// <summary>
        /// 系统岗位审批数据表选择
        /// </summary>
        /// <returns></returns>
        private string TableContainerSystemFilter(DataRow Row)
        {
            int PageCount, TotalCount;
            DataSet MyDataSet = new DataSet();
            string TableName = "";
            // Row must carry ChangeID, UserName and SysAccount columns. Without ChangeID the role
            // assignments come from view_Sys_UserRole_Filter with six named columns; with ChangeID
            // they come from view_SystemAdutiUserRole_Filter.
            if (Row["ChangeID"].ToString() == "")
            {
                if (Row["UserName"].ToString() != "")
                {
                    TableName = TableName + " AND UserName='" + SqlQuoteText(Row["UserName"].ToString()) + "'";
                }
                // The posted SysAccount is compared against the view's LoginCode column.
                if (Row["SysAccount"].ToString() != "")
                {
                    TableName = TableName + " AND LoginCode='" + SqlQuoteText(Row["SysAccount"].ToString()) + "'";
                }
                MyDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out TotalCount, TableName.ToString(), 1, 9999, "UserCode"
                    , 0, "view_Sys_UserRole_Filter", "UserRoleCode", "RoleCode,DepName,RoleName,SysRoleName,UserRoleCode,UserCode");
            }
            else
            {
                if (Row["ChangeID"].ToString() != "")
                {
                    TableName = TableName + " AND ChangeID='" + SqlQuoteText(Row["ChangeID"].ToString()) + "'";
                }
                MyDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out TotalCount, TableName.ToString(), 1,
                    99999, "PersonID", 0, "view_SystemAdutiUserRole_Filter", "ChangeID");
            }
            string jsonstr = JSONHelper.ToEasyUiGrid(MyDataSet);
            return jsonstr;

        }

        /// <summary>
        /// 人员培训信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string personMsgPX(DataRow Row)
        {

            // Pid goes through AppGlobal.ChkStr before being embedded; ISNULL(IsDelete,0)=0 keeps
            // rows whose delete flag is 0 or null.
            string strSql = "SELECT * FROM Tb_Pm_Train WHERE 1=1 AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";

            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql);
            DataTable table = ds.Tables[0];

            return JSONHelper.FromDataTable(table);
        }

        /// <summary>
        /// /人员持证信息  
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string personMsgCZ(DataRow Row)
        {

            // Returns only PaperCode and Name from the certificate view, with the same Pid and
            // delete-flag filter as the training and education lookups.
            string strSql = "SELECT PaperCode,Name FROM view_pm_Certificate WHERE 1=1 AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";


            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql);
            DataTable table = ds.Tables[0];

            return JSONHelper.FromDataTable(table);
        }

        /// <summary>
        /// 人员学历
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string personMsgEduction(DataRow Row)
        {

            // Same pattern as personMsgPX against the education view, with all columns returned;
            // only the first result table is serialized.
            string strSql = "SELECT * FROM View_Tb_Pm_Education_Filter WHERE 1=1 AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";

            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql);
            DataTable table = ds.Tables[0];

            return JSONHelper.FromDataTable(table);
        }

        /// <summary>
        /// 操作工资条模板 查询对应编号
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SelectPersonSalaryTemplate(DataRow Row)
        {
            // "0" is returned when the SalaryTemplateId column is missing or blank, or when the
            // procedure finds no row.
            string RetTag = "0";
            if (Row.Table.Columns.Contains("SalaryTemplateId") && Row["SalaryTemplateId"].ToString().Trim() != "")
            {
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                // A single VarChar(500) parameter; the value is passed untrimmed, although the
                // blank check above trims it.
                System.Data.SqlClient.SqlParameter[] parameters = {  new System.Data.SqlClient.SqlParameter("@SalaryTemplateId", System.Data.SqlDbType.VarChar,500) };
                parameters[0].Value = Row["SalaryTemplateId"].ToString();
                ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                DataTable dt;
                dt = dp.RunProcedure("Proc_Pm_Select_SalaryTemplateCode", parameters, "RetDataSet").Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first column of the first row is used; any further rows or columns
                    // are ignored.
                    RetTag = dt.Rows[0][0].ToString();
                }

            }
            return RetTag;
        }

        /// <summary>
        /// 在黑名单中查询该人是否存在   返回时间
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SelectPm_BlacklistBool(DataRow Row)
        {
            // An empty string means either no Pid was given or there is no row with ISREMOVE=1 for
            // it; otherwise the BlacklistTime of the first row comes back as text.
            string RetTag = "";
            if (Row.Table.Columns.Contains("Pid") && Row["Pid"].ToString().Trim() != "")
            {
                // Pid is matched against PERSONID. The query has no ORDER BY, so when several rows
                // match, the database decides which row comes first.
                string sql = "SELECT BlacklistTime FROM Tb_Pm_Blacklist  WHERE ISREMOVE=1 AND PERSONID = '" + SqlQuoteText(Row["Pid"].ToString().Trim()) + "'";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    RetTag = dt.Rows[0][0].ToString();
                }
            }
            return RetTag;

        }

        /// <summary>
        /// //再入职，点击"再入职"时，把该员工的合同状态由原来的"离职"或者“退工"改为”在职“，
        /// 并跳转到新增合同的页面。内退重返，点击"内退重返"时，把该员工的合同状态由原来的"内退"改为”在职“
        /// </summary>
        private string ChangePersonType(DataRow Row)
        {
            // This value stays empty on every path, so the caller learns nothing about what the
            // procedure changed.
            string RetTag = "";

            // Only the Pid column is checked for presence. Code and Type must also exist in the
            // row, because the DataRow indexer throws for an unknown column; Type may be blank.
            if (Row.Table.Columns.Contains("Pid") && Row["Pid"].ToString().Trim() != "" && Row["Code"].ToString().Trim() != "")
            {
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                System.Data.SqlClient.SqlParameter[] parameters = {  new System.Data.SqlClient.SqlParameter("@Pid", System.Data.SqlDbType.VarChar,36),
                new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar,36),new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.VarChar,36)};
                parameters[0].Value = Row["Pid"].ToString().Trim();
                parameters[1].Value = Row["Code"].ToString().Trim();
                parameters[2].Value = Row["Type"].ToString().Trim();
                ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                // Pid, Code and Type reach the procedure as VarChar(36) values, and its result set
                // is discarded.
                dp.RunProcedure("Pro_Pm_ChangePerson_Rehire", parameters, "RetDataSet");

            }
            return RetTag;

        }

        /// <summary>
        /// 奖惩导入列表
        /// </summary>
        /// <returns></returns>
        private string GetJCDRList(DataRow Row)
        {
            string strReturnValue = "";

            StringBuilder sbWhere = new StringBuilder();

            // Each filter is added only when its column exists and is non-blank, so the client can
            // post any subset of them.
            if (Row.Table.Columns.Contains("GuideIntoManName") && Row["GuideIntoManName"].ToString().Trim() != "")
            {
                // Name filters are substring matches. Quotes are doubled, but % and _ in the input
                // still act as LIKE wildcards.
                sbWhere.Append(" and GuideIntoMan like '%" + SqlQuoteText(Row["GuideIntoManName"].ToString().Trim()) + "%'");
            }

            if (Row.Table.Columns.Contains("CheckStatusManName") && Row["CheckStatusManName"].ToString().Trim() != "")
            {
                sbWhere.Append(" and CheckStatusMan like '%" + SqlQuoteText(Row["CheckStatusManName"].ToString().Trim()) + "%'");
            }

            if (Row.Table.Columns.Contains("GuideIntoDateStart") && Row["GuideIntoDateStart"].ToString().Trim() != "")
            {
                // Date bounds are inclusive, and the values are sent as quoted text for the server
                // to convert to the column type.
                sbWhere.Append(" and GuideIntoDate >= '" + SqlQuoteText(Row["GuideIntoDateStart"].ToString().Trim()) + "'");
            }

            if (Row.Table.Columns.Contains("GuideIntoDateEnd") && Row["GuideIntoDateEnd"].ToString().Trim() != "")
            {
                sbWhere.Append(" and GuideIntoDate <= '" + SqlQuoteText(Row["GuideIntoDateEnd"].ToString().Trim()) + "'");
            }

            if (Row.Table.Columns.Contains("CheckStatusDateStart") && Row["CheckStatusDateStart"].ToString().Trim() != "")
            {
                sbWhere.Append(" and CheckStatusDate >= '" + SqlQuoteText(Row["CheckStatusDateStart"].ToString().Trim()) + "'");
            }

            if (Row.Table.Columns.Contains("CheckStatusDateEnd") && Row["CheckStatusDateEnd"].ToString().Trim() != "")
            {
                sbWhere.Append(" and CheckStatusDate <= '" + SqlQuoteText(Row["CheckStatusDateEnd"].ToString().Trim()) + "'");
            }

            if (Row.Table.Columns.Contains("CheckStatus") && Row["CheckStatus"].ToString().Trim() != "")
            {
                sbWhere.Append(" and CheckStatus = '" + SqlQuoteText(Row["CheckStatus"].ToString().Trim()) + "'");
            }


            int pagecount = 0;
            int Totalcount = 0;

            // page and rows are required: Convert.ToInt32 throws when either column is absent,
            // null or not an integer.
            DataSet ds = GetList(out pagecount, out Totalcount, sbWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), " CheckStatusDate asc ,GuideIntoDate ", 1, "View_Tb_Pm_RewardsGuideInto_File", "*", "Id");
            strReturnValue = JSONHelper.ToEasyUiGrid(ds);

            return strReturnValue;
        }

        /// <summary>
        /// Rebuilds a salary template's ordered column list after several items are merged under
        /// one header, and saves it as a Tb_Pm_SalaryMegerColoums record. Merged items are dropped,
        /// and a token !names|MergeName! is placed before the first remaining item whose Sort
        /// exceeds newSort. Example: items A(1), B(2), C(3), D(4), hidMegerColoums B+C, newSort 2
        /// and MergeName BC give SalaryMonth,Name,DepName,A,!B+C|BC!,D.
        /// </summary>
        private string SaveSalaryMegerColoums(DataRow Row)
        {
            string strReturnValue = "";
            if (Row.Table.Columns.Contains("hidMegerColoums"))
            {
                // The split pieces are not trimmed, so names must be joined with a bare '+'; "B +
                // C" would leave both B and C unmatched.
                string[] ss = Row["hidMegerColoums"].ToString().Trim().Split('+');

                // newSort and MergeName are required whenever hidMegerColoums is present, and
                // newSort must parse as an integer.
                int sort = Convert.ToInt32(Row["newSort"].ToString());//条件 新列的Sort
                string MergeName = Row["MergeName"].ToString();       //列名
                string MergeColumns = Row["hidMegerColoums"].ToString().Trim();//+列  Sort

                StringBuilder sbColomms = new StringBuilder();

                // Reads the template's items that are not deleted, ordered by Sort; a null Sort is
                // read as 0 by the ISNULL.
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query("SELECT ISNULL(Sort,'0') as Sort,Name FROM View_Tb_Pm_SalaryTemplateItem_Filter WHERE 1=1 AND Pid ='" + SqlQuoteText(Row["SalaryTemplateId"].ToString()) + "' AND ISNULL(IsDelete,0)=0 order by Sort").Tables[0];

                // Stays false until the merged token has been written, so the token is inserted at
                // most once.
                bool IsSetNewColoum = false;//插入新列的状态
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)//检查同一个表头不能存在,两个表头之间涉及到的列
                    {
                        //① same + same 则不加
                        if (ss.Contains(dt.Rows[i]["Name"].ToString().Trim()))
                        { }
                        else
                        {
                            //② new + same
                            if (Convert.ToInt32(dt.Rows[i]["Sort"]) > sort)
                            {
                                // Reached only for items that are not merged and whose Sort is
                                // above newSort.
                                if (IsSetNewColoum)
                                {
                                    sbColomms.Append(dt.Rows[i]["Name"] + ",");
                                }
                                else
                                {

                                    // The token is written in front of this item, followed by the
                                    // item's own name.
                                    sbColomms.Append("!" + MergeColumns + "|" + MergeName + "!" + ",");
                                    sbColomms.Append(dt.Rows[i]["Name"] + ",");
                                    IsSetNewColoum = true;
                                }


                            }

                            //④  same + new
                            else
                            {
                                // Items with a Sort equal to or below newSort keep their place
                                // ahead of the token, so with newSort 2, an item with Sort 2 stays
                                // in front.
                                sbColomms.Append(dt.Rows[i]["Name"] + ",");

                            }
                        }
                    }
                    ELBELIA.Model.Pm.Tb_Pm_SalaryMegerColoums Model = new Tb_Pm_SalaryMegerColoums();

                    // This is true when every item was part of the merge. When no remaining item
                    // sorts after newSort, the merged token is added at the end instead.
                    if (sbColomms.ToString().Trim() == "")
                    {
                        sbColomms.Append("SalaryMonth,Name,DepName,!" + MergeColumns + "|" + MergeName + "!" + ",");
                        // ToString(0, Length - 1) drops the trailing comma left by the last
                        // append.
                        Model.SalaryColoums = sbColomms.ToString(0, sbColomms.ToString().Length - 1);
                    }
                    else
                    {
                        if (!IsSetNewColoum)
                        {
                            sbColomms.Append("!" + MergeColumns + "|" + MergeName + "!" + ",");
                        }
                        // The fixed SalaryMonth, Name and DepName columns lead the saved list in
                        // both branches.
                        Model.SalaryColoums = "SalaryMonth,Name,DepName," + sbColomms.ToString(0, sbColomms.ToString().Length - 1);
                    }

                    //新增 修改 重置
                    Model.AutoFormatId = Row["SalaryTemplateId"].ToString().Trim();
                    Model.AddTime = DateTime.Now;
                    // A non-empty MergeId updates the existing merge record; otherwise a new
                    // record is added under a fresh GUID.
                    if (Row.Table.Columns.Contains("MergeId") && Row["MergeId"].ToString() != "")
                    {
                        Model.MergeId = Row["MergeId"].ToString();
                        new Bll_Tb_Pm_SalaryMegerColoums().Update(Model);
                        // "true" is set as soon as Update or Add returns; neither call's result is
                        // checked here.
                        strReturnValue = "true";
                    }
                    else
                    {
                        Model.MergeId = Guid.NewGuid().ToString();
                        new Bll_Tb_Pm_SalaryMegerColoums().Add(Model);
                        strReturnValue = "true";
                    }
                }

            }
            // Stays "" when hidMegerColoums is absent or the template has no items, and in both
            // cases nothing is saved.
            return strReturnValue;
        }


        /// <summary>
        /// 获取RyjgtjListDropDown
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string getRyjgtjColoum(DataTable Data)
        {
            // Reads the dictionary entries of the types '学历', '人员类别' and '用工来源', skipping deleted
            // ones; the CASE in ORDER BY groups them in that type order, and the whole DataSet is
            // serialized.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DType,Name FROM Tb_Pm_Dictionary ");
            strSql.Append(" where (IsDelete=0 OR ISDELETE  is null) AND (DType='学历' or DType='人员类别' or DType='用工来源') order by (case DType when '学历'  then 0 when '人员类别'  then 1 when '用工来源'  then 2 end) ");
            System.Data.DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql.ToString());
            string jsonstr = JSONHelper.FromDataSet(ds);
            return jsonstr;
        }

        //自创微型查重复解决方案 机构级别统计如果数据量过大则会出现卡顿 如果解决该问题需要重构该存储过程与本方正
        /// <summary>
        /// 查询结果集去重复
        /// </summary>
        /// <param name="SourceDt"></param>
        /// <param name="filedName"></param>
        /// <returns></returns>
        public DataTable GetDistinctSelf(DataTable SourceDt, string filedName)
        {
      
            // Walks backward so that removing row i never shifts the rows still to be visited.
            // Select runs again at every step, so it counts matches among the rows left at that
            // moment.
            for (Int32 i = SourceDt.Rows.Count - 2; i>0 ; i--){
                // The value is placed in single quotes in the filter expression, so the comparison
                // is done as text.
                DataRow[] odr = SourceDt.Select(string.Format("{0}='{1}'", filedName, SourceDt.Rows[i][filedName]));
                if (odr.Length > 1)
                {
                    SourceDt.Rows.RemoveAt(i);
                }
            }
    

            // Rows are removed from SourceDt itself, and the returned table is the same instance
            // the caller passed in.
            return SourceDt;
        }






        /// <summary>
        /// 人员结构统计信息
        /// </summary>
        /// <returns></returns>
        private string getRyjgtjList(DataTable Data)
        {
            string jsonstr = "";
            string strColumn = "";
            string strColumnValue = "";
            StringBuilder strWhere = new StringBuilder();
            // The department procedure is the default; it is replaced by the RoleCode variant when
            // the mode is not '机构'.
            string procedure = "Proc_Tb_Pm_PersonList_StatisticsCode_DepCode";


            /********查询限制条件*************/
            strWhere.Append("  AND ISNULL(IsDelete,0)=0 AND ISNULL(SortDepCode, '') != '' ");

            #region 获取分列字段
            // Dictionary rows of the three types, sorted by the same CASE as getRyjgtjColoum. Each
            // row's Name becomes a count column, and its Id is matched against the person's
            // Education, PersonType or UserSource.
            DataTable distyleDt = new Bll_Tb_Pm_Dictionary().GetList(" (DType='学历' or DType='人员类别' or DType='用工来源') AND ISNULL(IsDelete,0)=0 order by (case DType when '学历'  then 0 when '人员类别'  then 1 when '用工来源'  then 2 end) ").Tables[0];
            // Rows sharing a Name are removed in place; the remaining rows keep their type order,
            // because rows are only deleted and never moved.
            distyleDt = GetDistinctSelf(distyleDt, "Name");
            #endregion

            #region 过滤查询条件判断机构 或者角色
            // Only the first row of Data is read. A missing, blank or "undefined" tjfs returns an
            // empty grid right away; '机构' groups the counts by department, and any other value
            // groups them by role.
            if (Data.Columns.Contains("tjfs") && Data.Rows[0]["tjfs"].ToString().Trim() != "" && Data.Rows[0]["tjfs"].ToString().Trim() != "undefined")
            {
                if (Data.Rows[0]["tjfs"].ToString().Trim() == "机构")
                {

                    if (Data.Rows[0]["DepCode"].ToString().Trim() != "")
                    {
                        // Bp.LoginRoles is spliced into the IN lists as it stands, and both the
                        // role and the department restrictions are derived from it.
                        strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )");
                        // SortDepCode LIKE 'code%' selects the chosen department together with
                        // every department whose code begins with it, and rows without a DepCode
                        // are excluded.
                        strWhere.Append(" AND (SortDepCode LIKE '" + AppGlobal.CutSqlStr(Data.Rows[0]["DepCode"].ToString().Trim()) + "%') AND ISNULL(DepCode,'')!='' ");
                    }
                    else
                    {
                        strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )");
                        strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )");
                    }
                    procedure = "Proc_Tb_Pm_PersonList_StatisticsCode_DepCode";

                    #region 程序变得符合逻辑
                    // index steps -1, 0, 1, 2 as the first '学历', then '人员类别', then '用工来源' row is
                    // met, adding one header column per type. The steps only go in that order, so
                    // if no '学历' row exists, none of the three header columns is added.
                    int index = -1;
                    for (int i = 0; i < distyleDt.Rows.Count; i++)
                    {
                        #region 处理顺序
                        if (index == -1 && distyleDt.Rows[i]["DType"].ToString().Trim() == "学历")
                        {
                            index = 0;
                            strColumn = strColumn + ",'学历'=[学历]";
                            strColumnValue = strColumnValue + ",'学历'=9999  ";
                        }
                        if (index == 0 && distyleDt.Rows[i]["DType"].ToString().Trim() == "人员类别")
                        {
                            index = 1;
                            strColumn = strColumn + ",'人员类别'=[人员类别]";
                            strColumnValue = strColumnValue + ",'人员类别'=99999  ";
                        }
                        if (index == 1 && distyleDt.Rows[i]["DType"].ToString().Trim() == "用工来源")
                        {
                            index = 2;
                            strColumn = strColumn + ",'用工来源'=[用工来源]";
                            strColumnValue = strColumnValue + ",'用工来源'=999999  ";
                        }
                        #endregion
                        // For each dictionary row, strColumn gets 'Name'=[Name] and strColumnValue
                        // gets a COUNT over #View_Tb_Pm_PersonList_Filter for the row's DepCode.
                        // Example: a '学历' row with Name X and Id 5 adds ,'X'=[X] and ,'X'= (select
                        // COUNT(*) ... Education='5').
                        switch (distyleDt.Rows[i]["DType"].ToString().Trim())
                        {
                            case "学历":
                                strColumn = strColumn + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'=[" + distyleDt.Rows[i]["Name"].ToString().Trim() + "]";
                                strColumnValue = strColumnValue + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  DepCode=A.DepCode AND Education='" + distyleDt.Rows[i]["Id"].ToString().Trim() + "') ";
                                break;

                            case "人员类别":
                                strColumn = strColumn + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'=[" + distyleDt.Rows[i]["Name"].ToString().Trim() + "]";
                                strColumnValue = strColumnValue + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  DepCode=A.DepCode AND PersonType='" + distyleDt.Rows[i]["Id"].ToString().Trim() + "') ";
                                break;

                            case "用工来源":
                                strColumn = strColumn + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'=[" + distyleDt.Rows[i]["Name"].ToString().Trim() + "]";
                                strColumnValue = strColumnValue + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  DepCode=A.DepCode AND UserSource='" + distyleDt.Rows[i]["Id"].ToString().Trim() + "') ";
                                break;
                            default:
                                break;
                        }
                    }
                    #endregion
                }
                else
                {
                    // In role mode, a posted RoleCode list is quoted item by item, so A,B gives
                    // IN('A','B'); without a list, every role reachable from the login roles is
                    // counted.
                    if (Data.Rows[0]["RoleCode"].ToString().Trim() != "")
                    {
                        strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )");
                        strWhere.Append(" AND (RoleCode IN(" + SqlInListValue(Data.Rows[0]["RoleCode"].ToString().Trim()) + "))  ");
                    }
                    else
                    {
                        strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )");
                        strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )");
                    }


                    #region 处理顺序
                    // Builds the columns exactly as the department branch does; only the WHERE
                    // fragment and the procedure differ.
                    int index = -1;
                    for (int i = 0; i < distyleDt.Rows.Count; i++)
                    {
                        #region 处理顺序
                        if (index == -1 && distyleDt.Rows[i]["DType"].ToString().Trim() == "学历")
                        {
                            index = 0;
                            strColumn = strColumn + ",'学历'=[学历]";
                            strColumnValue = strColumnValue + ",'学历'=9999  ";
                        }
                        if (index == 0 && distyleDt.Rows[i]["DType"].ToString().Trim() == "人员类别")
                        {
                            index = 1;
                            strColumn = strColumn + ",'人员类别'=[人员类别]";
                            strColumnValue = strColumnValue + ",'人员类别'=99999  ";
                        }
                        if (index == 1 && distyleDt.Rows[i]["DType"].ToString().Trim() == "用工来源")
                        {
                            index = 2;
                            strColumn = strColumn + ",'用工来源'=[用工来源]";
                            strColumnValue = strColumnValue + ",'用工来源'=999999  ";
                        }
                        #endregion

                        #region 添加列
                        switch (distyleDt.Rows[i]["DType"].ToString().Trim())
                        {
                            case "学历":
                                strColumn = strColumn + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'=[" + distyleDt.Rows[i]["Name"].ToString().Trim() + "]";
                                strColumnValue = strColumnValue + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  DepCode=A.DepCode AND Education='" + distyleDt.Rows[i]["Id"].ToString().Trim() + "') ";
                                break;

                            case "人员类别":
                                strColumn = strColumn + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'=[" + distyleDt.Rows[i]["Name"].ToString().Trim() + "]";
                                strColumnValue = strColumnValue + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  DepCode=A.DepCode AND PersonType='" + distyleDt.Rows[i]["Id"].ToString().Trim() + "') ";
                                break;

                            case "用工来源":
                                strColumn = strColumn + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'=[" + distyleDt.Rows[i]["Name"].ToString().Trim() + "]";
                                strColumnValue = strColumnValue + ",'" + distyleDt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  DepCode=A.DepCode AND UserSource='" + distyleDt.Rows[i]["Id"].ToString().Trim() + "') ";
                                break;
                            default:
                                break;
                        } 
                        #endregion
                    }
                    #endregion

                    procedure = "Proc_Tb_Pm_PersonList_StatisticsCode_RoleCode";
                }
            }
            else
            {
                return "{ \"total\":0, \"rows\":[]} ";
            }
            #endregion

            // The WHERE fragment and both column lists go to the chosen procedure as text, and
            // only its first result table is used.
            DataTable dt = getRyjgtjListProcedure(strWhere.ToString(), strColumn, strColumnValue, procedure).Tables[0];

            DataView dv = new DataView(dt);

            if (Data.Rows[0]["tjfs"].ToString().Trim() == "机构")
            {
                // Sorting by SortDepCode places each department's rows after their parent's row;
                // ToTable(true, ...) then keeps only rows that are distinct across all columns.
                dv.Sort = "SortDepCode Asc";
                dt = dv.ToTable(true, GetColumnsByDataTable(dt));

                #region 计算总结
                DataTable ProjectTable = dt.Clone();
                DataRow Projectdw = ProjectTable.NewRow();
                Projectdw["DepName"] = "总计";
                double Projectall = 0;
                int Index = 2;
                for (int j = 3; j < dt.Columns.Count; j++)
                {
                    for (int i = 0; i <= dt.Rows.Count; i++)
                    {
                        if (i == dt.Rows.Count)
                        {
                            Index = Index + 1;
                            Projectdw[Index] = Projectall;
                            Projectall = 0;
                            break;
                        }
                        else
                        {
                            if (j < dt.Columns.Count)
                            {

                                Projectall = Projectall + Convert.ToDouble(dt.Rows[i][j].ToString());
                            }
                        }

                    }

                }
                #endregion

                #region 判断求出小计元素

                Projectall = 0;
                Index = 2;

                #region 这三个申请是随着循环来变化的
                int ijl = dt.Rows.Count;

                DataRow Chilrdw = ProjectTable.NewRow();

                DataRow tempdw = ProjectTable.NewRow();

                DataRow otherdw = ProjectTable.NewRow();

                String deid = "";

                String xid = "";//下一个循环用

                String ohid = "小计";

                DataTable Expenditures = dt.Clone();
                DataRow ExpenditureRow = Expenditures.NewRow();

                //获得机构
                DataTable DepartTable = new Bll_Tb_Sys_Department().GetAllList().Tables[0];


                #endregion




                // A row's parent code is its SortDepCode minus the last four characters, so codes
                // shorter than four characters throw. deid holds the group that is open; when a
                // row's parent differs from it, or on the last row, a subtotal row for deid is
                // built. Example: rows 00010001 and 00010002 share parent 0001, so on the last row
                // one subtotal for 0001 sums both.
                for (int i = 0; i < dt.Rows.Count; i++)//大循环
                {
                    ohid = "小计";
                    if (deid == "")//给初始化
                    {
                        deid = dt.Rows[i]["SortDepCode"].ToString().Substring(0, dt.Rows[i]["SortDepCode"].ToString().Length - 4);
                    }
                    else
                    {
                        xid = dt.Rows[i]["SortDepCode"].ToString().Substring(0, dt.Rows[i]["SortDepCode"].ToString().Length - 4);//截取上级关系

                        // When the previous row is this row's parent, the open group switches to
                        // that parent.
                        if (dt.Rows[i - 1]["SortDepCode"].ToString() == xid)
                        {

                            deid = xid;
                        }

                        if (deid != xid || i == dt.Rows.Count - 1)
                        {
                            ExpenditureRow = Expenditures.NewRow();

                            // Sums every row whose SortDepCode starts with deid, which includes
                            // deid's own row when it is in the result.
                            DataRow[] Expenditurerows = dt.Select(@"SortDepCode like '" + deid.ToString() + "%' ");
                            // The subtotal is labelled with the department name plus "_小计" when
                            // the department table has deid, and plain "小计" otherwise.
                            DataRow[] Expenditurerow = DepartTable.Select(@"SortDepCode = '" + deid.ToString() + "' ");

                            if (Expenditurerow.Length != 0)
                            {
                                ohid = Expenditurerow[0]["DepName"].ToString() + "_小计";
                            }
                            ExpenditureRow["DepName"] = ohid;

                            ExpenditureRow["SortDepCode"] = deid;
                            Index = 2;
                            // Same column sum as the grand total: Index runs from 3 in step with
                            // j.
                            for (int j = 3; j < dt.Columns.Count; j++)
                            {
                                for (int k = 0; k <= Expenditurerows.Length; k++)
                                {
                                    if (k == Expenditurerows.Length)
                                    {
                                        Index = Index + 1;

                                        ExpenditureRow[Index] = Projectall;
                                        Projectall = 0;
                                        break;
                                    }
                                    else
                                    {
                                        if (j < dt.Columns.Count)
                                        {

                                            Projectall = Projectall + Convert.ToDouble(Expenditurerows[k][j].ToString());
                                        }
                                    }
                                }

                            }
                            Expenditures.Rows.Add(ExpenditureRow);
                            // The current row's parent becomes the group that is open next.
                            deid = xid;
                        }
                    }

                }

                #region 是要定下来了
                // This second pass interleaves the subtotals into ProjectTable. Each row is keyed
                // by its parent code, or by its own code when the parent has no subtotal. When the
                // key changes, the previous key's subtotal is imported before the current row; on
                // the last row InEnd is set, and the open group's subtotal is imported after that
                // row instead.
                deid = "";
                int InEnd = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    xid = dt.Rows[i]["SortDepCode"].ToString().Substring(0, dt.Rows[i]["SortDepCode"].ToString().Length - 4);//截取上级关系
                    DataRow[] rows = Expenditures.Select(@"SortDepCode='" + xid + "'");
                    if (rows.Length < 1)
                    {
                        xid = dt.Rows[i]["SortDepCode"].ToString();
                    }

                    for (int j = 0; j < Expenditures.Rows.Count; j++)
                    {


                        if (xid == Expenditures.Rows[j]["SortDepCode"].ToString())
                        {
                            if (deid == "") deid = xid;
                            if (xid != deid || i == dt.Rows.Count - 1)
                            {
                                rows = Expenditures.Select(@"SortDepCode='" + deid + "'");

                                if (i == (dt.Rows.Count - 1))
                                {
                                    InEnd = 1;
                                }
                                else
                                    ProjectTable.ImportRow(rows[0]);

                                deid = xid;


                            }
                        }
                    }
                    if (InEnd == 1)
                    {
                        ProjectTable.ImportRow(dt.Rows[i]);
                        ProjectTable.ImportRow(rows[0]);//收尾
                    }
                    else ProjectTable.ImportRow(dt.Rows[i]);
                }
                #endregion

                #endregion

                // The grand-total row goes last, after every data and subtotal row.
                ProjectTable.Rows.Add(Projectdw);

                jsonstr = JSONHelper.DataTableToEasyUiJson(ProjectTable);
            }
            else
            {
                // Role mode keeps distinct rows in the order the procedure returned them, with no
                // sort.
                dt = dv.ToTable(true, GetColumnsByDataTable(dt));

                #region 计算总结
                // The total row is added to dt first, so it is the last row. The inner loop stops
                // there and writes the sum into it, so its own empty cells are never added.
                // Columns from index 2 onward are summed.
                DataRow Projectdw = dt.NewRow();
                Projectdw["DepName"] = "总计";
                dt.Rows.Add(Projectdw);
                double Projectall = 0;
                int Index = 1;
                for (int j = 2; j < dt.Columns.Count; j++)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {


                        if (i == dt.Rows.Count - 1)
                        {
                            Index = Index + 1;
                            dt.Rows[i][Index] = Projectall;
                            Projectall = 0;
                            break;
                        }
                        else
                        {
                            if (j < dt.Columns.Count)
                            {
                                Projectall = Projectall + Convert.ToDouble(dt.Rows[i][j].ToString());
                            }
                        }
                    }
                }
                jsonstr = JSONHelper.DataTableToEasyUiJson(dt);
                #endregion
            }
            return jsonstr;
        }

        /// <summary>
        /// Runs the chosen statistics procedure with the WHERE fragment and the two column lists
        /// from getRyjgtjList. Each parameter's size is the length of its string. The column lists
        /// are NVarChar, which carries Unicode text such as the Chinese column names, while
        /// strWhere is VarChar.
        /// </summary>
        public DataSet getRyjgtjListProcedure(string strWhere, string strColumn, string strColumnValue, string strProcedure)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            System.Data.SqlClient.SqlParameter[] parameters = {
                                                 new System.Data.SqlClient.SqlParameter("@strWhere", System.Data.SqlDbType.VarChar,strWhere.Length),
                                                 new System.Data.SqlClient.SqlParameter("@strColumn", System.Data.SqlDbType.NVarChar,strColumn.Length),
                                                 new System.Data.SqlClient.SqlParameter("@strColumnValue", System.Data.SqlDbType.NVarChar,strColumnValue.Length)
                                           };

            parameters[0].Value = strWhere;
            parameters[1].Value = strColumn;
            parameters[2].Value = strColumnValue;
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = dp.RunProcedure(strProcedure, parameters, "RetDataSet");
            return ds;

        }




        /// <summary>
        /// 获取表的全部列名
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[] GetColumnsByDataTable(DataTable dt)
        {
            // Returns null when the table has no columns; otherwise the names come back in column
            // order, e.g. as the full column list for DataView.ToTable.
            string[] columnNames = null;
            if (dt.Columns.Count > 0)
            {
                int count = 0;
                count = dt.Columns.Count;
                columnNames = new string[count];
                for (int index = 0; index < dt.Columns.Count; index++)
                {
                    columnNames[index] = dt.Columns[index].ColumnName;
                }
            }
            return columnNames;
        }

        /// <summary>
        /// 工资审核撤销审批
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string setGzshRepeal(DataTable Data)
        {
            string strReturnValue = "";
            DataRow dr = Data.Rows[0];
            // All four keys must be non-empty. Month, year and department go through
            // SqlNumberValue, so "3" is compared as the number 3, while a non-numeric value is
            // compared as a quoted string.
            if (dr["DepCodeSingle"].ToString() != "" && dr["SalaryYearSingle"].ToString() != "" && dr["SalaryMonthSingle"].ToString() != "" && dr["PersonId"].ToString() != "")
            {
                // Resets the four approval flags to '否' on that one person's salary record for the
                // given department, year and month. Returns "true" only when at least one row
                // changed, and "" otherwise.
                if (new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(" UPDATE Tb_Pm_SalaryData "
                +" SET IsCheckOut = '否', IsCheck = '否', IsAllowGrant = '否', IsDepartCheck = '否'"
                +" where SalaryMonth = " + SqlNumberValue(dr["SalaryMonthSingle"].ToString()) + " AND SalaryYear = " + SqlNumberValue(dr["SalaryYearSingle"].ToString())
                +" AND SalaryDepCode = " + SqlNumberValue(dr["DepCodeSingle"].ToString()) + " AND PersonId = '" + SqlQuoteText(dr["PersonId"].ToString().Trim()) + "' ") > 0)
                {
                    strReturnValue = "true";
                }
            }
            return strReturnValue;
        }

        /// <summary>
        /// 工资审核人员列表
        /// </summary>
        /// <param name="Data"></param>
        private string getGzshPersonList(DataTable Data)
        {
            string jsonstr = "";
            // Only Data's first row is read, so Data must have at least one row or Rows[0] throws.
            DataRow dr = Data.Rows[0];
            int PageCount, TotalCount;//初始值
            int page = 1;//页数
            // page is fixed at 1 and rows at 300 for every call.
            int rows = 300;//行
            if (dr["DepCodeSingle"].ToString() != "" && dr["SalaryYearSingle"].ToString() != "" && dr["SalaryMonthSingle"].ToString() != "")
            {
                // Picks the people of that department, year and month whose salary record has any
                // of the four approval flags at '是', the same flags setGzshRepeal sets back to
                // '否'.
                string strWhere = " AND DEPCODE=" + SqlNumberValue(dr["DepCodeSingle"].ToString().Trim()) + " and SalaryYear=" + SqlNumberValue(dr["SalaryYearSingle"].ToString().Trim()) + " AND SalaryMonth=" + SqlNumberValue(dr["SalaryMonthSingle"].ToString().Trim()) +
                                " AND (IsCheckOut='是' OR IsCheck='是'  OR IsAllowGrant='是'  OR IsDepartCheck='是' )";

                DataSet ds = GetListSalary(out PageCount, out TotalCount, strWhere, page, rows, "", " PersonId,Name ", 1);
                jsonstr = JSONHelper.ToEasyUiGrid(ds);
            }
            // Stays "" when any of the three keys is blank.
            return jsonstr;
        }

        /// <summary>
        /// 工资审核列表
        /// </summary>
        /// <param name="Data"></param>
        private string getGzshList(DataTable Data)
        {
            string jsonstr = "";
            DataRow dr = Data.Rows[0];
            int PageCount, TotalCount;//初始值
            int page = 1;//页数
            int rows = 300;//行
            if (dr["DepCodeSingle"].ToString() != "" && dr["SalaryYearSingle"].ToString() != "" && dr["SalaryMonthSingle"].ToString() != "" && dr["PersonId"].ToString().Trim() != "")
            {
                // Uses the same keys as getGzshPersonList plus PersonId, so the query is narrowed
                // to one person's salary rows, fetched through GetListSalary2 with the same fixed
                // page and row count.
                string strWhere = " AND DEPCODE=" + SqlNumberValue(dr["DepCodeSingle"].ToString().Trim()) + " and SalaryYear=" + SqlNumberValue(dr["SalaryYearSingle"].ToString().Trim()) + " AND SalaryMonth=" + SqlNumberValue(dr["SalaryMonthSingle"].ToString().Trim()) + " AND PersonId='" + SqlQuoteText(dr["PersonId"].ToString().Trim()) + "' ";
                DataSet ds = GetListSalary2(out PageCount, out TotalCount, strWhere, page, rows, "PersonId", 1);
                jsonstr = JSONHelper.ToEasyUiGrid(ds);
            }
            return jsonstr;
        }

        #endregion 合同
    }
}
