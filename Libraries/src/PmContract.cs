/*
 * Manages one person's contract records as a workflow form and reports each outcome as a string.
 * Save stamps a contract as 审核中 and inserts or updates it. Complete, Cancel and Reject later set
 * CheckState to a final value. Completing a contract whose TypeName is 人事合同 also copies its dates
 * and years onto the person's Tb_Pm_PersonList record. Listing runs GetList(Row) into the paged
 * GetList, which passes a filter on View_Tb_Pm_Contract_Filter to Proc_System_TurnPage and turns
 * the DataSet into grid JSON. M_Contract is reassigned by every method that uses it, so it carries
 * nothing between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System;
using System.Data.SqlClient;
using System.Web;
using Common;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.System;
using ELBELIA.Model.Pm;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Sys;
using ELBELIA.BLL.Pm;
using BusinessRule;
using System.Transactions;
namespace Libraries
{
    public class PmContract:BussFlowForm
    {
        /// <summary>
        /// Each method that reads this field assigns it first.
        /// </summary>
        private Tb_Pm_Contract M_Contract = new Tb_Pm_Contract();//定义保存model
        private Bll_Tb_Pm_Contract B_Contract = new Bll_Tb_Pm_Contract();//定义操作BLL
        /// <summary>
        /// Only the paged GetList uses this instance, to read LoginSQLConnStr.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 显示新的View，要求会自动装载Filter/里的配置内容,单页参数使用UrlDecode返回：path/UrlDecode({ "FormList":[{"a":"1"}],"FormData":{"c":"1"}})
        /// </summary>
        public override string View()
        {
            return "FormView/contract.htm";
        }
        /// <summary>
        /// 单页接受参数的保存：要求会自动装载Filter/里的配置内容
        /// </summary>
        public override string Save(DataRow Row)
        {
            // The role check runs before any mapping or write, so a refused call leaves the
            // database unchanged.
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1004") == "false")//权限判断，只有HR可以操作
            {
                return "false";
            }
            BasePage bp = new BasePage();
            M_Contract = BaseModel<Tb_Pm_Contract>.ToModel(Row);
            // The key comes from BussId, overriding any Id the mapping produced.
            M_Contract.Id = Row["BussId"].ToString();
            // A DBNull or blank EndDate is left as posted; otherwise its time is replaced so it
            // falls on the same day at 23:59:59.
            if (!Convert.IsDBNull(M_Contract.EndDate) && (M_Contract.EndDate.ToString().Trim() != ""))
            {
                DateTime EndDate = Convert.ToDateTime(M_Contract.EndDate);
                M_Contract.EndDate = Convert.ToDateTime(EndDate.Year + "-" + EndDate.Month + "-" + EndDate.Day + " 23:59:59");
            }
            // For Years 99 the posted end date is replaced. StartDate.Year + Years is added as
            // numbers before the string is built, so start year Y gives end year Y+99 with the
            // same month and day, at 23:59:59.
            if (M_Contract.Years == 99)
            {
                DateTime StartDate = Convert.ToDateTime(M_Contract.StartDate);
                M_Contract.EndDate = Convert.ToDateTime(StartDate.Year + M_Contract.Years + "-" + StartDate.Month + "-" + StartDate.Day + " 23:59:59");
            }
            // Same derivation for Years 100, giving Y+100; both branches need a parseable
            // StartDate.
            if (M_Contract.Years == 100)
            {
                DateTime StartDate = Convert.ToDateTime(M_Contract.StartDate);
                M_Contract.EndDate = Convert.ToDateTime(StartDate.Year + M_Contract.Years + "-" + StartDate.Month + "-" + StartDate.Day + " 23:59:59");
            }
            // Every save, new or repeated, resets the state to under review and refreshes RegDate.
            M_Contract.CheckState = "审核中";
            M_Contract.RegDate = System.DateTime.Now;
            // Writes use Dapper extension methods on this connection, while the existence check
            // goes through B_Contract.
            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            if (B_Contract.Exists(Row["BussId"].ToString()))
            {
                conn.Update(M_Contract);
            }
            else
            {
                conn.Insert(M_Contract);
            }
            return "true";
        }
        /// <summary>
        /// 单页接受参数反显到页面上：要求会自动装载Filter/里的配置内容
        /// </summary>
        public override string Edit(string Id)
        {
            // Single quotes in Id are doubled and a null Id becomes empty before it goes into the
            // filter; matching rows come back as JSON.
            System.Data.DataTable Dt = B_Contract.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            string res = JSONHelper.FromDataTable(Dt);
            return res;
        }
        /// <summary>
        /// 数据保存之后返回到页面后直接进行数据删除：多数情况重载Select方法
        /// </summary>
        public override string Del(string Id)
        {
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1004") == "false")//权限判断，只有HR可以操作
            {
                return "false";
            }
            SqlParameter[] parameters = { new SqlParameter("@Id", SqlDbType.VarChar, 36) };
            parameters[0].Value = Id;
            DbHelperSQLP sqlHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Deletion is left to the stored procedure; "true" is returned whatever it affected.
            sqlHelper.RunProcedure("Proc_Pm_Contract_DelIns", parameters);
            return "true";
        }
        /// <summary>
        /// 固定表单数据查询操作：http://localhost:52675/PmContract/Select?page=1&rows=30&qtype=全部
        /// </summary>
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }
        /// <summary>
        /// 固定表单数据请求操作：http://localhost:52675/PmContract/DataRequest?page=1&rows=30&qtype=全部。c=控制器名称&a=方法名称&p=参数,多值情况=>多个key为col的值，用于传值multi，
        /// 示例：{"c":"控制器名称", "a":"方法名称", "p":"参数","col":"cust","leixing\":["珠宝","翡翠"]","jine":["5000","10000"]}),
        /// 多值传值规则：方法名称中的参数=>p="1,2,3,4";多个key为col的值；多个col值对应的对象数量必须相等；如例中所示，leixing与jine的数量都为2
        /// </summary>
        public override string DataRequest(DataRow Row)
        {
            string res = "";
            return res;
        }
        /// <summary>
        /// 业务流操作,业务任务完成时调用(需要调用新的流程任务返回新的url地址)
        /// </summary>
        /// <param name="Id">合同Id</param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            // The Id must match an existing contract, because the loaded model is used directly.
            M_Contract = B_Contract.GetModel(Id);
            M_Contract.CheckState = "已审核";
            B_Contract.Update(M_Contract);
            if (M_Contract.TypeName == "人事合同")
            {
                DataRow Row = B_Contract.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0].Rows[0];
                Tb_Pm_PersonList List = new Tb_Pm_PersonList();
                Bll_Tb_Pm_PersonList Bll_List = new Bll_Tb_Pm_PersonList();
                // The person is found by the contract's Pid, and only its three contract fields
                // are overwritten before saving.
                List = Bll_List.GetModel(M_Contract.Pid.ToString());
                List.ContractStartDate = M_Contract.StartDate;
                List.ContractEndDate = M_Contract.EndDate;
                List.ContractYears = M_Contract.Years;
                Bll_List.Update(List);
            }
            return "true";
        }
        /// <summary>
        /// 业务流操作,业务任务取消时调用(需要调用新的流程任务返回新的url地址)
        /// </summary>
        /// <param name="Id">合同Id</param>
        /// <returns></returns>
        public override string Cancel(string Id)
        {
            M_Contract = B_Contract.GetModel(Id);
            M_Contract.CheckState = "审核不通过";
            B_Contract.Update(M_Contract);
            return "true";
        }
        /// <summary>
        /// 业务流操作,业务任务驳回时调用(需要调用新的流程任务返回新的url地址)
        /// </summary>
        /// <param name="Id">合同Id</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            M_Contract = B_Contract.GetModel(Id);
            M_Contract.CheckState = "已驳回";
            B_Contract.Update(M_Contract);
            return "true";
        }
        /// <summary>
        ///获取合同列表
        /// </summary>
        public string GetList(DataRow Row)
        {
            int PageCount, Counts;
            // Lists are limited to one person's contracts, with Pid passed through
            // AppGlobal.ChkStr first.
            string strcondition = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "'";
            // This filter applies only when an IsApproved column exists and equals "1"; otherwise
            // all states are listed.
            if (Row.Table.Columns.Contains("IsApproved") && Row["IsApproved"].ToString().Equals("1")) {
                strcondition += " AND CheckState='已审核' ";
            }
            
            // page=1&rows=30 becomes PageIndex 1 and PageSize 30, sorted on StartDate with Sort 0;
            // the page count and total are dropped.
            DataSet DS = GetList(out PageCount, out Counts, strcondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartDate", 0);
            string Result1 = JSONHelper.ToEasyUiGrid(DS);
            return Result1;
        }
        /// <summary>
        /// 获取合同列表
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // This sets a static connection string shared by every user of
            // BusinessRule.DbHelperSQL.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters =
			{
				new SqlParameter("@FldName",SqlDbType.VarChar,255),
				new SqlParameter("@PageSize",SqlDbType.Int),
				new SqlParameter("@PageIndex",SqlDbType.Int),
				new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
				new SqlParameter("@Sort",SqlDbType.Int),
				new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
				new SqlParameter("@Id",SqlDbType.VarChar,50),
				new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
				new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
			};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // WHERE 1=1 lets each condition start with " AND "; an empty condition selects the
            // whole view.
            parameters[5].Value = "SELECT * FROM View_Tb_Pm_Contract_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "Id";
            DbHelperSQLP SqlHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet DS = SqlHelper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The output values at indexes 7 and 8 are only filled after RunProcedure, so these
            // reads must come after it.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return DS;
        }
    }
}
