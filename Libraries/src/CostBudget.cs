/*
 * Handles client requests for cost-budget change types and contract types, chosen by the operation
 * name passed to Operate. Request values are read from the first row of the client table. Change
 * types are inserted, updated or deleted through TWCostBudget and listed a page at a time by
 * ChangeType_CutPage, which calls the paging stored procedure. Contract-type saves, adds and
 * deletes each finish by reloading the list of non-deleted contract types as JSON. Two private
 * helpers call stored procedures to generate a new contract SortCode and to delete by SortCode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// CostBudget 的摘要说明
/// </summary>
namespace Libraries
{
    public class CostBudget : Libraries.PubInfo
    {
        /// <summary>
        /// Each private helper assigns a new DataAccess here before using it, so the field holds
        /// only the connection made by the most recent helper call.
        /// </summary>
        KernelDev.DataAccess.DataAccess DAccess;

        //系统用户基本类
        private BasePage Bp = new BasePage();

        /// <summary>
        /// 成本预算提取
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">客户端数据</param>
        /// <returns>json</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty for operations that return no data and for any unrecognised OpType.
            string returnValue = "";
            // Only the first row is read; an empty table makes this index throw.
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();
            DataTable dt;
            string Criteria = "";

            int PageCount;
            int Counts;

            string ConnectionString = Bp.LoginSQLConnStr.ToString();

            switch (OpType)
            {
                // The new change type gets a fresh GUID as its Code; Sort goes through
                // AppGlobal.StrToInt rather than a direct parse.
                case "SaveChangeType": //变更类型保存
                    DBComTables.CostBudget.TbCostBudgetCostChangeType Item = new DBComTables.CostBudget.TbCostBudgetCostChangeType();
                    Item.Code = System.Guid.NewGuid().ToString();
                    Item.CostChangeTypeCode = Dr["CostChangeTypeCode"].ToString();
                    Item.CostChangeTypeName = Dr["CostChangeTypeName"].ToString();
                    Item.Sort = AppGlobal.StrToInt(Dr["Sort"].ToString());

                    new BusinessRule.TWCostBudget(ConnectionString).CostChangeTypeInsert(ref Item);
                    break;
                case "DelChangeType": //删除
                    new BusinessRule.TWCostBudget(ConnectionString).CostChangeTypeDelete(Dr["Code"].ToString());
                    break;
                // Unlike the save case, the existing Code from the client identifies the row being
                // changed.
                case "UpdateChangeType": //修改
                    DBComTables.CostBudget.TbCostBudgetCostChangeType Item1 = new DBComTables.CostBudget.TbCostBudgetCostChangeType();
                    Item1.Code = Dr["Code"].ToString();
                    Item1.CostChangeTypeCode = Dr["CostChangeTypeCode"].ToString();
                    Item1.CostChangeTypeName = Dr["CostChangeTypeName"].ToString();
                    Item1.Sort = AppGlobal.StrToInt(Dr["Sort"].ToString());

                    new BusinessRule.TWCostBudget(ConnectionString).CostChangeTypeUpdate(ref Item1);
                    break;
                // Each non-empty field adds a contains-style LIKE filter; with both empty the
                // whole table is paged.
                case "SelChangeType": //提取变更单类型
                    if (Dr["CostChangeTypeName"].ToString() != "")
                    {
                        Criteria += " AND CostChangeTypeName LIKE '%" + AppGlobal.ChkStr(Dr["CostChangeTypeName"].ToString()) + "%'";
                    }
                    if (Dr["CostChangeTypeCode"].ToString() != "")
                    {
                        Criteria += " AND CostChangeTypeCode LIKE '%" + AppGlobal.ChkStr(Dr["CostChangeTypeCode"].ToString()) + "%'";
                    }

                    // Rows are ordered by the Sort column with direction flag 0 and all columns
                    // selected; the page count and total row count come back but are not sent to
                    // the client.
                    ds = ChangeType_CutPage(out PageCount, out Counts, Criteria, Convert.ToInt32(Dr["List_1_CurrPage"]), Convert.ToInt32(Dr["List_1_PageSize"].ToString()), "Sort", 0, "*");
                    returnValue = JSONHelper.FromDataSet(ds);

                    break;
                case "SelContractType"://获取合约类别
                    DBComTables.CostBudget.TbCostBudgetContractType Item2 = new DBComTables.CostBudget.TbCostBudgetContractType();
                    // Returns only the contract types whose SortCode equals the client's value
                    // exactly.
                    Item2.SQLEx = " AND SortCode='" + AppGlobal.ChkStr(Dr["SortCode"].ToString()) + "'";

                    dt = new BusinessRule.TWCostBudget(ConnectionString).ContractTypeFilter(ref Item2);

                    returnValue = JSONHelper.FromDataTable(dt);
                    break;
                // After updating by Code, the full non-deleted list ordered by SortCode is
                // returned so the client can redraw it.
                case "SaveContractType":

                    DBComTables.CostBudget.TbCostBudgetContractType Item3 = new DBComTables.CostBudget.TbCostBudgetContractType();
                    Item3.Code = Dr["Code"].ToString();
                    Item3.SortCode = Dr["SortCode"].ToString();
                    Item3.TypeName = Dr["TypeName"].ToString();
                    Item3.TypeCode = Dr["TypeCode"].ToString();
                    new BusinessRule.TWCostBudget(ConnectionString).ContractTypeUpdate(ref Item3);

                    Item3 = new DBComTables.CostBudget.TbCostBudgetContractType();
                    Item3.SQLEx = "  AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
                    dt = new BusinessRule.TWCostBudget(ConnectionString).ContractTypeFilter(ref Item3);
                    returnValue = JSONHelper.FromDataTable(dt);

                    break;
                case "AddContractType":

                    DBComTables.CostBudget.TbCostBudgetContractType Item4 = new DBComTables.CostBudget.TbCostBudgetContractType();

                    Item4.Code = System.Guid.NewGuid().ToString();
                    // The stored SortCode is not the client's value but one produced by the stored
                    // procedure from it, through GetContractTypeCode.
                    Item4.SortCode = GetContractTypeCode(Dr["SortCode"].ToString());
                    Item4.TypeName = Dr["TypeName"].ToString();
                    Item4.TypeCode = Dr["TypeCode"].ToString();

                    new BusinessRule.TWCostBudget(ConnectionString).ContractTypeInsert(ref Item4);

                    Item4 = new DBComTables.CostBudget.TbCostBudgetContractType();
                    Item4.SQLEx = " AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
                    dt = new BusinessRule.TWCostBudget(ConnectionString).ContractTypeFilter(ref Item4);
                    returnValue = JSONHelper.FromDataTable(dt);

                    break;
                case "DelContractType":

                    // Deletion is done by the stored procedure keyed on SortCode, not through
                    // TWCostBudget; the refreshed list follows.
                    DelContractTypeCode(Dr["SortCode"].ToString());

                    DBComTables.CostBudget.TbCostBudgetContractType Item5 = new DBComTables.CostBudget.TbCostBudgetContractType();

                    Item5 = new DBComTables.CostBudget.TbCostBudgetContractType();
                    Item5.SQLEx = "  AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
                    dt = new BusinessRule.TWCostBudget(ConnectionString).ContractTypeFilter(ref Item5);
                    returnValue = JSONHelper.FromDataTable(dt);

                    break;


            }

            return returnValue;

        }

        /// <summary>
        /// 删除合约类别
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private string DelContractTypeCode(string Code)
        {

            // The result stays empty; callers get nothing back from the deletion.
            string ResultValue = "";

            DAccess = new KernelDev.DataAccess.DataAccess(Bp.LoginSQLConnStr);
            KernelDev.DataAccess.DbParamters Parmter = new KernelDev.DataAccess.DbParamters();

            Parmter.CommandText = "Proc_CostBudget_DelContractCode";
            Parmter.CommandType = CommandType.StoredProcedure;
            Parmter.ProcParamters = "@Code";
            Parmter.Add("Code", Code, 36);

            DAccess.Excute(Parmter);

            return ResultValue;
        }

        /// <summary>
        /// 获取合约类别代码
        /// </summary>
        /// <returns></returns>
        private string GetContractTypeCode(string Code)
        {
            // The procedure's result depends only on the Code passed in; this method adds no logic
            // of its own.
            string ResultValue = "";

            DAccess = new KernelDev.DataAccess.DataAccess(Bp.LoginSQLConnStr);
            KernelDev.DataAccess.DbParamters Parmter = new KernelDev.DataAccess.DbParamters();


            Parmter.CommandText = "Proc_CostBudget_GetContractCode";
            Parmter.CommandType = CommandType.StoredProcedure;
            Parmter.ProcParamters = "@Code";
            Parmter.Add("Code", Code, 36);


            DataTable dt = DAccess.DataTable(Parmter);

            // Takes SortCode from the first returned row; an empty result makes this throw.
            ResultValue = dt.Rows[0]["SortCode"].ToString();

            return ResultValue;
        }

        //获取变更类型分页
        public DataSet ChangeType_CutPage(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            // This sets a static connection string on DbHelperSQL, shared across the process; the
            // paging query below runs on PubConstant.PrivateConnectionString instead.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            //调用存储过程直接分页
            System.Data.SqlClient.SqlParameter[] parameters = {
					new System.Data.SqlClient.SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new System.Data.SqlClient.SqlParameter("@PageSize", SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@PageIndex", SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new System.Data.SqlClient.SqlParameter("@Sort", SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new System.Data.SqlClient.SqlParameter("@Id", SqlDbType.VarChar, 50),
					new System.Data.SqlClient.SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                    new System.Data.SqlClient.SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                    };
            // The field list sent as @FldName is fixed to "*"; the Fields argument is used only
            // inside the SELECT text below.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;   //格式：sortfiled,sortfiled,sortfiled...
            parameters[4].Value = Sort;
            // WHERE 1=1 lets each criterion begin with AND; with criterion " AND
            // CostChangeTypeName LIKE '%a%'" the text becomes "SELECT * FROM
            // Tb_CostBudget_CostChangeType WHERE 1=1 AND CostChangeTypeName LIKE '%a%'".
            parameters[5].Value = "SELECT " + Fields + " FROM Tb_CostBudget_CostChangeType WHERE 1=1 " + StrCondition;
            // Code is the key column the paging procedure is told to use.
            parameters[6].Value = "Code";

            ELBELIA.DBUtility.DbHelperSQLP DbHelper = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = DbHelper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // The output parameters hold values only after RunProcedure has run, so these reads
            // must follow it.
            PageCount = Convert.ToInt32(parameters[7].Value);//总的页数
            Counts = Convert.ToInt32(parameters[8].Value); //满足条件的总行数

            return ds;
        }
    }

}
