/*
 * Handles personal OA lists for the login user: outing records and work plans. Each request
 * dispatches on OpType with its values in the first row of Data. Search cases append " AND ..."
 * conditions and page through a view with GetList, which calls Proc_System_TurnPage, and then
 * return grid JSON. Before deleting, the delete cases run GetList with page size 1, filtered by
 * the record ID and the login user, and they delete only when Counts is positive. A delete returns
 * "true" or "false", and an OpType that matches no case returns an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class PersonalWork : PubInfo
    {
        readonly BasePage Bp = new BasePage();
        /// <summary>
        /// 执行操作类
        /// </summary>
        /// <param name="OpType">操作变量</param>
        /// <param name="Data">接受的Datatable</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds;
            string strCondition = "";
            int PageCount, Counts;
            // Throws if Data has no rows.
            DataRow dr = Data.Rows[0];
            switch (OpType)
            {
                case "SelectPersonalWorkSeach":
                    // Outing searches are always limited to the records of the login user.
                    strCondition = " AND UserCode='"+Bp.LoginUserCode.ToString()+"'";
                    if (Data.Columns.Contains("EditBeginDate") && !string.IsNullOrEmpty(dr["EditBeginDate"].ToString()))
                    {
                        // The start date gets 00:00:00 and the end date gets 23:59:59, so a record
                        // on the end day is still included. A date D becomes the range from D
                        // 00:00:00 to D 23:59:59.
                        strCondition += " AND OutDate >= '" + AppGlobal.ChkStr(dr["EditBeginDate"].ToString()) + " 00:00:00'";
                    }
                    if (Data.Columns.Contains("EditEndDate") && !string.IsNullOrEmpty(dr["EditEndDate"].ToString()))
                    {
                        strCondition += " AND OutDate <= '" + AppGlobal.ChkStr(dr["EditEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (Data.Columns.Contains("OutNote") && !string.IsNullOrEmpty(dr["OutNote"].ToString()))
                    {
                        // OutNote is matched as a substring of OutThing.
                        strCondition += " AND OutThing like '%" + AppGlobal.ChkStr(dr["OutNote"].ToString()) + "%'";
                    }
                    if (Data.Columns.Contains("IsReturn") && !string.IsNullOrEmpty(dr["IsReturn"].ToString()))
                    {
                        // IsReturn is compared as a quoted string, so the stored value must match
                        // it exactly.
                        strCondition += " AND IsReturn = '" + AppGlobal.ChkStr(dr["IsReturn"].ToString()) + "'";
                    }
                    // Requires the page and rows columns. Sorts by infoID with Sort 0.
                    ds = this.GetList(out PageCount, out Counts, strCondition, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "infoID", 0, "view_OAPublicWork_PeopleOutWork_Filter", "infoID");
                    
                    strResult = JSONHelper.ToEasyUiGrid(ds);

                    break;
                case "DelWorkLeaveBrowse":
                    string strChk = dr["Id"].ToString();
                    // Only Counts is used from this call. It counts outing rows with this ID that
                    // belong to the login user.
                    this.GetList(out PageCount, out Counts, " AND infoID=" + AppGlobal.StrToInt(AppGlobal.ChkStr(strChk)) + " AND UserCode='" + Bp.LoginUserCode.ToString() + "'", 1, 1, "infoID", 0, "view_OAPublicWork_PeopleOutWork_Filter", "infoID");
                    // A count of zero means the record is missing or owned by someone else, so
                    // "false" is returned and nothing is deleted.
                    if (Counts <= 0)
                    {
                        strResult = "false";
                        break;
                    }
                    // Deletes by the same parsed ID that the ownership check used.
                    new TWOAWorkFlow(Bp.LoginSQLConnStr).OAPublicWork_PeopleOutWork_Delete(AppGlobal.StrToInt(AppGlobal.ChkStr(strChk)));
                    strResult = "true";
                    break;
                case "SelectWorkPlanSeach":
                    strCondition = "";
                    if (Data.Columns.Contains("WorkPlanUserName") && !string.IsNullOrEmpty(dr["WorkPlanUserName"].ToString()))
                    {
                        strCondition += " AND UserName LIKE '%" + AppGlobal.ChkStr(dr["WorkPlanUserName"].ToString()) + "%' ";
                    }
                    if (Data.Columns.Contains("WorkPlanName") && !string.IsNullOrEmpty(dr["WorkPlanName"].ToString()))
                    {
                        strCondition += " AND ISNULL(WorkPlanName,'') LIKE '%" + AppGlobal.ChkStr(dr["WorkPlanName"].ToString()) + "%' ";
                    }
                    if (Data.Columns.Contains("OrganName") && !string.IsNullOrEmpty(dr["OrganName"].ToString()))
                    {
                        strCondition += " AND DepName LIKE '%" + AppGlobal.ChkStr(dr["OrganName"].ToString()) + "%'";
                    }
                    if (Data.Columns.Contains("WorkStartDate") && !string.IsNullOrEmpty(dr["WorkStartDate"].ToString()))
                    {
                        strCondition += " AND WorkStartDate >= '" + AppGlobal.ChkStr(dr["WorkStartDate"].ToString()) + "'";
                    }
                    if (Data.Columns.Contains("WorkEndDate") && !string.IsNullOrEmpty(dr["WorkEndDate"].ToString()))
                    {
                        strCondition += " AND WorkEndDate <= '" + AppGlobal.ChkStr(dr["WorkEndDate"].ToString()) + "'";
                    }
                    // When Rb is "2", the condition matches plans whose user list contains the
                    // login user, or whose detail rows have LiabilityManCode containing the login
                    // code as a substring. Both subqueries refer to
                    // View_WorkPlan_WorkPlanList_Filter by name, so the query must run against
                    // that view.
                    if (Data.Columns.Contains("Rb") && !string.IsNullOrEmpty(dr["Rb"].ToString()) && dr["Rb"].ToString() == "2")
                    {
                        strCondition += " AND (";
                        strCondition +="'"+Bp.LoginUserCode.ToString()+"' IN "  +
			                    "(SELECT UserCode FROM Tb_WorkPlan_WOrkPlanListUser A WHERE A.WorkPlanInfoId=View_WorkPlan_WorkPlanList_Filter.InfoId)";
                        strCondition += " OR InfoId IN (" +
			                    "SELECT PlanInfoId FROM Tb_WorkPlan_WorkPlanListDetail A WHERE A.PlanInfoId=View_WorkPlan_WorkPlanList_Filter.InfoId " +
                                "AND LiabilityManCode LIKE '%"+Bp.LoginUserCode.ToString()+"%'" +
			                    ")";
                        strCondition += ")";
                    }else if (!Data.Columns.Contains("Rb") || dr["Rb"].ToString() =="1")
                    {
                        strCondition +=" AND WorkPlanUser='"+Bp.LoginUserCode.ToString()+"'";
                    }
                    if (Data.Columns.Contains("WorkPlanStartMonth") && !string.IsNullOrEmpty(dr["WorkPlanStartMonth"].ToString()))
                    {
                        // Months are compared as strings, and both bounds include the end values.
                        strCondition += " AND WorkPlanMonth >= '" + AppGlobal.ChkStr(dr["WorkPlanStartMonth"].ToString()) + "'";
                    }
                    if (Data.Columns.Contains("WorkPlanEndMonth") && !string.IsNullOrEmpty(dr["WorkPlanEndMonth"].ToString()))
                    {
                        strCondition += " AND WorkPlanMonth <= '" + AppGlobal.ChkStr(dr["WorkPlanEndMonth"].ToString()) + "'";
                    }
                    // Sorts by WorkPlanMonth with Sort 0 and uses InfoId as the key.
                    ds = this.GetList(out PageCount, out Counts, strCondition, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "WorkPlanMonth", 0, "View_WorkPlan_WorkPlanList_Filter", "InfoId");

                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "DelWorkPlan":
                    // This ownership check uses WorkPlanUser, so only the plan owner can delete.
                    // Being on the user list or in the detail rows is not enough.
                    this.GetList(out PageCount, out Counts, " AND InfoId=" + AppGlobal.StrToInt(AppGlobal.ChkStr(dr["Id"].ToString())) + " AND WorkPlanUser='" + Bp.LoginUserCode.ToString() + "'", 1, 1, "WorkPlanMonth", 0, "View_WorkPlan_WorkPlanList_Filter", "InfoId");
                    if (Counts <= 0)
                    {
                        strResult = "false";
                        break;
                    }
                    new TWOAWorkFlow(Bp.LoginSQLConnStr).WorkPlan_WorkPlanList_Delete(AppGlobal.StrToInt(AppGlobal.ChkStr(dr["Id"].ToString())));
                    strResult = "true";
                    break;
            }
            return strResult;
        }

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
        /// <param name="SQLView">数据来源视图</param>
        /// <param name="SQLParaKey">数据视图的主键</param>
        /// <returns></returns> 
        public DataSet GetList(out int PageCount, out int Counts,
            string StrCondition, int PageIndex, int PageSize,
            string SortField, int Sort,string SQLView, string SQLParaKey)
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
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // Selects every column of the given view after WHERE 1=1, so each condition must begin
            // with " AND".
            parameters[5].Value = "SELECT * FROM "+SQLView+" WHERE 1=1 " + StrCondition;
            // The key column name is passed to the procedure as Id.
            parameters[6].Value = SQLParaKey;
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;

            // The paging procedure runs on PubConstant.PrivateConnectionString, not on the login
            // string set above.
            DbHelperSQLP dsp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = dsp.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // Output values are read after the call, and a null value makes Convert.ToInt32 throw.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        #region 获取文件夹大小信息
        /// <summary>
        /// Returns a one-row table with a single string column, TotalSize, set to "0".
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;
        }
        #endregion
    }
}
