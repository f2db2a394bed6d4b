/*
 * Handles reward-and-punishment records (Tb_Pm_RewardPunishment) for a person as a workflow form.
 * Save, guarded by the role check for 1005, keys the record by BussId, marks it 审核中 with a fresh
 * RegDate and upserts it. Complete, Cancel and Reject reload the record and set CheckState to 已审核,
 * 审核不通过 or 已驳回. Deletion goes through a stored procedure under the same role check. Listing
 * filters the view by Pid, hides deleted rows, sorts on CheckDate and returns grid JSON through
 * the shared paging procedure.
 */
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
    public class PmJc:BussFlowForm
    {
        /// <summary>
        /// Every method that reads M_Model assigns it first.
        /// </summary>
        private Tb_Pm_RewardPunishment M_Model = new Tb_Pm_RewardPunishment();
        private Bll_Tb_Pm_RewardPunishment B_Bll = new Bll_Tb_Pm_RewardPunishment();
        /// <summary>
        /// Only the paged GetList uses this instance, for its login connection string.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 显示新的View，要求会自动装载Filter/里的配置内容,单页参数使用UrlDecode返回：path/UrlDecode({ "FormList":[{"a":"1"}],"FormData":{"c":"1"}})
        /// </summary>
        public override string View()
        {
            return "FormView/jc.htm";
        }
        /// <summary>
        /// 单页接受参数的保存：要求会自动装载Filter/里的配置内容
        /// </summary>
        public override string Save(DataRow Row)
        {
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1005") == "false")//权限判断，只有HR可以操作
            {
                return "false";
            }
            BasePage bp = new BasePage();
            // The model is mapped from the posted row, and its key is then replaced with BussId.
            M_Model = BaseModel<Tb_Pm_RewardPunishment>.ToModel(Row);
            M_Model.Id = Row["BussId"].ToString();
            // Each save, including an edit of an already reviewed record, resets the state to 审核中
            // and stamps RegDate with the current time.
            M_Model.CheckState = "审核中";
            M_Model.RegDate = System.DateTime.Now;
            // The upsert is keyed on BussId: an existing record is updated, otherwise a new one is
            // added.
            if (B_Bll.Exists(Row["BussId"].ToString()))
            {
                B_Bll.Update(M_Model);
            }
            else
            {
                B_Bll.Add(M_Model);
            }
            return "true";
        }
        /// <summary>
        /// 单页接受参数反显到页面上：要求会自动装载Filter/里的配置内容
        /// </summary>
        public override string Edit(string Id)
        {
            // Quotes in Id are doubled and null becomes empty before the filter is built; matching
            // rows come back as JSON.
            System.Data.DataTable Dt = B_Bll.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            string res = JSONHelper.FromDataTable(Dt);
            return res;
        }
        /// <summary>
        /// 数据保存之后返回到页面后直接进行数据删除：多数情况重载Select方法
        /// </summary>
        public override string Del(string Id)
        {
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1005") == "false")//需要在BasePage中设置某些功能不可见时用到，参数role和功能ID进行判断
            {
                return "false";
            }
            SqlParameter[] parameters = { new SqlParameter("@Id", SqlDbType.VarChar, 36) };
            parameters[0].Value = Id;
            DbHelperSQLP sqlHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The stored procedure does the removal; "true" is returned whatever it affected.
            sqlHelper.RunProcedure("Proc_Pm_RewardPunishment_DelIns", parameters);
            return "true";
        }
        /// <summary>
        /// 固定表单数据查询操作：http://localhost:52675/PmJc/Select?page=1&rows=30&qtype=全部
        /// </summary>
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }
        /// <summary>
        /// 固定表单数据请求操作：http://localhost:52675/PmJc/DataRequest?page=1&rows=30&qtype=全部。c=控制器名称&a=方法名称&p=参数,多值情况=>多个key为col的值，用于传值multi，
        /// 示例：{"c":"控制器名称", "a":"方法名称", "p":"参数","col":"cust","leixing\":["珠宝","翡翠"]","jine":["5000","10000"]}),
        /// 多值传值规则：方法名称中的参数=>p="1,2,3,4";多个key为col的值；多个col值对应的对象数量必须相等；如例中所示，leixing与jine的数量都为2
        /// </summary>
        public override string DataRequest(DataRow Row)
        {
            // No data requests are served; every input yields an empty string.
            string res = "";
            return res;
        }
        /// <summary>
        /// 业务流操作,业务任务完成时调用(需要调用新的流程任务返回新的url地址)
        /// </summary>
        /// <param name="Id">奖惩的Id</param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            // The Id must match an existing record, since the loaded model is changed directly;
            // only CheckState changes before the update.
            M_Model = B_Bll.GetModel(Id);
            M_Model.CheckState = "已审核";
            B_Bll.Update(M_Model);
            return "true";
        }
        /// <summary>
        /// 业务流操作,业务任务取消时调用(需要调用新的流程任务返回新的url地址)
        /// </summary>
        /// <param name="Id">奖惩的Id</param>
        /// <returns></returns>
        public override string Cancel(string Id)
        {
            // Only the state changes; no other record is touched.
            M_Model = B_Bll.GetModel(Id);
            M_Model.CheckState = "审核不通过";
            B_Bll.Update(M_Model);
            return "true";
        }
        /// <summary>
        /// 业务流操作,业务任务驳回时调用(需要调用新的流程任务返回新的url地址)
        /// </summary>
        /// <param name="Id">奖惩的Id</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            // A later Save sets this state back to 审核中.
            M_Model = B_Bll.GetModel(Id);
            M_Model.CheckState = "已驳回";
            B_Bll.Update(M_Model);
            return "true";
        }
        /// <summary>
        ///获取奖惩列表
        /// </summary>
        public string GetList(DataRow Row)
        {
            int PageCount, Counts;
            // NULL in IsDelete counts as not deleted, so those rows are listed.
            string strcondition = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";
            // Records sort on CheckDate with Sort 1, unlike the Sort 0 used by the other lists
            // here; page and rows become PageIndex and PageSize.
            DataSet DS = GetList(out PageCount, out Counts, strcondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CheckDate", 1);
            string Result1 = JSONHelper.ToEasyUiGrid(DS);
            return Result1;
        }
        /// <summary>
        /// 获取奖惩列表
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // This static connection string is shared by every user of BusinessRule.DbHelperSQL.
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
            // The condition is appended after WHERE 1=1, so it must start with " AND ".
            parameters[5].Value = "SELECT * FROM View_Tb_Pm_RewardPunishment_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "Id";
            DbHelperSQLP SqlHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet DS = SqlHelper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // Output values are read only after the procedure has run, from indexes 7 and 8 in the
            // order of the parameter array.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return DS;
        }
    }
}
