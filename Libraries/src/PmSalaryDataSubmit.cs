/*
 * Manages department salary submissions as a workflow form. Save checks the caller's permission
 * and refuses when any listed department, matched by sort-code prefix, already has a checked-out
 * salary for the year and month. Otherwise it inserts or updates the submission with state "审核中".
 * Only on insert does it also collect the visible person IDs of those departments and write one
 * detail row per person. Complete, Cancel and Reject load the record by id, change its check state
 * and save it, and Complete then runs Proc_Pm_FinalCheck. The list queries build WHERE fragments
 * that the shared paging GetList appends to a query over View_Tb_Pm_DepartSalarySubmit_Filter,
 * returning EasyUI grid JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using BusinessRule;
using Common;
using Dapper;
using DapperExtensions;
namespace Libraries
{
    public class PmSalaryDataSubmit : BussFlowForm
    {
        /// <summary>
        /// Shared instance state: Save, Complete, Cancel and Reject each overwrite this model, so
        /// it holds only the record of the latest call on this instance.
        /// </summary>
        private Tb_Pm_DepartSalarySubmit M_Model = new Tb_Pm_DepartSalarySubmit();
        private Bll_Tb_Pm_DepartSalarySubmit B_BLL = new Bll_Tb_Pm_DepartSalarySubmit();

        public override string View()
        {
            return "FormView/salarysubmit.htm";
        }
        //保存数据
        public override string Save(DataRow Row)
        {
            // BasePage supplies the login connection string and roles; the static DbHelperSQL
            // connection string is set here, so it affects every later user of that static helper.
            BasePage BP = new BasePage();
            BusinessRule.DbHelperSQL.ConnectionString = BP.LoginSQLConnStr;
            //检查登录角色是否可以操作该功能
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1016") == "false")
            {
                return "false";
            }
            else
            {
                // Collects each department code quoted with a leading comma, e.g. codes "01,02"
                // give ",'01','02'"; later only its element count is used, after the first comma
                // is dropped.
                string DepCodes = "";
                string[] depCodeList = Row["DepCodeList"].ToString().Split(',');
                string[] depNameList = Row["DepNameList"].ToString().Split(',');
                for (int i = 0; i < depCodeList.Length; i++)
                {
                    DepCodes += ",'" + depCodeList[i] + "'";
                    // The code is bound as a LIKE prefix against SortDepCode, so a checked-out row
                    // for any department whose sort code starts with the submitted code blocks the
                    // submission.
                    string sql = @" select a.*  FROM Tb_Pm_SalaryCheckOut a left join tb_sys_department b on a.depcode = b.depcode  where  SortDepCode like @SortDepCode AND IsCheckOut=1 and SalaryYear=@SalaryYear and SalaryMonth=@SalaryMonth";
                    DataTable dataTable = new SqlConnection(PubConstant.PrivateConnectionString).ExecuteReader(sql, new
                    {
                        SortDepCode = depCodeList[i].ToString() + "%",
                        SalaryYear = Row["SalaryYear"].ToString(),
                        SalaryMonth = Row["SalaryMonth"].ToString()
                    }).ToDataSet().Tables[0];
                    // The first blocked department ends Save with a message naming it from
                    // depNameList at the same index; later departments are not checked and nothing
                    // is written.
                    if (dataTable.Rows.Count > 0)
                    {
                        return "部门" + depNameList[i].ToString() + "已结账，无法提交审核";
                    }
                }
                M_Model = BaseModel<Tb_Pm_DepartSalarySubmit>.ToModel(Row);
                // The record id is forced to the workflow's BussId, which is also the key tested
                // by Exists below and the DepSubmitId of each detail row.
                M_Model.Id = Row["BussId"].ToString();
                // Both insert and update set the state to "审核中" and RegDate to now, so
                // resubmitting an existing record restarts its review.
                M_Model.CheckState = "审核中";
                M_Model.RegDate = DateTime.Now;
                var conn = new SqlConnection(BP.LoginSQLConnStr);
                // Detail rows are created only in the insert branch; updating an existing
                // submission leaves its earlier person list as it was.
                if (B_BLL.Exists(Row["BussId"].ToString()))
                {
                    conn.Update(M_Model); //修改
                }
                else
                {
                    conn.Insert(M_Model); //新增  
                    string personIds = "";
                    string Pids = "";
                    List<string> pidList = new List<string>();
                    // Pids is optional; when present its first character is dropped as a leading
                    // separator, e.g. ",p1,p2" becomes "p1,p2" and yields p1 and p2 as excluded
                    // persons.
                    if (Row.Table.Columns.Contains("Pids"))
                    {
                        Pids = Row["Pids"].ToString();
                        if (!string.IsNullOrEmpty(Pids))
                        {
                            Pids = Pids.Substring(1);
                            string[] iDsArray = Pids.Split(',');
                            foreach (var item in iDsArray)
                            {
                                // personIds serves only as a non-empty flag below; pidList is what
                                // gets bound, and Dapper expands a list parameter into an IN list.
                                personIds += ",'" + item + "'";
                                pidList.Add(item);
                            }
                        }
                    }
                    string[] depCodeArr = DepCodes.Substring(1).Split(',');
                    string strSql = "";
                    DynamicParameters sqlParams = new DynamicParameters();
                    sqlParams.Add("SalaryYear", Row["SalaryYear"].ToString());
                    sqlParams.Add("SalaryMonth", Row["SalaryMonth"].ToString());
                    // Quotes are stripped so the roles form a plain comma list for the CHARINDEX
                    // test in the role filter.
                    sqlParams.Add("LoginRoles", BP.LoginRoles.Replace("'", "").ToString());
                    if (personIds != "")
                    {
                        sqlParams.Add("PersonIds", pidList);
                    }
                    // Each department adds its own SELECT with a numbered @DepCode parameter; the
                    // blocks are joined by UNION, which also drops a PersonId found under more
                    // than one department.
                    for (int i = 0; i < depCodeArr.Length; i++)
                    {
                        strSql += @" SELECT PersonId FROM dbo.View_Pm_SalaryData_Filter_new";
                        // The subquery turns the code into its sort code; CHARINDEX > 0 keeps rows
                        // whose SortDepCode contains it, so persons of sub-departments are
                        // included.
                        strSql += @" WHERE SalaryYear = @SalaryYear AND salarymonth = @SalaryMonth AND charindex( (select sortdepcode from Tb_Sys_Department where DepCode IN (@DepCode" + i + ")),SortDepCode)>0";
                        sqlParams.Add("DepCode" + i, depCodeList[i]);
                        // Keeps persons whose role is a child role of one of the login roles;
                        // wrapping both sides in commas stops ",1," from matching inside ",12,".
                        strSql += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE CHARINDEX(','+RoleCode+',',','+@LoginRoles+',')>0) )";
                        if (personIds != "")
                        {
                            strSql += " and PersonId not in @PersonIds ";
                        }
                        strSql += @"UNION";
                    }
                    // Drops the trailing "UNION" (5 characters) left after the last block.
                    strSql = strSql.Substring(0, strSql.Length - 5);
                    var connSql = new SqlConnection(BP.LoginSQLConnStr);
                    DataTable dt = connSql.ExecuteReader(strSql, sqlParams).ToDataSet().Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // A single detail model is reused; a new Guid per person gives each Insert
                        // its own row, all tied to this submission's Id, year and month.
                        Tb_Pm_DepartSalarySubmit_Detail M_Model1 = new Tb_Pm_DepartSalarySubmit_Detail();
                        Bll_Tb_Pm_DepartSalarySubmit_Detail B_BLL = new Bll_Tb_Pm_DepartSalarySubmit_Detail();
                        M_Model1.DepSubmitId = M_Model.Id;
                        M_Model1.SalaryMonth = M_Model.SalaryMonth;
                        M_Model1.SalaryYear = M_Model.SalaryYear;
                        foreach (DataRow dr in dt.Rows)
                        {
                            M_Model1.Id = Guid.NewGuid().ToString();
                            M_Model1.PersonId = dr["PersonId"].ToString();
                            conn.Insert(M_Model1);//新增  
                        }
                    }
                }
                return "true";
            }
        }
        //编辑数据
        public override string Edit(string Id)
        {
            DataTable dt = B_BLL.GetList("Id='" + AppGlobal.ChkStr(Id) + "'").Tables[0];
            return Libraries.JSONHelper.FromDataTable(dt);
        }
        //删除数据
        public override string Del(string Id)
        {
            //检查登录角色是否可以操作该功能
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1013") == "false")
            {
                return "false";
            }
            else
            {
                SqlParameter[] Parameters = {    
                                     new SqlParameter("@Id",SqlDbType.VarChar,36)
                                  };
                Parameters[0].Value = Id;
                // Deletion is done by the stored procedure on the private connection string; the
                // first cell of its first result table is returned as the outcome, and an empty
                // result table makes Rows[0] throw.
                DataTable dt0 = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_SalaryDataSubmit_DelIns", Parameters, "RetDataSet").Tables[0];
                return dt0.Rows[0][0].ToString();
            }
        }
        //查询
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }
        //DataRequest
        public override string DataRequest(DataRow Row)
        {
            string strJson = "";
            switch (Row["Command"].ToString())
            {
                case "SelectHadCheckSubmit":
                    strJson = GetHadCheckList(Row); break;
                default: break;
            }
            return strJson;
        }
        //已结账页面的查询
        public string GetHadCheckList(DataRow Row)
        {
            // Field markers here are "string", while GetList(DataRow) uses "string=";
            // ConvertSearchSql decides how each marker matches.
            string[,] SearchList ={ 
                                 { "SalaryMonth","string"}, 
                                 {"SalaryYear","string"} 
                             };

            string strCondition = BaseFun.ConvertSearchSql(Row, SearchList);
            if (Row["DepCode"].ToString() != "")
            {
                string[] deparr = Row["DepCode"].ToString().Split(',');
                if (deparr.Length != 0)
                {
                    for (int i = 0; i < deparr.Length; i++)
                    {
                        // Codes become OR'd equalities on DepCodeList, e.g. "A,B" adds " AND
                        // (DepCodeList = 'A' OR DepCodeList = 'B')"; a submission whose
                        // DepCodeList holds several codes matches only on the exact whole string.
                        strCondition = strCondition + (i == 0 ? " AND (" : " OR ") + "DepCodeList = '" + AppGlobal.ChkStr(deparr[i].ToString()) + "'";
                    }
                    strCondition += ")";
                }
            }

            BasePage BP = new BasePage();
            int pageCount, recordCount;
            // Lists only approved submissions that are not yet final.
            strCondition += " AND CheckState='已审核' AND IsFinalCheck='否'";
            DataSet ds0 = GetList(out pageCount, out recordCount, strCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RegDate", 0);
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds0);
            return strJson;
        }
        //设为最终审核
        public override string Complete(string Id)
        {
            M_Model = B_BLL.GetModel(Id);
            M_Model.CheckState = "已审核";
            // The record is marked final only when MLevel is "0002"; any other level stays "否"
            // while still being approved.
            if (M_Model.MLevel.ToString() == "0002")
            {
                M_Model.IsFinalCheck = "是";
            }
            else
            {
                M_Model.IsFinalCheck = "否";
            }
            B_BLL.Update(M_Model);

            // Runs after the update, so the procedure receives the final flag just saved; the
            // submission Id is passed where the procedure expects @DepCode.
            FinalCheck(M_Model.IsFinalCheck, M_Model.SalaryYear, M_Model.SalaryMonth, Id);
            return "true";
        }
        //调用Proc_Pm_FinalCheck存储过程
        public void FinalCheck(string IsFinalCheck, string SalaryYear, string SalaryMonth, string Id)
        {
            BasePage BP = new BasePage();
            BusinessRule.DbHelperSQL.ConnectionString = BP.LoginSQLConnStr.ToString();
            SqlParameter[] Parameters = {    
                                     new SqlParameter("@IsFinalCheck",SqlDbType.VarChar,36),  
                                     new SqlParameter("@DepCode",SqlDbType.VarChar,3999),    
                                     new SqlParameter("@SalaryYear",SqlDbType.VarChar,36),  
                                     new SqlParameter("@SalaryMonth",SqlDbType.VarChar,36)  
                                  };
            Parameters[0].Value = IsFinalCheck;
            Parameters[1].Value = Id;
            Parameters[2].Value = SalaryYear;
            Parameters[3].Value = SalaryMonth;
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_FinalCheck", Parameters);
        }
        /*--------------------------业务处理部分---------------------*/
        //取消
        public override string Cancel(string Id)
        {
            M_Model = B_BLL.GetModel(Id);
            // Cancel and Reject differ only in the state text written: "审核不通过" here, "驳回" in
            // Reject.
            M_Model.CheckState = "审核不通过";
            B_BLL.Update(M_Model);
            return "true";
        }

        /*--------------------------jQuery EasyUI表格部分---------------------*/
        //得到jquery easy ui表格的内容
        public string GetList(DataRow Row)
        {
            string[,] SearchList ={ 
                                 {"SalaryMonth","string="}, 
                                 {"SalaryYear","string="} 
                             };
            string strCondition = BaseFun.ConvertSearchSql(Row, SearchList);
            // A non-empty DepCode is matched as a prefix of SortDepCode, so sub-departments are
            // listed too.
            if (Row["DepCode"].ToString() != "")
            {
                // 传过来的部门代码与sql查询的数据相比
                strCondition += " AND SortDepCode like '" + AppGlobal.CutSqlStr(AppGlobal.ChkStr(Row["DepCode"].ToString())) + "%'";
            }
            BasePage BP = new BasePage();
            int pageCount, recordCount;
            // Same paging call as GetHadCheckList but with sort flag 1 and no state filter.
            DataSet ds0 = GetList(out pageCount, out recordCount, strCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RegDate", 1);
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds0);
            return strJson;
        }

        //驳回
        public override string Reject(string Id)
        {
            M_Model = B_BLL.GetModel(Id);
            M_Model.CheckState = "驳回";
            B_BLL.Update(M_Model);
            return "true";
        }
        //基础方法
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Reads the login connection string from the session into the static helper; without a
            // LoginSQLConnStr entry, ToString throws before any query runs. The paging procedure
            // itself uses the private connection string.
            BusinessRule.DbHelperSQL.ConnectionString = System.Web.HttpContext.Current.Session["LoginSQLConnStr"].ToString();
            // Parameter order matters: later lines set values and read outputs by index, with
            // PageCount and Counts at 7 and 8.
            SqlParameter[] Parameters = { 
                                     new SqlParameter("@FldName",SqlDbType.VarChar,255),   
                                     new SqlParameter("@PageSize",SqlDbType.Int),                                         
                                     new SqlParameter("@PageIndex",SqlDbType.Int),     
                                     new SqlParameter("@FldSort",SqlDbType.VarChar,1000),     
                                     new SqlParameter("@Sort",SqlDbType.Int) ,    
                                     new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),      
                                     new SqlParameter("@Id",SqlDbType.VarChar,50),                                        
                                     new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),  
                                     new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            Parameters[0].Value = "*";
            Parameters[1].Value = PageSize;
            Parameters[2].Value = PageIndex;
            Parameters[3].Value = SortField;
            Parameters[4].Value = Sort;
            // StrCondition is appended after a fixed "WHERE 1=1 ", so every fragment must start
            // with " AND".
            Parameters[5].Value = "SELECT * FROM View_Tb_Pm_DepartSalarySubmit_Filter WHERE 1=1 "
                                   + StrCondition;
            Parameters[6].Value = "Id";
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", Parameters, "RetDataSet");
            PageCount = Convert.ToInt32(Parameters[7].Value);
            Counts = Convert.ToInt32(Parameters[8].Value);
            return ds;
        }
    }
}
