/*
 * Backs a patrol-inspection admin module. Each public method takes a DataRow of request fields,
 * reads or writes point, point-object and standard tables, and returns a string: JSON for a grid
 * or form, a status code, or an error message. List methods build a WHERE fragment that starts
 * with the live-row filter and pass it, with the page and row count, to BaseGetData.GetList;
 * JSONHelper then turns the DataSet into grid or single-table JSON. Save methods fill a model from
 * the row with AppGlobal.FillModel, reject duplicates, and then add or update through the Bll
 * classes. General points, point objects and standards are removed by setting IsDelete, DelTime
 * and DelUserId. EscapeQuotes and ParseIdList at the end are shared by the methods that splice
 * text into SQL or expand comma lists for Dapper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using Newtonsoft.Json.Linq;
using ELBELIA.DBUtility;
using ELBELIA.Model.Cp;
using ELBELIA.BLL.Cp;
using KernelDev;
using Dapper;
namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        #region 全局参数

        #endregion

        /// <summary>
        /// 保存巡检频次设置
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveCommType(DataRow row)
        {
            string reBR = "";
            // Holds the rows affected by the insert or update. It stays 0 when any step throws, so
            // ResultMsg reports failure.
            int i = 0;
            string msg = "";
            string strSql = string.Empty;
            try
            {
                // A missing CommID or ProjectType column throws here, and the catch below turns
                // that into the generic error message.
                string commId = row["CommID"].ToString();
                string projectType = row["ProjectType"].ToString();
                using (SqlConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr))
                {
                    //判断是否已存在
                    strSql = " SELECT COUNT(1) FROM Tb_CP_ProjectTypeSettings  WHERE CommID=@CommID";
                    // Whether any setting row exists for this CommID decides between insert and
                    // update. This keeps one setting per community on this path.
                    int count = int.Parse(conn.ExecuteScalar(strSql, new { CommID = commId }).ToString());
                    if (count == 0)
                    {
                        // The key is generated by the server with NEWID(), so the caller never
                        // supplies one.
                        strSql = " INSERT Tb_CP_ProjectTypeSettings (ProjectTypeSettingsID,CommId,ProjectType) VALUES(NEWID(),@CommID,@ProjectType) ";
                    }
                    else
                    {
                        strSql = " UPDATE Tb_CP_ProjectTypeSettings SET ProjectType=@ProjectType WHERE CommID=@CommID";
                    }
                    // One parameter object serves both statements; the INSERT and the UPDATE each
                    // use both names.
                    i = conn.Execute(strSql, new { CommID = commId, ProjectType = projectType });
                }

            }
            catch
            {
                // Every exception lands here with no detail kept, and i stays 0.
                msg = "程序异常!";
            }
            return this.ResultMsg(i > 0, msg, "");
        }

        #region 点位信息管理

        /// <summary>
        /// 巡检点位信息列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetPointList(DataRow Row)
        {
            int PageCount = 0;
            int Counts = 0;

            StringBuilder strwhere = new StringBuilder();

            // Soft-deleted points (IsDelete = 1) are hidden. A NULL IsDelete counts as live.
            strwhere.Append(" AND ISNULL(IsDelete,0)=0 ");

            // Each filter applies only when its column exists and is non-empty. InPopedom is an
            // exact CommId match; the others are substring LIKE matches.
            if (Row.Table.Columns.Contains("InPopedom") && Row["InPopedom"].ToString() != "")
            {
                // EscapeQuotes doubles quotes before splicing, so a value of O'Neil becomes
                // 'O''Neil' inside the literal.
                strwhere.Append(" AND CommId = '" + EscapeQuotes(Row["InPopedom"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("PointCode") && Row["PointCode"].ToString() != "")
            {
                strwhere.Append(" AND PointCode like '%" + EscapeQuotes(Row["PointCode"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("PointName") && Row["PointName"].ToString() != "")
            {
                strwhere.Append(" AND PointName like '%" + EscapeQuotes(Row["PointName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("Addr") && Row["Addr"].ToString() != "")
            {
                strwhere.Append(" AND Addr like '%" + EscapeQuotes(Row["Addr"].ToString()) + "%'");
            }
            // Paging comes from the row's page and rows fields, sorted on the Sort column, with
            // PointId as the key column. Both fields are required, and non-numeric text throws
            // from Convert.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, strwhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, "Tb_Cp_Point", "PointId");
            string JSON = JSONHelper.ToEasyUiGrid(ds);

            return JSON;
        }
        /// <summary>
        /// 根据巡检点位点击修改时查询数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SelPoint(DataRow Row)
        {
            // Filled by GetList through the out arguments and not read afterwards.
            int PageCount = 0;
            int Counts = 0;

            string JSON = "";
            StringBuilder strwhere = new StringBuilder();

            strwhere.Append(" AND ISNULL(IsDelete,0)=0 ");

            // When PointId is absent or empty, the method returns an empty string instead of JSON.
            if (Row.Table.Columns.Contains("PointId") && Row["PointId"].ToString() != "")
            {
                strwhere.Append(" AND PointId='" + AppGlobal.ChkStr(Row["PointId"].ToString()) + "' ");
                // Reads from the view rather than the table, with page 1 and size 1, so at most
                // one point comes back for the edit form.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, strwhere.ToString(), 1, 1, "Sort", 1, "View_Tb_Cp_PointList", "PointId");
                JSON = JSONHelper.FromDataTable(ds.Tables[0]);
            }
            return JSON;
        }
        /// <summary>
        /// 判断是否有关联信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CheckPatrolsIs(DataRow Row)
        {
            // Returns "1" when live references exist. It returns "" when none exist, when Type is
            // missing, or when Type is unrecognised.
            string sresult = "";
            DataTable dt = new DataTable();
            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                switch (Row["Type"].ToString().Trim())
                {
                    // For a general point, checks whether it still has live point objects in
                    // Tb_CP_SysPointObject.
                    case "PointDel":
                        dt = DbHelperSQL.Query("SELECT COUNT(1) FROM Tb_CP_SysPointObject WHERE ISNULL(ISDELETE,0)=0 AND SYSPOINTID='" + EscapeQuotes(Row["Id"].ToString().Trim()) + "'").Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // COUNT(1) always yields one row, so the value, not the row count,
                            // decides the result.
                            if (Convert.ToInt32(dt.Rows[0][0]) > 0)
                            {
                                sresult = "1";
                            }
                        }
                        break;
                    case "setPointDel":
                        // CHARINDEX tests whether each PointId occurs anywhere inside the passed
                        // text. A comma list such as "A1,B2" therefore matches rows whose PointId
                        // is A1 or B2.
                        dt = DbHelperSQL.Query("SELECT COUNT(1) FROM Tb_CP_PointObject WHERE ISNULL(ISDELETE,0)=0 and charindex(PointId,'" + EscapeQuotes(Row["Id"].ToString().Trim()) + "')>0 ").Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            if (Convert.ToInt32(dt.Rows[0][0]) > 0)
                            {
                                sresult = "1";
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return sresult;
        }

        /// <summary>
        /// 保存巡检点位信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePoint(DataRow Row)
        {
            Tb_CP_Point model = new Tb_CP_Point();
            Bll_Tb_CP_Point B_Point = new Bll_Tb_CP_Point();
            AppGlobal.FillModel(Row, model);
            // OpType "insert" creates a point. Any other value, including empty, updates the model
            // filled from the row.
            if (Row["OpType"].ToString() == "insert")
            {
                // When an equipment space is chosen, its id becomes the PointId, so one space
                // backs at most one point.
                if (model.EqSpaceId != "" && model.EqSpaceId != null)
                {
                    model.PointId = model.EqSpaceId;
                    // This lookup has no IsDelete filter, so a soft-deleted point still blocks
                    // reuse of its space.
                    string sql = "select * from dbo.Tb_CP_Point t where t.PointId='" + AppGlobal.CutSqlStr(model.EqSpaceId) + "'";
                    DataTable dt = DbHelperSQL.Query(sql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // This message is returned in place of the success code "0", so callers
                        // compare the result against "0".
                        return "设备空间已使用，请确认后重新选择";
                    }
                }
                else
                {
                    // Without an equipment space, the point takes its id from the QrId field. QrId
                    // must exist as a column.
                    model.PointId = Row["QrId"].ToString();
                }
                model.IsDelete = 0;
                B_Point.Add(model);
            }
            else
            {
                model.IsDelete = 0;
                B_Point.Update(model);
            }
            // Success is reported as "0" for both insert and update.
            return "0"; 
        }
        /// <summary>
        /// 保存点位项信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePointObject(DataRow Row)
        {
            string result;
            // The stored procedure runs only for a non-empty PointId. The method returns "1"
            // either way.
            if (Row.Table.Columns.Contains("PointId") && !string.IsNullOrEmpty(Row["PointId"].ToString()))
            {
                // Both parameters are sized to 36 characters, the length of a GUID string.
                SqlParameter[] parameters = {
					    new SqlParameter("@PointId",SqlDbType.VarChar,36),
					      new SqlParameter("@AddUser", SqlDbType.VarChar,36)
					};
                parameters[0].Value = Row["PointId"].ToString();
                parameters[1].Value = bp.LoginUserCode;
                int RowsAffected = 0;
                DbHelperSQL.RunProcedure("Proc_SavePointObject", parameters, out RowsAffected);
            }
            result = "1";
            return result;
        }

        /// <summary>
        /// 删除点位信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPoint(DataRow Row)
        {
            Bll_Tb_CP_Point B_Point = new Bll_Tb_CP_Point();
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                // Ids are split on commas and deleted one call at a time, with no surrounding
                // transaction. An empty segment, as in "a,,b", is passed on as "".
                string[] Ids = Row["Id"].ToString().Split(',');
                for (int i = 0; i < Ids.Length; i++)
                {
                    B_Point.Delete(Ids[i].ToString());
                }
            }
            // Always returns "1", even when no Id was supplied.
            return "1";
        }
        /// <summary>
        /// 删除点位项信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPointObject(DataRow Row)
        {
            Bll_Tb_CP_PointObject B_PointObject = new Bll_Tb_CP_PointObject();
            if (Row.Table.Columns.Contains("ObjId") && !string.IsNullOrEmpty(Row["ObjId"].ToString()))
            {
                // Same comma handling as DelPoint. Segments are not trimmed, so "a, b" passes "
                // b".
                string[] Ids = Row["ObjId"].ToString().Split(',');
                for (int i = 0; i < Ids.Length; i++)
                {
                    B_PointObject.Delete(Ids[i]);
                }
            }
            return "1";
        }

        #endregion


        #region 通用点位

        /// <summary>
        /// 通用点位列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetSysPointList(DataRow row)
        {
            string sqlwhere = " AND ISNULL(IsDelete,0)=0 ";

            // Each pair names a column and the match mode handed to Help.GetSqlParamSplicing,
            // which appends the resulting conditions to the live-row filter.
            sqlwhere += Help.GetSqlParamSplicing(row, new string[,]
            {
                {"PointName","like"},
                {"PointCode","like"},
                {"TaskType","CharIndex"},
                {"TaskTypeName","like"}
            });           

            string JSON = "{\"total\":0,\"rows\":[]}";
            // With a PlanId, filtering and paging move into the stored procedure, and sqlwhere is
            // not used. The row must then also carry PointName, Type, page and rows.
            if (row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(row["PlanId"].ToString()))
            {
                SqlParameter[] paras = {
                   new SqlParameter("@PointName",row["PointName"].ToString().Trim()),                    
                    new SqlParameter("@PlanId",row["PlanId"].ToString().Trim()),                   
                    new SqlParameter("@Type",row["Type"].ToString().Trim()),                   
                    new SqlParameter("@PageIndex",Convert.ToInt32(row["page"].ToString())),                 
                    new SqlParameter("@PageSize",Convert.ToInt32(row["rows"].ToString())),                    
                };

                // This branch runs against PubConstant.PrivateConnectionString, not the login
                // connection used by the view branch.
                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds = db.RunProcedureEQ("Proc_Cp_GetSysPointList", paras, "RetDataSet");
                JSON = JSONHelper.ToEasyUiGrid(ds);
            }
            else
            {
                string TableName = "View_Tb_CP_SysPointList";
                // Without a PlanId, live general points are paged from the list view, keyed by
                // SysPointId.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlwhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, TableName, "SysPointId");
                JSON = JSONHelper.ToEasyUiGrid(ds);
            }
            return JSON;
        }
        /// <summary>
        /// 保存通用点位
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveSysPoint(DataRow Row)
        {
            // Result codes: "1" saved, "-1" duplicate name or sort, and, on update, "1001"
            // task-type mismatch.
            string res = "0";
            Tb_CP_SysPoint model = new Tb_CP_SysPoint();
            Bll_Tb_CP_SysPoint B_SysPoint = new Bll_Tb_CP_SysPoint();
            AppGlobal.FillModel(Row, model);
            // An empty SysPointId means a new point. The column must exist in the row.
            if (Row["SysPointId"].ToString() == "")
            {
                // A new point is rejected when any live point already has the same PointName or
                // the same Sort. For example, an existing Sort of 5 blocks a new point with Sort 5
                // even if its name differs.
                DataTable dtPointCode = B_SysPoint.GetList("ISNULL(IsDelete,0)=0 AND (PointName='" + EscapeQuotes(model.PointName) + "' OR Sort='" + EscapeQuotes(model.Sort.ToString()) + "' ) ").Tables[0];
                if (dtPointCode.Rows.Count > 0)
                {
                    res = "-1";
                }
                else
                {
                    // The key, creation time and creator are stamped here rather than taken from
                    // the row.
                    model.SysPointId = Guid.NewGuid().ToString();
                    model.AddTime = DateTime.Now;
                    model.AddUserId = bp.LoginUserCode;
                    B_SysPoint.Add(model);
                    res = "1";
                }
            }
            else
            {
                // Same uniqueness rule as insert, but excluding the point being edited so it does
                // not collide with itself.
                DataTable dtPointCode = B_SysPoint.GetList("ISNULL(IsDelete,0)=0 and (PointName='" + EscapeQuotes(model.PointName) + "' OR Sort='" + EscapeQuotes(model.Sort.ToString()) + "' ) AND SysPointId !='" + EscapeQuotes(model.SysPointId) + "' ").Tables[0];
                if (dtPointCode.Rows.Count > 0)
                {
                    res = "-1";
                }
                else
                {
                    //校验通用点位中的巡检类型是否在点位项中含有
                    string strCheckSql = @"SELECT TaskType FROM Tb_CP_SysPointObject WHERE SysPointId = @SysPointId AND ISNULL (IsDelete, 0) = 0
                        AND EXISTS(SELECT[value] FROM dbo.funSplit(TaskType, ',') WHERE[value] NOT IN (SELECT[value] FROM dbo.funSplit(@TaskType,',')))";
                    // Holds the point's live objects whose TaskType list contains a value absent
                    // from the new TaskType list. For example, an object with "A,B" against a new
                    // point type of "A" leaves B unmatched, so the update is refused. A null
                    // TaskType becomes "", which refuses every object that has a type.
                    DataTable dtCheck = new DataTable();
                    using (SqlConnection conn = new SqlConnection(bp.LoginSQLConnStr))
                    {
                        using (IDataReader reader = conn.ExecuteReader(strCheckSql, new { SysPointId = model.SysPointId, TaskType = model.TaskType ?? "" }))
                        {
                            dtCheck.Load(reader);
                        }
                    }
                    if (dtCheck.Rows.Count > 0)
                    {
                        // Returns before any write, so the point keeps its old values.
                        return "1001";//巡检类型更新后和点位项的巡检类型不匹配，更新失败
                    }
                    // Only updates stamp OperationDate and OperationUser; AddTime and AddUserId
                    // come from the row as filled.
                    model.OperationDate = DateTime.Now;
                    model.OperationUser = bp.LoginUserCode;
                    B_SysPoint.Update(model);
                    res = "1";
                }
            }
            return res;
        }

        /// <summary>
        /// 根据Id查询对应的数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSysPointListById(DataRow Row)
        {

            StringBuilder strwhere = new StringBuilder();

            strwhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPoint B_SysPoint = new Bll_Tb_CP_SysPoint();
            // Every filter is optional. With none supplied, the single-row query below returns the
            // first live point by Sort.
            if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
            {
                strwhere.Append(" And SysPointId = '" + EscapeQuotes(Row["SysPointId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("PointName") && !string.IsNullOrEmpty(Row["PointName"].ToString()))
            {
                strwhere.Append(" And PointName like '%" + EscapeQuotes(Row["PointName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("PointCode") && !string.IsNullOrEmpty(Row["PointCode"].ToString()))
            {
                strwhere.Append(" and PointCode LIKE '%" + EscapeQuotes(Row["PointCode"].ToString()) + "%'");
            }

            string TableName = "View_Tb_CP_SysPointList";
            // Page 1 and size 1 limit the result to one row, which FromDataTable turns into form
            // JSON.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strwhere.ToString(), 1, 1, "Sort", 1, TableName, "SysPointId");
            string JSON = JSONHelper.FromDataTable(ds.Tables[0]);
            return JSON;
        }
        /// <summary>
        /// 删除通用点位
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DeleteSysPointById(DataRow Row)
        {
            try
            {
                // The update is parameterised and marks one point deleted. No reference check runs
                // on this path.
                string strsql = "update Tb_CP_SysPoint set IsDelete=1,DelTime=getdate(),DelUserId=@DelUserId where SysPointId=@SysPointId";
                using (SqlConnection conn = new SqlConnection(bp.LoginSQLConnStr))
                {
                    conn.Execute(strsql, new { DelUserId = bp.LoginUserCode, SysPointId = Row["Id"].ToString() });
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned as the result, so callers treat anything other
                // than "true" as the error message.
                return ex.Message.ToString();
            }
            return "true";
        }
        /// <summary>
        /// 批量删除通用点位
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DeleteSysPointByIdList(DataRow Row)
        {
            try
            {
                string IdStr = Row["Id"].ToString();

                SqlParameter[] paras = {
                   new SqlParameter("@SysPointIdList",IdStr)                   
                };

                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                // Proc_Tb_CP_SysPoint_DeleteValidate reports blocking references through a Title
                // column. A non-empty Title aborts the delete and is returned to the caller.
                DataTable RetDt = db.RunProcedureEQ("Proc_Tb_CP_SysPoint_DeleteValidate", paras, "RetDataSet").Tables[0];
                if (RetDt.Rows.Count > 0 && RetDt.Rows[0]["Title"].ToString() != "")
                {
                    return RetDt.Rows[0]["Title"].ToString();
                }



                // Dapper expands "in @Ids" into one parameter per array element, so "p1,p2"
                // becomes two parameters.
                string strsql = "update Tb_CP_SysPoint set IsDelete=1,DelTime=getdate(),DelUserId=@DelUserId where SysPointId in @Ids";
                using (SqlConnection conn = new SqlConnection(bp.LoginSQLConnStr))
                {
                    conn.Execute(strsql, new { DelUserId = bp.LoginUserCode, Ids = IdStr.Split(',') });
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }


        #endregion


        #region 通用点位项

        /// <summary>
        /// 点位项列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetSysPointObjectList(DataRow Row)
        {

            StringBuilder strwhere = new StringBuilder();

            strwhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPointObject B_SysPointObject = new Bll_Tb_CP_SysPointObject();
            if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
            {
                // When SysPointId holds a comma list, only the first id filters the list: "p1,p2"
                // shows only p1's objects. A comma at position 0 falls to the single-id branch.
                if (Row["SysPointId"].ToString().Trim().IndexOf(',') > 0)
                {
                    string[] ids = Row["SysPointId"].ToString().Split(',');
                    strwhere.Append(" And SysPointId = '" + EscapeQuotes(ids[0]) + "'");
                }
                else
                {
                    strwhere.Append(" And SysPointId = '" + EscapeQuotes(Row["SysPointId"].ToString().Trim()) + "' ");
                }
            }
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                // TaskType is a substring match, so "1" also matches a stored list such as "11,2".
                strwhere.AppendFormat(" And TaskType like '%{0}%'", EscapeQuotes(Row["TaskType"].ToString()));
            }

            string TableName = "View_Tb_CP_SysPointObjectList";
            // Objects are paged from the view, sorted on Sort and keyed by SysObjId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strwhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, TableName, "SysObjId");
            string JSON = JSONHelper.ToEasyUiGrid(ds);

            return JSON;
        }
        /// <summary>
        /// 根据Id查询对应的数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSysPointObjectListById(DataRow Row)
        {

            StringBuilder strwhere = new StringBuilder();

            strwhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPoint B_SysPointObject = new Bll_Tb_CP_SysPoint();
            // With no SysObjId, the single-row query returns the first live object by Sort.
            if (Row.Table.Columns.Contains("SysObjId") && !string.IsNullOrEmpty(Row["SysObjId"].ToString()))
            {
                strwhere.Append(" And SysObjId = '" + EscapeQuotes(Row["SysObjId"].ToString()) + "'");
            }

            string TableName = "View_Tb_CP_SysPointObjectList";
            // Page 1 and size 1 return at most one object for the edit form.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strwhere.ToString(), 1, 1, "Sort", 1, TableName, "SysObjId");
            string JSON = JSONHelper.FromDataTable(ds.Tables[0]);
            return JSON;
        }
        /// <summary>
        /// 保存通用点位项
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveSysPointObject(DataRow Row)
        {
            // Result codes: "1" saved, "-1" when the object name is already used.
            string res = "0";
            Tb_CP_SysPointObject model = new Tb_CP_SysPointObject();
            Bll_Tb_CP_SysPointObject B_SysPointObject = new Bll_Tb_CP_SysPointObject();
            AppGlobal.FillModel(Row, model);
            // An empty SysObjId means a new object.
            if (Row["SysObjId"].ToString() == "")
            {
                // ObjName must be unique only within the same general point among live objects.
                // The same name under another point is allowed.
                DataTable dtObjName = B_SysPointObject.GetList("ISNULL(IsDelete,0)=0 AND ObjName='" + EscapeQuotes(model.ObjName) + "' AND SysPointId='" + EscapeQuotes(model.SysPointId) + "'").Tables[0];
                if (dtObjName.Rows.Count > 0)
                {
                    res = "-1";
                }
                else
                {
                    // The key, creation time and creator are stamped here rather than taken from
                    // the row.
                    model.SysObjId = Guid.NewGuid().ToString();
                    model.AddTime = DateTime.Now;
                    model.AddUserId = bp.LoginUserCode;
                    B_SysPointObject.Add(model);
                    res = "1";
                }
            }
            else
            {
                // Same per-point name rule as insert, excluding the object being edited.
                DataTable dtObjName = B_SysPointObject.GetList("ISNULL(IsDelete,0)=0 AND ObjName='" + EscapeQuotes(model.ObjName) + "' AND SysPointId='" + EscapeQuotes(model.SysPointId) + "' AND SysObjId!='" + EscapeQuotes(model.SysObjId) + "' ").Tables[0];
                if (dtObjName.Rows.Count > 0)
                {
                    res = "-1";
                }
                else
                {
                    // Only updates stamp OperationDate and OperationUser.
                    model.OperationDate = DateTime.Now;
                    model.OperationUser = bp.LoginUserCode;
                    B_SysPointObject.Update(model);
                    res = "1";
                }

            }

            return res;
        }
        /// <summary>
        /// 根据Id批量删除点位项
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DeleteSysPointObjByIdList(DataRow Row)
        {
            try 
            {
                string strId = Row["Id"].ToString();

                if (strId != "")
                {
                    // Typographic quotes become straight quotes so that ParseIdList strips them:
                    // ‘a’,‘b’ becomes 'a','b' and then the ids a and b.
                    strId = strId.Replace("‘", "'").Replace("’", "'");  
                }
                //判断点位项内容是否在通用标准中被使用，未删除则不能被删除
                string[] ids = ParseIdList(strId);
                // Any live standard in Tb_CP_SysStandard that references one of the objects blocks
                // the whole batch. Nothing is deleted partially.
                string strsel = "select * from dbo.Tb_CP_SysStandard t where t.SysObjId in @Ids AND ISNULL(IsDelete,0)=0 ";
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(bp.LoginSQLConnStr))
                {
                    using (IDataReader reader = conn.ExecuteReader(strsel, new { Ids = ids }))
                    {
                        dt.Load(reader);
                    }
                }
                if (dt.Rows.Count>0)
                {
                    return "通用点位已在通用标准中使用，不允许删除";
                } 	                
                // Marks every listed object deleted in one statement, on a second connection after
                // the check.
                string strsql = "update Tb_CP_SysPointObject set IsDelete=1,DelTime=getdate(),DelUserId=@DelUserId where SysObjId in @Ids";
                using (SqlConnection conn = new SqlConnection(bp.LoginSQLConnStr))
                {
                    conn.Execute(strsql, new { DelUserId = bp.LoginUserCode, Ids = ids });
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned as the result; success is "true".
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion

        #region 巡检标准设定

        #region 弹出列表（品牌、型号、供应商、区域等弹出列表）       

        /// <summary>
        /// 点位项多选列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetMultiselectSysPointObjectList(DataRow Row)
        {           

            StringBuilder strwhere = new StringBuilder();

            strwhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPointObject B_SysPointObject = new Bll_Tb_CP_SysPointObject();
            if (Row.Table.Columns.Contains("ObjName") && !string.IsNullOrEmpty(Row["ObjName"].ToString()))
            {
                strwhere.Append(" And ObjName like '%" + EscapeQuotes(Row["ObjName"].ToString()) + "%'");
            }           
            if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
            {
                // A comma list becomes an IN list. Quotes are escaped before commas are expanded,
                // so "p1,p2" becomes 'p1','p2'. Spaces around ids are kept.
                if (Row["SysPointId"].ToString().Trim().IndexOf(',') > 0)
                {
                    string ids = "'" + EscapeQuotes(Row["SysPointId"].ToString()).Replace(",", "','") + "'";
                    strwhere.Append(" And SysPointId in (" + ids + ")");
                }
                else
                {
                    strwhere.Append(" And SysPointId = '" + EscapeQuotes(Row["SysPointId"].ToString().Trim()) + "' ");
                }
            }
            string TableName = "View_Tb_CP_SysPointObjectList";
            // Unlike the plain object list, this call passes 1 in the same argument position as
            // the single-row lookups.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strwhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 1, TableName, "SysObjId");
            string JSON = JSONHelper.ToEasyUiGrid(ds);
            return JSON;
        }	
        #endregion

        #region 通用标准设定
        /// <summary>
        /// 保存巡检通用标准
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveGeneralStandardSettingEdit(DataRow Row)
        {
            string re = "1";
            // Fills the instance's M_SysStandard rather than a local model, so values from the row
            // overwrite whatever that model held.
            AppGlobal.FillModel(Row, M_SysStandard);
            // Both duplicate lookups, by Code and by Sort, run before the branch. The insert path
            // uses both; the update path uses only the Code lookup.
            DataTable dt = B_SysStandard.GetList(" ISNULL(IsDelete,0)=0 AND Code='" + EscapeQuotes(M_SysStandard.Code) + "'").Tables[0];
            DataTable dtsort = B_SysStandard.GetList(" ISNULL(IsDelete,0)=0 AND Sort='" + EscapeQuotes(M_SysStandard.Sort.ToString()) + "'").Tables[0];
            if (Row["SysStandId"].ToString() == "")
            {
                // On insert, a duplicate Sort is checked first, so "-2" wins when both Sort and
                // Code collide.
                if (dtsort.Rows.Count > 0)
                {
                    re = "-2";
                }
                else if (dt.Rows.Count > 0)
                {
                    re = "-1";
                }
                else
                {
                    // The key, creator and creation time are stamped here for new standards.
                    M_SysStandard.SysStandId = Guid.NewGuid().ToString();
                    M_SysStandard.AddUserId = bp.LoginUserCode;
                    M_SysStandard.AddTime = DateTime.Now;
                    B_SysStandard.Add(M_SysStandard);
                    re = "1";
                }
            }
            else
            {
                // A code collision blocks an update only when the code was changed from HidCode,
                // the code the form was loaded with. Sort is not checked on update.
                if (Row["Code"].ToString() != Row["HidCode"].ToString() && dt.Rows.Count > 0)
                {
                    re = "-1";
                }
                else
                {

                    M_SysStandard.OperationUser = bp.LoginUserCode;
                    M_SysStandard.OperationDate = DateTime.Now;
                    B_SysStandard.Update(M_SysStandard);
                    re = "1";
                }
            }
            return re;
        }
        /// <summary>
        /// 查询巡检通用标准详情
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SelGeneralStandardSettingEdit(DataRow Row)
        {
            // Reads a single standard from the view by id for the edit form.
            string strsql = "SELECT * FROM View_Tb_CP_Standard where SysStandId = @SysStandId";

            SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            IDataReader reader = conn.ExecuteReader(strsql, new { SysStandId = AppGlobal.ChkStr(Row["SysStandId"].ToString()) });
            // Converts the reader to a DataSet; the reader is closed only after the conversion.
            DataSet dt = reader.ToDataSet();
            reader.Close();

            string JSON = JSONHelper.FromDataTable(dt.Tables[0]);

            return JSON;

        }
        /// <summary>
        /// 查询巡检通用标准列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetGeneralStandardSettingEditList(DataRow row)
        {
            // Each pair names a column and the match mode handed to Help.GetSqlParamSplicing. The
            // fragment it returns becomes the start of the WHERE clause.
            string sqlwhere = Help.GetSqlParamSplicing(row, new string[,]
            {
                {"Code","like"},
                {"SysPointId","StringIn"},
                {"PointName","like"},               
                {"SysObjId","StringIn"},
                {"ObjName","like"},               
                {"IsUse","="},
                {"CommType","CharIndex"},
                {"DType","StringIn"},
                {"TaskType","StringIn"},
                {"Professional","StringIn"},
                {"CommTypeMust","MustCharIndex"},               
                {"TaskTypeName","="}
            });


            // The live-row filter is appended after the helper's fragment.
            sqlwhere += "  AND ISNULL(IsDelete,0)=0 ";
            // Keeps the final filter on Bp.LoginExcelSQL, so the same where clause is available
            // after this call returns.
            Bp.LoginExcelSQL = sqlwhere;
           
            int PageCount = 0;
            int Counts = 0;
            // Standards are paged from View_Tb_CP_Standard, sorted on Sort and keyed by
            // SysStandId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlwhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, "View_Tb_CP_Standard", "SysStandId");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 删除巡检通用标准时查询引用的
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsJudgeRule(DataRow Row)
        {
            // Each comma-separated standard id is checked on its own with a separate query.
            string[] arr = AppGlobal.ChkStr(Row["SysStandId"].ToString()).Split(',');
            string strsel = "";
            string IsJudge = "";

            SqlConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            for (int i = 0; i < arr.Length; i++)
            {
                strsel = "SELECT A.Code FROM Tb_CP_SysStandard A\r\n                            INNER JOIN dbo.Tb_CP_SysStandardRule B ON A.SysStandId = B.SysStandId WHERE ISNULL(B.IsDelete, 0)= 0\r\n                            AND A.SysStandId = @SysStandId";
                // FirstOrDefault takes the first row, since the join yields one row per live rule
                // and every such row carries the same standard code.
                Tb_CP_SysStandard M_List = conn.Query<Tb_CP_SysStandard>(strsel, new { SysStandId = arr[i] }).FirstOrDefault();
                if (M_List != null)
                {
                    if (M_List.Code != "")
                    {
                        // Codes accumulate with a leading comma: ids "s1,s2", where only s2 (code
                        // C2) has live rules, return ",C2". An empty result means no standard is
                        // referenced.
                        IsJudge = IsJudge + "," + M_List.Code;
                    }
                }

            }
            return IsJudge;
        }

        /// <summary>
        /// 删除巡检通用标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelGeneralStandardSettingEdit(DataRow Row)
        {
            try
            {
                string strId = Row["SysStandId"].ToString();
                string strsql = "";
                if (!string.IsNullOrEmpty(strId))
                {
                    // Typographic quotes become straight quotes so that ParseIdList strips them
                    // from each id.
                    strId = strId.Replace("‘", "'").Replace("’", "'");
                }
                strsql = " update Tb_CP_SysStandard set IsDelete=1,DelTime=getdate(),DelUserId=@DelUserId where SysStandId in @Ids";
                // Writes through PubConstant.PrivateConnectionString rather than the login
                // connection.
                using (SqlConnection conn = new SqlConnection(PubConstant.PrivateConnectionString))
                {
                    // Marks every listed standard deleted in one statement. There is no reference
                    // check here; IsJudgeRule reports references separately.
                    conn.Execute(strsql, new { DelUserId = bp.LoginUserCode, Ids = ParseIdList(strId) });
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            // Success is an empty string; failure returns the exception text.
            return "";
        }
            
        /// <summary>
        /// 修改巡检通用标准是否激活
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string updateIsUse(DataRow Row)
        {
            try
            {
                // An empty SysStandId skips the update, and the method still returns "".
                if (Row["SysStandId"].ToString() != "")
                {
                    string strId = Row["SysStandId"].ToString();
                    if (!string.IsNullOrEmpty(strId))
                    {
                        strId = strId.Replace("‘", "'").Replace("’", "'");
                    }
                    // Each row's IsUse flips on its own: NULL or 0 becomes 1 and any other value
                    // becomes 0. Selecting one active and one inactive standard therefore swaps
                    // both.
                    string strsql = " update Tb_CP_SysStandard set IsUse=(case when ISNULL(IsUse,0)=0 then 1 else 0 end),OperationUser=@OperationUser,OperationDate=getdate() where SysStandId in @Ids";
                    using (SqlConnection conn = new SqlConnection(PubConstant.PrivateConnectionString))
                    {
                        conn.Execute(strsql, new { OperationUser = bp.LoginUserCode, Ids = ParseIdList(strId) });
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            // Success is an empty string; failure returns the exception text.
            return "";
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: O'Brien
        /// becomes O''Brien. Null passes through as null.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits on commas, then trims spaces and surrounding single quotes from each id: " 'a', b
        /// " yields a and b. Null or empty input yields one empty id.
        /// </summary>
        private static string[] ParseIdList(string idList)
        {
            return (idList ?? "").Split(',').Select(s => s.Trim().Trim('\'')).ToArray();
        }
        #endregion

        #endregion
    }
}
