/*
 * Serves purchase-plan screens through one Operate dispatcher that switches on OpType. It hands
 * the request's DataTable to private builders or to static stored-procedure wrappers. The list
 * queries build an " AND ..." filter from the first data row, scope it by the login roles and page
 * it through BaseGetData.GetList into EasyUI grid JSON. SelWorkFlow picks approval flows by
 * amount, and the remaining methods call Proc_Mt_ procedures by id. The static helpers take the
 * connection string as an argument, set the shared DbHelperSQL.ConnectionString and run the
 * procedure on PubConstant.PrivateConnectionString.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
namespace Libraries
{
    public class PurchasePlan : PubInfo
    {
        /// <summary>
        /// Unrecognised OpType values return an empty string. Rows[0] is read before dispatch, so
        /// an empty Data table throws for every OpType.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string ret = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "PurchasePlanList"://查询数据
                    {
                        ret = PurchasePlanList(Data);
                        break;
                    }
                case "SelWorkFlow"://查询采购形式
                    {
                        ret = SelWorkFlow(Data);
                        break;
                    }
                case "PurchaseSel"://采购单连计划单
                    {
                        ret = PurchaseSel(Data);
                        break;
                    }
                // This case passes only the PurchaseId column and the login connection string, so
                // no other column is needed.
                case "GetPurchaseDetailLists"://根据计划单ID取计划单数据
                    {
                        //取采购计划 
                        ret = GetPurchaseDetailLists(Bp.LoginSQLConnStr, dr["PurchaseId"].ToString());
                        break;
                    }
                case "PurchasePlanDelete"://采购计划删除
                    {
                        ret = PurchasePlanDelete(Data);
                        break;
                    }
            }
            return ret;
        }
        /// <summary>
        /// 采购删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PurchasePlanDelete(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter ={
                                new SqlParameter("@Id", SqlDbType.VarChar,36)
                            };
            parameter[0].Value = dr["Id"].ToString();
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_Mt_PurchasePlanInsDelete", parameter);
            return "true";
        }
        /// <summary>
        /// 删除采购计划
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="PurchaseId"></param>
        public static void DeletePurchasePlanDetail(string LoginSQLConnStr, string PurchaseId)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameter ={
                                new SqlParameter("@PlanId", SqlDbType.VarChar,36)
                             };
            parameter[0].Value = PurchaseId;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_Mt_DeletePurchasePlanDetail", parameter);
        }
        /// <summary>
        /// 获取采购计划的物品类表
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static string GetPurchaseDetailLists(string LoginSQLConnStr, string Id)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameter ={
                new SqlParameter("@PurchaseId", SqlDbType.VarChar,3999)
            };
            parameter[0].Value = Id;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = helper.RunProcedure("Proc_Mt_GetPurchasePlanDetailLists", parameter, "RetDataSet").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 获取采购单的物品类表
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static DataSet GetPurchasePlanDetailList(string LoginSQLConnStr, string Id)
        {
            DataSet ds;
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameter ={
                new SqlParameter("@PlanId", SqlDbType.VarChar,36)
            };
            parameter[0].Value = Id;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            ds = helper.RunProcedure("Proc_Mt_GetPurchasePlanDetailList", parameter, "RetDataSet");
            return ds;
        }
        /// <summary>
        /// 获取采购单的物品类表--汇总统计用的
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static DataSet GetPurchasePlanDetailList_Stat(string LoginSQLConnStr, string Id)
        {
            DataSet ds;
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameter ={
                new SqlParameter("@PlanId", SqlDbType.VarChar,36)
            };
            parameter[0].Value = Id;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            ds = helper.RunProcedure("Proc_Mt_GetPurchasePlanDetailList_Stat", parameter, "RetDataSet");
            return ds;
        }
        /// <summary>
        /// 采购单连计划单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PurchaseSel(DataTable Data)
        {
            int pageCount, recordTotal;
            DataRow dr = Data.Rows[0];
            int PurchaseLoseTime = Mt_Common.PurchaseLoseTime();
            string strWhere = " AND PurchaseWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";//权限控制
            // PurchaseLoseTime is a count of days, and only purchases still inside that window
            // after PurchaseDate pass. With 30, a purchase dated 10 days ago passes (its date plus
            // 30 days is still ahead of now), while one dated 40 days ago is dropped.
            strWhere += " AND DATEADD(DAY," + PurchaseLoseTime.ToString() + ",PurchaseDate)>=GETDATE()";
            // Only approved purchases of type "计划采购" are offered for linking to a plan.
            strWhere += " AND PurchaseType='计划采购'";
            strWhere += " AND State='已审核'";
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                // Unlike the receipt queries, no time is appended here, so the end value compares
                // exactly as given.
                strWhere += " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + "'";
            }
            // A DataRow indexer returns DBNull, not null, so this check passes whenever the column
            // exists and the LIKE is always added. An empty value becomes LIKE '%%'.
            if (dr["DepName"] != null)
            {
                strWhere += " AND DepName  LIKE '%" + AppGlobal.ChkStr(dr["DepName"].ToString()) + "%'";
            }
            // PurchaseNum is matched exactly here, not by contains.
            if (dr["PurchaseNum"] != null && dr["PurchaseNum"].ToString() != "")
            {
                strWhere += " AND PurchaseNum  = '" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "'";
            }
            // Fetches page 1 with a page size of 9999, so at most 9999 rows come back in one list
            // sorted by PurchaseNum ascending.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordTotal, strWhere.ToString(), 1, 9999, "PurchaseNum", (int)SortEnum.ASC, "View_Tb_Mt_Purchase_Filter", "Id");
            string retStr = JSONHelper.ToEasyUiGrid(ds);
            return retStr;
        }
        /// <summary>
        /// 查工作流程
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelWorkFlow(DataTable Data)
        {
            string ret = "";
            DataRow dr = Data.Rows[0];
            // AppGlobal.StrToDec turns the requested amount text into a decimal.
            decimal PurchaseMoney = AppGlobal.StrToDec(dr["PurchaseMoney"].ToString());
            //1查询对应的采购流程
            var bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_PurchaseWorkFlow();
            // Picks "采购计划" flows whose StartMoney to EndMoney range contains the amount, with both
            // ends inclusive; for example, 5000 matches a flow set from 0 to 10000. Invariant
            // culture keeps a '.' decimal point in the SQL text whatever the thread culture is.
            DataTable dt1 = bll.GetList(1, "TypeCode='采购计划' AND StartMoney<=" + PurchaseMoney.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND EndMoney>=" + PurchaseMoney.ToString(System.Globalization.CultureInfo.InvariantCulture), "WorkFlowId ASC").Tables[0];
            if (dt1.Rows.Count > 0)
            {
                ret = JSONHelper.FromDataTable(dt1);
            }
            else//没有对应的流程
            {
                // The no-flow case is reported as a string starting with "false:" instead of an
                // exception.
                ret = "false:没有绑定流程";
            }
            return ret;
        }
        /// <summary>
        /// 采购计划明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PurchasePlanList(DataTable Data)
        {
            int pageCount, recordTotal;
            DataRow dr = Data.Rows[0];
            // Rows are scoped by PlanOrganCode to the organisations that Tb_Sys_RoleData grants to
            // the login roles.
            string strWhere = " AND PlanOrganCode IN ( select OrganCode from Tb_Sys_RoleData WHERE RoleCode in (" + Bp.LoginRoles + "))";//仓库权限
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                // The request's PurchaseStartDate and PurchaseEndDate filter PlanDate, and the end
                // date gets no time part.
                strWhere += " AND PlanDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }

            if (dr["PurchaseEndDate"].ToString() != "")
            {
                strWhere += " AND PlanDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + "'";
            }
            if (dr["DepName"] != null)
            {
                // ISNULL turns a NULL DepName into '', so with an empty filter (LIKE '%%') plans
                // without a department are still listed.
                strWhere += " AND ISNULL(DepName,'')  LIKE '%" + AppGlobal.ChkStr(dr["DepName"].ToString()) + "%'";
            }
            // As with DepName, these null checks always pass. PlanNum, PlanOrganName and UserName
            // must therefore exist as columns, and empty values match every non-null row.
            if (dr["PlanNum"] != null)
            {
                strWhere += " AND PlanNum  LIKE '%" + AppGlobal.ChkStr(dr["PlanNum"].ToString()) + "%'";
            }
            if (dr["PlanOrganName"] != null)
            {
                strWhere += " AND PlanOrganName  LIKE '%" + AppGlobal.ChkStr(dr["PlanOrganName"].ToString()) + "%'";
            }
            if (dr["UserName"] != null)
            {
                strWhere += " AND UserName  LIKE '%" + AppGlobal.ChkStr(dr["UserName"].ToString()) + "%'";
            }
            // Paged by the request's page and rows, with the highest PlanNum first.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PlanNum", (int)SortEnum.DESC,"View_Tb_MT_PurchasePlan_Filter","Id");
            string retStr = JSONHelper.ToEasyUiGrid(ds);
            return retStr;
        }
    }
}
