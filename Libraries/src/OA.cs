/*
 * Serves OA requests, dispatching on OpType with the request values in the first row of Data.
 * "ReimbursementSearch" builds date and department conditions, adds a fixed completed-status
 * filter, and pages through a reimbursement view with Reimbursement_CutPage, which calls
 * Proc_System_TurnPage. "OAHavaWorkList" fetches the handled-work list of the login user. The
 * three RelationWorkFlow cases add, list and delete rows that link a business ID to a workflow,
 * through a workflow BLL class. The add and delete cases, and any OpType that matches no case,
 * return an empty string.
 */
using System;
using System.Data;
using BusinessRule;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using NPOI.HSSF.Util;
using System.Data.SqlClient;

namespace Libraries
{
    public class OA : PubInfo
    {
        #region 变量
        readonly BasePage Bp = new BasePage();
        #endregion

        #region Operate
        /// <summary>
        /// Operate操作函数
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            // Throws if Data has no rows.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            string strCondition = "";
            int PageCount, Counts;
            //实例化调用数据库服务的连接字符串
            string strDefCon = "";
            // The login connection string is used only by the handled-work query. The other cases
            // use the BLL class or the paging helper.
            strDefCon = Bp.LoginSQLConnStr.ToString();
            switch (OpType)
            {
                case "ReimbursementSearch"://已完结报销单
                    // StartDate, EndDate and OrganName are read without a Contains check, so a
                    // request missing one of these columns throws an ArgumentException.
                    if (dr["StartDate"].ToString() != "")
                    {
                        // Both bounds apply to WorkStartDate and include the end values. Empty
                        // inputs add no bound.
                        strCondition += " AND WorkStartDate>= '" + AppGlobal.ChkStr(dr["StartDate"].ToString()) + "'";
                    }
                    if (dr["EndDate"].ToString() != "")
                    {
                        strCondition += " AND WorkStartDate<= '" + AppGlobal.ChkStr(dr["EndDate"].ToString()) + "'";
                    }
                    if (dr["OrganName"].ToString() != "")
                    {
                        strCondition += " AND DepName LIKE  '%" + AppGlobal.ChkStr(dr["OrganName"].ToString()) + "%'";
                    }
                    // This status filter is always added, so only rows with that CompleteName
                    // value are returned.
                    strCondition += " AND CompleteName='已完结'";
                    // Requires List_1_CurrPage and List_1_PageSize. Sorts by ReimbursementDate
                    // with Sort 0 and selects every column.
                    ds = Reimbursement_CutPage(out PageCount, out Counts, strCondition, Convert.ToInt32(dr["List_1_CurrPage"]), Convert.ToInt32(dr["List_1_PageSize"].ToString()), "ReimbursementDate", 0, "*");
                    // The result is serialised with FromDataSet, not with the EasyUi grid format
                    // used by the next case.
                    strResult = JSONHelper.FromDataSet(ds);
                    break;
                case "OAHavaWorkList"://查找已办工作
                    // The list is limited to the login user code. Title and both dates pass
                    // through ChkStr before they are sent.
                    DataTable dt = new TWOAWorkFlow(strDefCon).OAPublicWork_GetWaitWorkListHaveRelation_Filter(Bp.LoginUserCode, AppGlobal.ChkStr(dr["Title"].ToString()),
                                                                                          AppGlobal.ChkStr(dr["StartDate"].ToString()),
                                                                                          AppGlobal.ChkStr(dr["EndDate"].ToString()));
                    strResult = JSONHelper.DataTableToEasyUiJson(dt);
                    break;
                case "AddRelationWorkFlow":
                    this.SaveRelationWorkFlow(dr);
                    break;
                case "GetRelationWorkFlowList":
                    strResult = this.GetRelationWorkFlowList(dr);
                    break;
                case "DelRelationWorkFlow":
                    this.DelRelationWorkFlow(dr);
                    break;
            }
            return strResult;
        }


        /// <summary>
        /// 插入一行数据
        /// </summary>
        /// <param name="Row"></param>
        private void SaveRelationWorkFlow(DataRow Row)
        {
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_RelationWorkFlowList bll = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_RelationWorkFlowList();
            ELBELIA.Model.WorkFlow.Tb_WorkFlow_RelationWorkFlowList model = new ELBELIA.Model.WorkFlow.Tb_WorkFlow_RelationWorkFlowList();

            // ToModel fills the matching properties from the row. The assignments below then
            // override the ID and the link fields with values taken from differently named
            // columns.
            model = BaseModel<ELBELIA.Model.WorkFlow.Tb_WorkFlow_RelationWorkFlowList>.ToModel(Row);
            // Each saved link gets a new GUID as its Id, so saving the same pair twice creates two
            // rows.
            model.Id = Guid.NewGuid().ToString();
            model.RelationId = Row["BussId"].ToString();
            model.UrlTitle = Row["RelationWorkFlowUrlTitle"].ToString();
            model.WorkStartDate = Row["RelationWorkFlowDate"].ToString();
            model.LoginName = Row["RelationWorkFlowLoginName"].ToString();
            // IsDelete is 0, so GetRelationWorkFlowList includes the new row, since it filters on
            // ISNULL(IsDelete,0)=0.
            model.IsDelete = 0;
            bll.Add(model);
        }

        /// <summary>
        /// 得到
        /// </summary>
        /// <param name="Row"></param>
        private string GetRelationWorkFlowList(DataRow Row)
        {
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_RelationWorkFlowList bll = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_RelationWorkFlowList();
            // Returns only links for this BussId whose IsDelete is null or 0, taken from the first
            // table of the result.
            DataTable dt = bll.GetList("RelationId='" + AppGlobal.ChkStr(Row["BussId"].ToString()) + "' AND ISNULL(IsDelete,0)=0").Tables[0];
            string strResult = JSONHelper.DataTableToEasyUiJson(dt);
            return strResult;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Row"></param>
        private void DelRelationWorkFlow(DataRow Row)
        {
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_RelationWorkFlowList bll = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_RelationWorkFlowList();
            // Removes the link by its Id column, not by BussId.
            bll.Delete(Row["Id"].ToString());
        }
        #endregion

        #region 报销单已完结列表
        /// <summary>
        /// 取得一个分页将数据
        /// </summary>
        /// <returns>PageCount:总页数</returns>
        /// <returns>Counts:总行数</returns>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="PageSize">每页的大小</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">是否排序</param>
        /// <param name="Fields">要显示的字段</param>
        /// <returns></returns>
        public DataSet Reimbursement_CutPage(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            // Assigns a static property, so the connection string applies process-wide.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={
				    new SqlParameter("@FldName",SqlDbType.VarChar,255),
				new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
				new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                    new SqlParameter("@PageCount", SqlDbType.Int),
                    new SqlParameter("@Counts", SqlDbType.Int),

                                    };
            // FldName is "*", while the columns that are actually selected come from the Fields
            // argument in the SELECT below.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The caller's condition follows WHERE 1=1, so it must begin with " AND".
            parameters[5].Value = "SELECT " + Fields + " FROM view_OAPublicWork_ReimbursementDetail_Filter WHERE 1=1 " + StrCondition; ;
            // The Id argument is passed as an ISNULL expression over InfoId, not as a bare column
            // name.
            parameters[6].Value = "ISNULL(InfoId,0)";
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;

            DbHelperSQLP dsp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = dsp.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // Output values are read after the procedure returns, and a null value makes
            // Convert.ToInt32 throw.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
        #endregion
    }
}
