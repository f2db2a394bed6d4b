/*
 * Serves the project basic information module. Operate takes an operation name and a DataTable,
 * and passes that table's first row to a list, save or plan-list handler. Further public methods
 * manage takeover records under a project, and detail rows under each takeover. List methods build
 * a SQL filter string from the row, pass it with the page and rows values to a paging helper, and
 * return the resulting DataSet as EasyUI grid JSON. Save methods load row fields into Dapper
 * parameters and call an insert procedure when IID is empty, or an update procedure otherwise,
 * returning a serialized NowResult of "true" and the id. The login context Bp supplies the
 * connection string, community, organization and user code to every method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Dapper;
using Newtonsoft.Json;
using ELBELIA.BLL.HSPR;

namespace Libraries
{
    /// <summary>
    /// 基础模块
    /// </summary>
    public class ProjectBasicInformation : PubInfo
    {
        /// <summary>
        /// Filled as out arguments by every list call, so each list request overwrites the values
        /// from the one before.
        /// </summary>
        int PageCount = 0;
        int Counts = 0;

        /// <summary>
        /// Only Data.Rows[0] is read, so an empty table throws before dispatch. An OpType other
        /// than the three cases returns an empty string. The takeover and plan-delete methods are
        /// public but are not reached through this switch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            DataRow dr = Data.Rows[0];
            DataSet dsResult = new DataSet();
            string sql = string.Empty;
            StringBuilder strWhere = new StringBuilder();

            switch (OpType)
            {
                case "ProjectBasicInformationList":
                    strResult = ProjectBasicInformationList(dr);
                    break;
                case "BaseSave":
                    strResult = BaseSave(dr);
                    break;
                case "GetPlanInfo":
                    strResult = GetPlanInfo(dr);
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value stays one literal inside the surrounding
            // quotes; for example a'b becomes a''b. A null value throws.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 作业计划列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetPlanInfo(DataRow row)
        {
            // Keeps plans whose IsDelete is not 1, with NULL counted as 0, and limits them to the
            // logged-in community and organization. Like every filter in this class, the fragment
            // starts with AND.
            var filter = " AND ISNULL(P.IsDelete, 0) != 1 AND P.CommID = " + Bp.LoginCommID + " AND P.OrganCode = '" + Bp.LoginOrganCode + "' ";
            // Convert.ToInt32 throws on an empty or non-numeric page or rows value. Results are
            // sorted by PlanID with order flag 1, whereas the basic list passes 0.
            DataSet ds = new Bll_Tb_HSPR_PlanInfo().GetList(out PageCount,out Counts, filter, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "PlanID",1);
            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        /// <summary>
        /// 项目移交信息设置主表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string BaseSave(DataRow row)
        {
            // An empty IID means a new project; any other value is taken as the id of an existing
            // one.
            string strID = row["IID"].ToString();
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var param = new DynamicParameters();
                // CommID comes from the login context, not the row, so a save always belongs to
                // the current community.
                param.Add("@CommID", Bp.LoginCommID, null, null, null);
                param.Add("@CommSortName", row["CommSortName"].ToString());
                param.Add("@CommSellName", row["CommSellName"].ToString());
                param.Add("@CommBuildName", row["CommBuildName"].ToString());
                param.Add("@BelongManageCompany", row["BelongManageCompany"].ToString());
                param.Add("@BelongSignCompany", row["BelongSignCompany"].ToString());
                param.Add("@SignIsJoint", row["SignIsJoint"].ToString());
                param.Add("@SignIsMerger", row["SignIsMerger"].ToString());
                // Optional date fields are added only when non-empty, so an empty string is never
                // sent as a date; the parameter is then left out of the procedure call entirely.
                if (row["MergerTime"].ToString() != "")
                {
                    param.Add("@MergerTime", row["MergerTime"].ToString());
                }
                param.Add("@AreaCode", row["AreaCode"].ToString());
                param.Add("@ProjectCode", row["ProjectCode"].ToString());
                param.Add("@Province", row["Province"].ToString());
                param.Add("@City", row["City"].ToString());
                param.Add("@County", row["County"].ToString());
                param.Add("@RegionDistrib", row["RegionDistrib"].ToString());
                param.Add("@CommAddress", row["CommAddress"].ToString());
                param.Add("@PostalCode", row["PostalCode"].ToString());
                param.Add("@BusPlate", row["BusPlate"].ToString());
                param.Add("@StateName", row["StateName"].ToString());
                param.Add("@StateNames", row["StateNames"].ToString());
                param.Add("@CommBelong", row["CommBelong"].ToString());
                param.Add("@CommFrom", row["CommFrom"].ToString());
                if (row["DevTime"].ToString() != "")
                {
                    param.Add("@DevTime", row["DevTime"].ToString());
                }
                param.Add("@DevSubject", row["DevSubject"].ToString());
                if (row["ExpectHandTime"].ToString() != "")
                {
                    param.Add("@ExpectHandTime", row["ExpectHandTime"].ToString());
                }
                if (row["TakeOverTime"].ToString() != "")
                {
                    param.Add("@TakeOverTime", row["TakeOverTime"].ToString());
                }
                if (row["DeliverTime"].ToString() != "")
                {
                    param.Add("@DeliverTime", row["DeliverTime"].ToString());
                }
                param.Add("@ManageStage", row["ManageStage"].ToString());
                param.Add("@ServiceModel", row["ServiceModel"].ToString());
                param.Add("@ChargeMode", row["ChargeMode"].ToString());
                param.Add("@IsValueAdd", row["IsValueAdd"].ToString());
                param.Add("@ValueAddContent", row["ValueAddContent"].ToString());
                param.Add("@IsSignOut", row["IsSignOut"].ToString());
                if (row["SignOutTime"].ToString() != "")
                {
                    param.Add("@SignOutTime", row["SignOutTime"].ToString());
                }
                param.Add("@SignOutWay", row["SignOutWay"].ToString());
                param.Add("@SignOutReason", row["SignOutReason"].ToString());
                param.Add("@IsSetCommittee", row["IsSetCommittee"].ToString());
                if (row["CommitteeTime"].ToString() != "")
                {
                    param.Add("@CommitteeTime", row["CommitteeTime"].ToString());
                }
                param.Add("@Township", row["Township"].ToString());

                // A new record gets a lowercase GUID as its id and records AddUserId; an existing
                // record records UpdateUserId instead.
                if (strID == "")
                {
                    strID = Guid.NewGuid().ToString().ToLower();
                    param.Add("@ID", strID);
                    param.Add("@AddUserId", Bp.LoginUserCode);
                    // Dapper arguments: no transaction, a command timeout of 0 (no limit for
                    // SqlCommand), and the name run as a stored procedure.
                    connection.Execute("Proc_HSPR_ProjectBasicInformation_Insert", param, null, 0, System.Data.CommandType.StoredProcedure);
                }
                else
                {
                    param.Add("@ID", strID);
                    param.Add("@UpdateUserId", Bp.LoginUserCode);
                    connection.Execute("Proc_HSPR_ProjectBasicInformation_Update", param, null, 0, System.Data.CommandType.StoredProcedure);
                }
                //如果收回确定
                if (row["IsSignOut"].ToString() == "1")
                {
                    // Marks every takeover row whose ParentId is this project as stopped, stamped
                    // with the sign-out time. It is a separate statement with no transaction, so
                    // if it fails the project save above has already been committed.
                    connection.Execute("update Tb_HSPR_ProjectTakeoverInformation set IsStop=1,StopTime=@StopTime where ParentId=@ParentId", new { StopTime = row["SignOutTime"].ToString(), ParentId = strID });
                }

                // For a new record the caller receives the generated id, which is what the
                // takeover rows use as ParentId.
                NowResult<string, string> oTmpResult = new NowResult<string, string>("true", strID);

                return JsonConvert.SerializeObject(oTmpResult);
            }
        }

        /// <summary>
        /// 移交信息列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string TakeOverList(DataRow row)
        {
            // Here IID is the parent project id, not a takeover id. Rows come from the takeover
            // view, filtered to Isdelete=0 and sorted by AddTime with flag 1.
            string strWhere = " and Isdelete=0 and ParentId='" + SqlEscape(row["IID"].ToString()) + "'";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount,out Counts, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "AddTime", 1, "View_Tb_HSPR_ProjectTakeoverInformation", "ID");
            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        public string TakeOverSave(DataRow row)
        {
            // An empty IID means insert; otherwise it is the id of the takeover row to update.
            string strID = row["IID"].ToString();
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var param = new DynamicParameters();
                param.Add("@ContractSign", row["ContractSign"].ToString());
                param.Add("@ContractName", row["ContractName"].ToString());
                param.Add("@GetMethod", row["GetMethod"].ToString());
                if (row["GetTime"].ToString() != "")
                {
                    param.Add("@GetTime", row["GetTime"].ToString());
                }
                // Empty area and price fields are sent as "0" rather than omitted, unlike the
                // optional dates above.
                param.Add("@ContractArea", row["ContractArea"].ToString() == "" ? "0" : row["ContractArea"].ToString());
                param.Add("@ManageContractArea", row["ManageContractArea"].ToString() == "" ? "0" : row["ManageContractArea"].ToString());
                param.Add("@YearPrice", row["YearPrice"].ToString() == "" ? "0" : row["YearPrice"].ToString());
                param.Add("@IsTakeOver", row["IsTakeOver"].ToString());
                if (row["TakeOverTime"].ToString() != "")
                {
                    param.Add("@TakeOverTime", row["TakeOverTime"].ToString());
                }
                param.Add("@IsStop", row["IsStop"].ToString());
                if (row["StopTime"].ToString() != "")
                {
                    param.Add("@StopTime", row["StopTime"].ToString());
                }

                #region 新增与更新

                if (strID == "")
                {
                    strID = Guid.NewGuid().ToString().ToLower();
                    param.Add("@ID", strID);
                    // ParentId is supplied only on insert, so an update never moves a takeover row
                    // to another project.
                    param.Add("@ParentId", row["ParentId"].ToString());
                    param.Add("@AddUserId", Bp.LoginUserCode);
                    connection.Execute("Proc_HSPR_ProjectTakeoverInformation_Insert", param, null, 0, System.Data.CommandType.StoredProcedure);
                }
                else
                {
                    param.Add("@ID", strID);
                    param.Add("@UpdateUserId", Bp.LoginUserCode);
                    connection.Execute("Proc_HSPR_ProjectTakeoverInformation_Update", param, null, 0, System.Data.CommandType.StoredProcedure);
                }

                #endregion 新增与更新
                NowResult<string, string> oTmpResult = new NowResult<string, string>("true", strID);

                return JsonConvert.SerializeObject(oTmpResult);
            }
        }

        /// <summary>
        /// 删除移交信息
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string TakeOverDel(DataRow row)
        {
            // IID is the takeover row id. The response always carries "true" and an empty message
            // once the procedure call returns without throwing.
            string strID = row["IID"].ToString();
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var param = new DynamicParameters();
                param.Add("@ID", strID);
                param.Add("@DelUserId", Bp.LoginUserCode);
                connection.Execute("Proc_HSPR_ProjectTakeoverInformation_Del", param, null, 0, System.Data.CommandType.StoredProcedure);

                NowResult<string, string> oTmpResult = new NowResult<string, string>("true", "");
                return JsonConvert.SerializeObject(oTmpResult);
            }
        }

        /// <summary>
        /// 移交明细列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string TakeOverDetailList(DataRow row)
        {
            // Here IID is the parent takeover id. Rows come from the detail view, filtered to
            // Isdelete=0 and sorted by AddTime.
            string strWhere = " and Isdelete=0 and ParentId='" + SqlEscape(row["IID"].ToString()) + "'";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount,out Counts, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "AddTime", 1, "View_Tb_HSPR_ProjectTakeoverDetail", "ID");
            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        public string TakeOverDetailSave(DataRow row)
        {
            string strID = row["IID"].ToString();
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var param = new DynamicParameters();
                // Unlike the other saves, an empty TakeOverTime is still sent, as a null value
                // that Dapper passes as DBNull, instead of being left out.
                param.Add("@TakeOverTime", row["TakeOverTime"].ToString() == "" ? null : row["TakeOverTime"].ToString());
                param.Add("@TakeOverArea", row["TakeOverArea"].ToString() == "" ? "0" : row["TakeOverArea"].ToString());
                param.Add("@ManageTakeOverArea", row["ManageTakeOverArea"].ToString() == "" ? "0" : row["ManageTakeOverArea"].ToString());
                #region 新增与更新

                if (strID == "")
                {
                    strID = Guid.NewGuid().ToString().ToLower();
                    param.Add("@ID", strID);
                    // ParentId is set only on insert, so an update keeps the detail row under the
                    // takeover it was created with.
                    param.Add("@ParentId", row["ParentId"].ToString());
                    param.Add("@AddUserId", Bp.LoginUserCode);
                    connection.Execute("Proc_HSPR_ProjectTakeoverDetail_Insert", param, null, 0, System.Data.CommandType.StoredProcedure);
                }
                else
                {
                    param.Add("@ID", strID);
                    param.Add("@UpdateUserId", Bp.LoginUserCode);
                    connection.Execute("Proc_HSPR_ProjectTakeoverDetail_Update", param, null, 0, System.Data.CommandType.StoredProcedure);
                }

                #endregion 新增与更新
                NowResult<string, string> oTmpResult = new NowResult<string, string>("true", strID);

                return JsonConvert.SerializeObject(oTmpResult);
            }
        }

        /// <summary>
        /// 删除移交明细
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string TakeOverDetailDel(DataRow row)
        {
            // IID is the detail row id. Note that the procedure name ends in _Delete, whereas the
            // takeover delete above uses _Del.
            string strID = row["IID"].ToString();
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var param = new DynamicParameters();
                param.Add("@ID", strID);
                param.Add("@DelUserId", Bp.LoginUserCode);
                connection.Execute("Proc_HSPR_ProjectTakeoverDetail_Delete", param, null, 0, System.Data.CommandType.StoredProcedure);

                NowResult<string, string> oTmpResult = new NowResult<string, string>("true", "");
                return JsonConvert.SerializeObject(oTmpResult);
            }
        }

        /// <summary>
        /// 基础模块列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string ProjectBasicInformationList(DataRow row)
        {
            string strWhere = "";

            #region 查询参数.

            // CommID may be a comma-separated list. Both the column value and the list, with
            // spaces removed, are wrapped in commas, so "12, 34" becomes ",12,34," and CommID 34
            // matches as ",34," while CommID 3 does not.
            if (row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(row["CommID"].ToString()))
            {
                strWhere += " and CHARINDEX(',' + CONVERT(varchar(36),CommID) + ',',',' + REPLACE('" + SqlEscape(row["CommID"].ToString()) + "', ' ', '') + ',')>0";
            }
            else
            {
                // Without CommID, the filter falls back to every community whose OrganCode starts
                // with the login organization code.
                strWhere += " and OrganCode like '" + Bp.LoginOrganCode + "%' ";
            }
            // Each remaining filter is added only when its column exists and is non-empty, and it
            // compares for exact equality.
            if (row.Table.Columns.Contains("BusPlate") && !string.IsNullOrEmpty(row["BusPlate"].ToString()))
            {
                strWhere += " and BusPlate ='" + SqlEscape(row["BusPlate"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("StateName") && !string.IsNullOrEmpty(row["StateName"].ToString()))
            {
                strWhere += " and StateName ='" + SqlEscape(row["StateName"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("CommBelong") && !string.IsNullOrEmpty(row["CommBelong"].ToString()))
            {
                strWhere += " and CommBelong ='" + SqlEscape(row["CommBelong"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("CommFrom") && !string.IsNullOrEmpty(row["CommFrom"].ToString()))
            {
                strWhere += " and CommFrom ='" + SqlEscape(row["CommFrom"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("DevSubject") && !string.IsNullOrEmpty(row["DevSubject"].ToString()))
            {
                strWhere += " and DevSubject ='" + SqlEscape(row["DevSubject"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("ServiceModel") && !string.IsNullOrEmpty(row["ServiceModel"].ToString()))
            {
                strWhere += " and ServiceModel ='" + SqlEscape(row["ServiceModel"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("ChargeMode") && !string.IsNullOrEmpty(row["ChargeMode"].ToString()))
            {
                strWhere += " and ChargeMode ='" + SqlEscape(row["ChargeMode"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("IsSignOut") && !string.IsNullOrEmpty(row["IsSignOut"].ToString()))
            {
                strWhere += " and IsSignOut ='" + SqlEscape(row["IsSignOut"].ToString()) + "' ";
            }
            // Both bounds are inclusive and are passed to SQL as quoted strings, so they are
            // compared in whatever form the client sends.
            if (row.Table.Columns.Contains("SignOutTimeBegin") && !string.IsNullOrEmpty(row["SignOutTimeBegin"].ToString()))
            {
                strWhere += " and SignOutTime >='" + SqlEscape(row["SignOutTimeBegin"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("SignOutTimeEnd") && !string.IsNullOrEmpty(row["SignOutTimeEnd"].ToString()))
            {
                strWhere += " and SignOutTime <='" + SqlEscape(row["SignOutTimeEnd"].ToString()) + "' ";
            }
            #endregion


            // The finished filter is stored on the login context before the query runs, so it is
            // kept even if the query then throws.
            Bp.LoginExcelSQL = strWhere;
            // Reads from the search view, sorted by OrganCode then CommID with flag 0, and pages
            // on the ID key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount,out Counts, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "OrganCode,CommID", 0, "View_Tb_HSPR_ProjectBasicInformation_Search", "ID");
            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        public string PlanInfoDel(DataRow row)
        {
            try
            {
                // A missing PlanID column throws inside the try block and is reported as failure.
                var planInfoID = row["PlanID"].ToString();
                // The plan is deleted before its files. The two calls are separate, so if the file
                // deletion throws, the plan is already gone while the caller still receives
                // "false".
                new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_PlanInfo().Delete(planInfoID);
                //删除作业计划过程中上传的附件
                new Bll_Tb_HSPR_PlanFile().DeleteByPlanInfoID(planInfoID);

                return JsonConvert.SerializeObject(new NowResult<string, string>("true", "删除成功"));
            }
            catch (Exception)
            {
                // Any exception from either delete is swallowed and returned as "false" with a
                // failure message, so callers get no exception details.
                return JsonConvert.SerializeObject(new NowResult<string, string>("false", "删除失败"));
            }
        }
    }
}
