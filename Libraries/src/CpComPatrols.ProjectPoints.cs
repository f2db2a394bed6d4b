/*
 * Manages project patrol points and the check items linked to them. It lists, fetches, saves and
 * soft-deletes points, keeps renovation-room point rows per building, records QR code generation
 * batches, and imports points from an Excel sheet. Each public method takes request values in a
 * DataRow, builds SQL text, runs it through DbHelperSQLP on Bp.LoginSQLConnStr, and returns a JSON
 * string or ResultMsg output. SaveProjectPoint calls GetIsSortRepeatProjectPoint with opt 1 and
 * parses its "True"/"False" reply. BindImportPointTemplate reads at most 50 sheet rows as a grid
 * preview, while SavePointObjectImport reads the whole sheet and bulk-writes points and their
 * check items.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using Common;
using DBComTables;
using System.Data.SqlClient;
using System.Transactions;
using ELBELIA.Model.Cp;
namespace Libraries
{
	/// <summary>
	/// 巡检-巡检管理基础数据处理类
	/// </summary>
	public partial class CpComPatrols : PubInfo
	{

        /// <summary>
        /// Returns the first filter-view row for the BuildSnum in the request as a JSON object. If
        /// nothing matches it returns "{}" rather than null or an empty string.
        /// </summary>
        public string GetModelProjectPoint_RenovationRoom(DataRow row) 
        {
            string json = "{}";
            // "WHERE 1=1" lets the filter text appended from the row be added without working out
            // whether it is the first condition.
            string strSqlWhere = "SELECT TOP 1 * FROM  View_Tb_CP_Point_RenovationRoom_Filter WHERE 1=1 ";
            strSqlWhere += Help.GetSqlParamSplicing(row, new string[,] { { "BuildSnum", "=" } });

            DataTable dtData = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSqlWhere).Tables[0];
            if (dtData.Rows.Count > 0)
            {
                json = JSONHelper.ToJsonRow(dtData.Rows[0]);
            }
            return json;
        }

        /// <summary>
        /// Fills both models from the same row, then builds one delete-and-reinsert script per
        /// building and runs the whole script in a single ExecuteSql call. Success means more than
        /// zero rows were affected. Any exception is swallowed and reported as "程序异常!" with result
        /// 0.
        /// </summary>
        public string SaveProjectPoint_RenovationRoom(DataRow row)
        {   
            ELBELIA.Model.Cp.Tb_CP_Point_RenovationRoom model = new ELBELIA.Model.Cp.Tb_CP_Point_RenovationRoom();
            ELBELIA.Model.Cp.Tb_CP_PointObject_RenovationRoom modelObject=new Tb_CP_PointObject_RenovationRoom();

            int result = 0;
            string resultMsg = "";
            string strSql = string.Empty;

            try {

                AppGlobal.FillModel(row, model);
                AppGlobal.FillModel(row, modelObject);

                // The user and time are stamped once, before the per-building loop, so every
                // building saved in one call shares the same AddTime.
                model.AddUserId = bp.LoginUserCode;
                model.AddTime = DateTime.Now;

                if (!string.IsNullOrEmpty(model.ID)) { 
                    strSql = GetSqlUpdateProjectPoint_RenovationRoom(model,modelObject);
                }
                else
                {
                    strSql = string.Empty;
                    // Without an ID, BuildSnum is treated as a comma list. For example ",B1,B2,"
                    // trims to "B1,B2" and yields two scripts. An empty BuildSnum still yields one
                    // element, "", and so one script. A null BuildSnum throws here and ends in the
                    // catch.
                    string[] strArr = model.BuildSnum.Trim(',').Split(',');
                    foreach (string single in strArr)
                    {
                        // The same model objects are reused on each pass. Only BuildSnum changes
                        // here, and GetSqlUpdateProjectPoint_RenovationRoom assigns a fresh ID on
                        // every call.
                        model.BuildSnum = single;
                        modelObject.BuildSnum = single;
                        strSql += GetSqlUpdateProjectPoint_RenovationRoom(model,modelObject);
                    }
                }               

                result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }catch {
                resultMsg = "程序异常!";
            }

            return this.ResultMsg(result > 0, resultMsg);
        }

        /// <summary>
        /// Builds a script for one building and community. It deletes the existing room point and
        /// its object rows, copies object rows from the system point-object view, and then inserts
        /// the point row. The leading ";" keeps statements separate when several scripts are
        /// concatenated. Because model.ID is overwritten with a new GUID, the update path replaces
        /// the row under a new key rather than keeping the old ID.
        /// </summary>
        private string GetSqlUpdateProjectPoint_RenovationRoom(ELBELIA.Model.Cp.Tb_CP_Point_RenovationRoom model,ELBELIA.Model.Cp.Tb_CP_PointObject_RenovationRoom modelObject)
        {
            string strSql = "; DELETE Tb_CP_Point_RenovationRoom WHERE BuildSnum='" + EscapeSqlText(model.BuildSnum) + "' and commid='" + EscapeSqlText(model.CommID) + "';\r\n" +
                            "                                DELETE Tb_CP_PointObject_RenovationRoom WHERE BuildSnum='" + EscapeSqlText(model.BuildSnum) + "' and commid='" + EscapeSqlText(model.CommID) + "'; \r\n" +
                            "                                INSERT INTO Tb_CP_PointObject_RenovationRoom(ID, SysObjId, SysPointId, AddUserId, AddTime, BuildSnum, CommID)\r\n" +
                            "                                SELECT NEWID(),SysObjId,SysPointId,'" + bp.LoginUserCode + "',GETDATE(),'" + EscapeSqlText(model.BuildSnum) + "','" + EscapeSqlText(model.CommID) + "' FROM View_Tb_CP_SysPointObject_Filter \r\n" +
                            "                                WHERE  1=1";

            // With no SysObjId, every row of the view is copied for the building.
            if (!string.IsNullOrEmpty(modelObject.SysObjId))
            {
                // SysObjId is escaped before it is split, so "a,b" becomes IN('a','b').
                strSql += "  AND SysObjId IN('" + string.Join("','", EscapeSqlText(modelObject.SysObjId).Split(',')) + "')";
            }
            model.ID = Guid.NewGuid().ToString();
            strSql += SqlBuilderHelper.GetInsertSql(model, "Tb_CP_Point_RenovationRoom");
            return strSql;
        }
	    /// <summary>
		/// 获得项目点位列表
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public string GetListProjectPoint(DataRow row)
		{
			string strWhere=Help.GetSqlParamSplicing(row, new string[,] {
                { "PointCode", "like" },{"PointName","like" },{"Addr","like" },{"CommID", "=" },{ "TaskType", "StringIn" },{ "SysPointId", "StringIn" }
			});

			strWhere += "  AND ISNULL(IsDelete,0)=0 ";
			
			#region 导出
			
			// The finished where clause is also stored on Bp.LoginExcelSQL under the export
			// region, so it carries the same filters and soft-delete condition as the grid.
			Bp.LoginExcelSQL = strWhere.ToString();
			
			#endregion
			
			#region 获取数据列表
			Int32 pageCount = 0;
			Int32 resultCount = 0;
			// The page and page size come straight from row["page"] and row["rows"]. Missing or
			// non-numeric values throw here, because this method has no catch.
			DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out resultCount, strWhere.ToString(),
				Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, "View_Tb_Cp_PointList", "PointId");
			#endregion
			
			return JSONHelper.ToEasyUiGrid(list);
		}

        /// <summary>
        /// 通过小区根节点获得报事公区数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentArea(DataRow Row)
        {
            string json = "";
            if (Row["CommID"].ToString().Trim() != "")
            {
                DBComTables.TELTEVIA.TbHSPRIncidentRegional tbm = new DBComTables.TELTEVIA.TbHSPRIncidentRegional();
                tbm.SQLEx = " AND ISNULL(IsDelete,0)=0 AND CommID='" + EscapeSqlText(Row["CommID"].ToString().Trim()) + "'";
                DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRegional_Filter(ref tbm);
                json = JSONHelper.FromDataTable(dt);
            }
            return json;
        }

        /// <summary>
        /// 获得点位二维码生成列表 根据批次号BatchNumber 填充列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetListQrCodeGenerateDate(System.Data.DataRow dr)
        {
            // Lists every record of one generation batch, newest first.
            string sql = $"SELECT * FROM View_Tb_CP_Point_QrCodeGenerateDate WHERE BatchID='{EscapeSqlText(dr["BatchID"])}' ORDER BY AddTime DESC";
            DataTable dt2 = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt2);
        }

        /// <summary>
        /// 保存生成二维码的记录
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveQrCodeGenerateDate(DataRow dr)
        {
            string sql = string.Empty;
            string batchId = Guid.NewGuid().ToString();//批次号
            string dateTime =dr["CreateTime"].ToString();
            string commId = dr["CommID"].ToString(); //点位数据小区ID
            // Only trailing commas are removed. "p1,p2," becomes "p1,p2", while a blank list
            // selects the whole-community branch.
            string pointIds = dr["PointIdList"].ToString().TrimEnd(',');//点位ID列表,逗号拼接
            bool isSuccess = false;
           
                
                // With no explicit point list, one record is inserted per point of the community
                // whose IsDelete is 0, all in a single INSERT…SELECT. isSuccess is true when at
                // least one row was inserted.
                if (string.IsNullOrWhiteSpace(pointIds))// 全选生成二维码
                {
                    sql = $"INSERT INTO Tb_CP_Point_QrCodeGenerateDate(ID,AddTime,PointID,BatchID) SELECT NEWID(),'{EscapeSqlText(dateTime)}',PointId,'{batchId}' FROM Tb_CP_Point WHERE CommID = '{EscapeSqlText(commId)}' AND IsDelete = 0";
                    isSuccess = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
                   
                }
                else // 指定点的二维码
                {
                    //组装二维码列表数据
                    string[] pointIdlist =pointIds.Split(',');
                    // "1<>1" returns no rows but gives the table's column schema, so new rows can
                    // be built locally and handed to the batch insert.
                    sql = "SELECT * FROM Tb_CP_Point_QrCodeGenerateDate WHERE 1<>1";
                    DataTable dataSource = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
                    foreach (var item in pointIdlist)
                    {
                        DataRow dataRow = dataSource.NewRow();
                        dataRow["ID"] = Guid.NewGuid().ToString();
                        // AddTime stores the caller's CreateTime text as given, not the server
                        // time.
                        dataRow["AddTime"] =dateTime;
                        dataRow["PointID"] = item;                      
                        dataRow["BatchID"] = batchId;
                        dataSource.Rows.Add(dataRow);
                    }
                    
                    if (dataSource.Rows.Count > 0)
                    {
                        //插入数据
                        isSuccess = BatchOperate.InsertSingleTable(bp.LoginSQLConnStr, dataSource, "Tb_CP_Point_QrCodeGenerateDate");
                    }
                    
                }
                // bool.ToString yields "True" or "False", so the result field is capitalised text,
                // not a JSON boolean.
                return $"{{\"result\":\"{isSuccess}\",\"BatchID\":\"{batchId}\"}}";            
                       
        }
       
        /// <summary>
        ///  获得项目点位列表 数据表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetListDataTablebProjectPoint(DataRow row)
        {
            
            string sql = @"SELECT * FROM View_Tb_Cp_PointList WHERE ISNULL(IsDelete,0)=0";
           
            sql += Help.GetSqlParamSplicing(row, new string[,] {
                { "PointId", "StringIn" },{"CommID", "StringIn" }});
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 获得项目点位实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetModelProjectPoint(DataRow row)
		{
			
			string sql = @"SELECT TOP 1 * FROM  View_Tb_Cp_PointList WHERE ISNULL(IsDelete,0)=0 AND PointId = '" + EscapeSqlText(row["ID"]) + "'";
            
			DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
			if(dt.Rows.Count > 0){
				return JSONHelper.ToJsonRow(dt.Rows[0]);
			} else {
				return "{}";
			}
		}	

        /// <summary>
        /// 下拉字典类数据表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string BindDictionary(DataRow row)
        {

            string sql = @"SELECT ID,DType,Name,Code,Sort,IsDelete FROM Tb_CP_Dictionary Where 1=1 ";

            sql += Help.GetSqlParamSplicing(row, new string[,] {
                { "DType", "=" },{ "ID", "StringIn" },{"Name","StringIn" }});
            sql += "  AND ISNULL(IsDelete,0)=0 Order by Sort";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 判断项目点位-序号不能重复
        /// </summary>
        /// <param name="row"></param>
        /// <param name="opt"></param>
        /// <returns></returns>
        public string GetIsSortRepeatProjectPoint(DataRow row, int opt)
		{
			string resultMsg = "通过!";
			bool status = true;
			
			try
			{
				string sql = string.Format(@"SELECT TOP 1 PointId FROM Tb_Cp_Point WHERE ISNULL(IsDelete,0)=0 AND CommId='{0}' AND Sort = '{1}'", EscapeSqlText(row["CommId"]), EscapeSqlText(row["Sort"]));
                
				string PointId = row["ID"].ToString();//项目点位主键ID

				// The self-exclusion applies only on edits, where ID is present. A new point is
				// compared against every point in the community.
				if(!string.IsNullOrEmpty(PointId))
				{
					sql +=" AND PointId != '"+EscapeSqlText(PointId)+"'" ;
				}
                
               
				DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
				if(dt.Rows.Count>0){
					status=false;
					resultMsg="序号重复!";
				}
				

			}
			catch{
				resultMsg = "程序异常!";
				status = true;
			}

			// The opt switch lets one check serve both the UI validation call and the internal
			// save path.
			if(opt == 0)
			{
				return this.ResultMsg(status,resultMsg);
			}

			return status.ToString();
		}

        /// <summary>
        /// 保存项目点位表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveProjectPoint(DataRow row)
		{
			int result = 0;
			string resultMsg = string.Empty;
			string proc = "Proc_Tb_CP_Point_Update";
			string strSql = string.Empty;

			try
			{
				ELBELIA.Model.Cp.Tb_CP_Point model = new ELBELIA.Model.Cp.Tb_CP_Point();
				AppGlobal.FillModel(row,model);
				// PointId is taken from row["ID"] after FillModel, so it overrides any value the
				// fill produced.
				model.PointId = row["ID"].ToString();//项目点位主键ID

				if(!bool.Parse(GetIsSortRepeatProjectPoint(row,1))){
					// Early rejections use _resultMsgTemplate directly with "false" and bypass
					// ResultMsg.
					return String.Format(_resultMsgTemplate, "false", "序号重复,请从新填写新的序号!", "");
				}

				// An equipment space may belong to only one undeleted point. On edit, the point
				// itself is excluded from the check.
				if(!string.IsNullOrEmpty(model.EqSpaceId)) 
				{
					strSql =string.Format(@"SELECT TOP 1 PointID FROM Tb_CP_Point WHERE ISNULL(IsDelete,0)=0 AND EqSpaceId='{0}'",EscapeSqlText(model.EqSpaceId));
					if(!string.IsNullOrEmpty(model.PointId))
					{
						strSql +=" AND PointId != '"+EscapeSqlText(model.PointId)+"'" ;
					}
					
					DataTable csArr = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
					if(csArr.Rows.Count > 0){
						return String.Format(_resultMsgTemplate, "false", "设备空间已被使用,请重新选择!", "");
					}
				}
				
				// An empty PointId means a new point. It gets a new GUID, the add procedure, and
				// creator and time stamps.
				if(string.IsNullOrEmpty(model.PointId))
				{
					proc = "Proc_Tb_CP_Point_ADD";
					
					model.PointId = Guid.NewGuid().ToString();
					model.AddUserId = bp.LoginUserCode;
					model.AddTime = DateTime.Now;
				}
				
				// The stored SysPointId is read before the procedure runs. Read afterwards, it
				// would already equal the new value, and a changed system point would never be
				// detected.
				strSql = string.Format(@"SELECT TOP 1 SysPointId,QRCodesPath FROM Tb_CP_Point WHERE ISNULL(IsDelete,0)=0 AND PointId='{0}'",EscapeSqlText(model.PointId));

                var dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];

				new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure(proc,Help.GetParameter(model), out result);
				// The flag defaults to true, so a new point, which has no stored row, always gets
				// its check items generated.
				bool isModifySysPoint=true;
				if(dt.Rows.Count > 0){
					if(model.SysPointId==dt.Rows[0]["SysPointId"].ToString())
						isModifySysPoint=false;
					else
						isModifySysPoint=true;
				}
				
				if(isModifySysPoint){
					//修改通用点位时，更新通用点位关联的通用检查项信息
					
					//获得项目所属业态类型
					strSql = string.Format("SELECT TOP 1 ProjectType FROM Tb_CP_ProjectTypeSettings WHERE CommId='{0}'",EscapeSqlText(model.CommId));
						
					// When the community has no project type setting, GetSingle returns null and
					// an empty type is passed to the filter procedure.
					object objProjectType = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql);
					string strProjectType = "";
					if(objProjectType!=null){
						strProjectType = objProjectType.ToString();
					}
					
					// Existing check items for the point are hard-deleted. In the same batch an
					// empty schema table is fetched to receive the new rows.
					strSql = String.Format(@"DELETE Tb_CP_PointObject WHERE PointId='{0}';SELECT * FROM Tb_CP_PointObject WHERE  1<>1 ",EscapeSqlText(model.PointId));
					DataTable dtPointObjectNew = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];

                    // Returns the system check items for this project type and system point. Each
                    // one becomes a project check item.
                    strSql = "EXEC Proc_Tb_CP_SysPointObject_Filter '" + EscapeSqlText(strProjectType) + "','" + EscapeSqlText(model.SysPointId) + "','',''";
					DataTable dtSysPointObject = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
						
					foreach (DataRow row1 in dtSysPointObject.Rows)
					{
						DataRow rowNow = dtPointObjectNew.NewRow();
						
						rowNow["ObjId"] = Guid.NewGuid().ToString();//项目关联检查项-主键ID
						rowNow["SysObjId"] = row1["SysObjId"].ToString();//通用检查项id
						rowNow["SysPointId"] = model.SysPointId;//通用点位ID
						rowNow["AddUserId"] = bp.LoginUserCode;//当前登录账户
						rowNow["AddTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						
						rowNow["PointId"] = model.PointId;//项目点位主键ID
						rowNow["CommId"] = model.CommId;//小区ID
						rowNow["IsDelete"] = 0;//删除
						
						dtPointObjectNew.Rows.Add(rowNow);
					}
						
						
					using (SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
					{
						using (SqlBulkCopy sqlBC = new SqlBulkCopy(conn))
						{
							conn.Open();
							sqlBC.DestinationTableName = "Tb_CP_PointObject";
							// BatchSize follows the row count. With zero rows it stays 0, which
							// SqlBulkCopy treats as a single batch.
							sqlBC.BatchSize = dtPointObjectNew.Rows.Count;
							sqlBC.WriteToServer(dtPointObjectNew);
						}
					}
						
				}

			}
			catch{
				// Any failure, including after the procedure ran, reports result 0 and "程序异常!".
				result = 0;
				resultMsg = "程序异常!";
			}

			return this.ResultMsg(result > 0, resultMsg);
		}

        /// <summary>
        /// 删除项目点位表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string DelProjectPoint(DataRow row) 
		{
			int result = 0;
			string resultMsg = "";
			string strSql = "";

			try
			{
				//获取需要更新的ID
				string idList =string.Join("','", EscapeSqlText(row["idList"]).Trim(',').Split(','));
				//获得sql语句
				strSql=" UPDATE [Tb_CP_Point] SET IsDelete=1,DelTime=GETDATE(),DelUserId='"+bp.LoginUserCode+"' WHERE PointId IN('"+idList+"')";
				
				//判断是否被模板引用
				string strSqlTemp = @"SELECT PlanName FROM (SELECT cp.PlanName FROM dbo.Tb_CP_PlanPoint pp LEFT JOIN dbo.Tb_CP_Plan cp ON pp.PlanId=cp.PlanId WHERE ISNULL(cp.IsDelete,0)=0 AND pp.PointId IN('" + idList + "') UNION ALL SELECT cp.PlanName FROM dbo.Tb_CP_PlanPoint_Ambient pp LEFT JOIN dbo.Tb_CP_Plan_Ambient cp ON pp.PlanId=cp.PlanId WHERE ISNULL(cp.IsDelete,0)=0 AND pp.PointId IN('" + idList + "') UNION ALL SELECT cp.PlanName FROM dbo.Tb_CP_PlanPoint_PublicArea pp LEFT JOIN dbo.Tb_CP_Plan_Patrol cp ON pp.PlanId=cp.PlanId WHERE ISNULL(cp.IsDelete,0)=0 AND pp.PointId IN('" + idList + "') UNION ALL SELECT cp.PlanName FROM dbo.Tb_CP_PlanPoint_Safe pp LEFT JOIN dbo.Tb_CP_Plan_Safe cp ON pp.PlanId=cp.PlanId WHERE ISNULL(cp.IsDelete,0)=0 AND pp.PointId IN('" + idList + "'))_t GROUP BY PlanName";
				
				DataTable dtPlanName = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSqlTemp).Tables[0];
				if(dtPlanName.Rows.Count>0){
					string strPlanName = "";
					for (int i = 0; i < dtPlanName.Rows.Count; i++)
					{
						// Distinct plan names are joined with "、", leaving one trailing separator
						// before the message text.
						strPlanName +=dtPlanName.Rows[i][0].ToString()+"、";
					}
					resultMsg = "以下模板："+strPlanName+"引用了选中点位，无法删除！";
					result=0;
				}else{
					result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
				}
			

			}
			catch{
				resultMsg = "程序异常!";
			}

			return this.ResultMsg(result > 0, resultMsg);
		}

        /// <summary>
        /// 批量导入点位数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string SavePointObjectImport(DataRow row)
		{
			string strResult = string.Empty;
			string strSql = string.Empty;
			string commId = row["CommID"].ToString();
			
			DataTable dtSource = new System.Data.DataTable();
			DataRow[] foundRows = null;
    		try
            {
                // The sheet name is wrapped in brackets, with "]" doubled so it stays part of the
                // name.
                strSql = "SELECT * FROM [" + row["TableName"].ToString().Replace("]", "]]") + "]";
                
                //获取Excel连接
                string connStr = AppGlobal.GetExcelVersionConnection(row["FilePath"].ToString());
                OleDbConnection conn = new OleDbConnection(connStr);
                OleDbDataAdapter sda = new OleDbDataAdapter(strSql, conn);
                // Fill opens and closes the connection itself when it is closed, so no explicit
                // Open is needed.
                sda.Fill(dtSource);
            }
            catch
            {
                strResult = "上传的Excel文件错误!";
                return strResult;
            }
			
			// The sheet must have exactly seven columns, otherwise the template is rejected before
			// any database work.
			if (dtSource.Columns.Count != 7)
            {
                return  "模版错误,请重新下载模版!";
            }

			
			try
            {
								
				strSql = "SELECT * FROM Tb_CP_Point WHERE 1<>1";
				DataTable dtPoint = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
				strSql = "SELECT * FROM Tb_CP_PointObject WHERE  1<>1";
				DataTable dtPointObject = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];

				// New Sort values continue from the highest Sort in the whole table, not per
				// community. For example, a max of 12 gives 13, 14 and so on to the accepted rows.
				strSql = "SELECT ISNULL(MAX(Sort),0) FROM Tb_CP_Point";
				int sortCount = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(strSql).ToString());
				
				string strID=Guid.NewGuid().ToString();
				string QRCodesPath = string.Empty;
				string SysPointId = string.Empty;
				string SysObjId = string.Empty;
				
				string EqSpaceId = string.Empty;

				strSql = "SELECT SysPointId,PointName,TaskType,TaskTypeName FROM View_Tb_CP_SysPointList WHERE ISNULL(IsDelete, 0) = 0";
				DataTable dtSysPoint = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql).Tables[0];

				strSql = "SELECT ID,Name FROM Tb_CP_Dictionary WHERE ISNULL(IsDelete, 0) = 0 AND DType='任务类型'";
				DataTable dtDictionary = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql).Tables[0];

				strSql = "SELECT RegionalID,RegionalPlace FROM Tb_HSPR_IncidentRegional WHERE  ISNULL(IsDelete, 0) = 0 AND CommID='"+EscapeSqlText(commId)+"'";
				DataTable dtPublicArea = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql).Tables[0];

				strSql = "SELECT SpaceId,SpaceName FROM Tb_EQ_Space WHERE  ISNULL(IsDelete, 0) = 0 AND CommID='" + EscapeSqlText(commId) + "' ";
				DataTable dtPointEqSpace = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql).Tables[0];

				// FOR XML PATH('') concatenates ",id" for every point in the community that
				// already holds a space, giving text such as ",s1,s2". The result is null when
				// there are none.
				strSql = "SELECT  ','+ EqSpaceId  FROM Tb_CP_Point WHERE ISNULL(IsDelete, 0) = 0 AND CommID='" + EscapeSqlText(commId) + "' AND ISNULL(EqSpaceId,'') <> ''  FOR XML PATH('')";
				object EqSpaceObj = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(strSql);
				string EqSpaceAll = string.Empty;
				if (EqSpaceObj == null) EqSpaceAll = string.Empty; else EqSpaceAll = EqSpaceObj.ToString();
								
				int rowindex = 0;
				foreach (DataRow sourceRow in dtSource.Rows)
				{
					
					//判断是否为空行
					if (Help.GetIsRowEmpty(dtSource, sourceRow, 5)) continue;//如果是空行，不导入
					
                    DataRow noewrow = dtPoint.NewRow();
					// Reported row number = zero-based index + 2, counting the header row. The
					// first data row is reported as row 2.
					rowindex = dtSource.Rows.IndexOf(sourceRow) + 2;
					// A missing required value sets strResult, but the later checks still run.
					// When several fail, the message reported is the last one set for that row.
					if (Help.GetFormatString(sourceRow, "点位编号").Length == 0)
                    {
                        strResult = "[点位编号]列为必填项,系统检测到导入的数据中存在空值,导入失败！";
                    }
                    else
                    {
                        noewrow["PointCode"] = Help.GetFormatString(sourceRow, "点位编号");
                    }

					if (Help.GetFormatString(sourceRow, "点位名称").Length == 0)
                    {
                        strResult = "[点位名称]列为必填项,系统检测到导入的数据中存在空值,导入失败！";
                    }
                    else
                    {
                        noewrow["PointName"] = Help.GetFormatString(sourceRow, "点位名称");
                    }

					if (Help.GetFormatString(sourceRow, "点位地址").Length == 0)
                    {
                        strResult = "[点位地址]列为必填项,系统检测到导入的数据中存在空值,导入失败！";
                    }
                    else
                    {
                        noewrow["Addr"] = Help.GetFormatString(sourceRow, "点位地址");
                    }

					//通用点位
					if (Help.GetFormatString(sourceRow, "通用点位").Length == 0)
                    {
                        strResult = "[通用点位]列为必填项,检测到导入的数据中存在空值,导入失败!";
                    }
                    else
                    {
						// A system point is matched by name in the preloaded table, and the first
						// match supplies both SysPointId and TaskType.
						foundRows =dtSysPoint.Select("PointName='" + Help.GetFormatString(sourceRow, "通用点位") + "'");
						if (foundRows.Length == 0)
                        {
                            strResult = "[通用点位]列数据为[" + Help.GetFormatString(sourceRow, "通用点位") + "]在系统中不存在,导入失败!";
                        }
						else
						{
							noewrow["SysPointId"] = foundRows[0]["SysPointId"].ToString();
							noewrow["TaskType"] = foundRows[0]["TaskType"].ToString();
							
						}
                    }
					
					//报事公区
					if (Help.GetFormatString(sourceRow, "报事公区").Length == 0)
                    {
                        strResult = "[报事公区]列为必填项,检测到导入的数据中存在空值,导入失败!";
                    }
                    else
                    {
						foundRows =dtPublicArea.Select("RegionalPlace='" + Help.GetFormatString(sourceRow, "报事公区") + "'");
						if (foundRows.Length == 0)
                        {
                            strResult = "[报事公区]列数据为[" + Help.GetFormatString(sourceRow, "报事公区") + "]在系统中不存在,导入失败!";
                        }
						else
						{
							noewrow["PublicArea"] = foundRows[0]["RegionalID"].ToString();
						}
                    }
					
					
					//设备空间
					if (Help.GetFormatString(sourceRow, "设备空间").Length > 0)
					{	
						foundRows =dtPointEqSpace.Select("SpaceName='" + Help.GetFormatString(sourceRow, "设备空间") + "'");
						if (foundRows.Length == 0)
						{
							strResult = "[设备空间]列数据为[" + Help.GetFormatString(sourceRow, "设备空间") + "]在系统中不存在,导入失败!";
						}
						else
						{
							EqSpaceId = foundRows[0]["SpaceId"].ToString();
							
							// A space is rejected if it already appears in the accumulated list.
							// Appending accepted IDs also stops two rows in the same file from
							// claiming one space.
							if ( EqSpaceAll.IndexOf(EqSpaceId) > -1)
							{
								strResult = "[设备空间]列数据为[" + Help.GetFormatString(sourceRow,"设备空间") + "]已被其他点位占用,导入失败!";
							}else{
								EqSpaceAll +=","+EqSpaceId;
								noewrow["EqSpaceId"] = EqSpaceId ;
							}
							
							
						}
					}
					
					
					
					// Only a fully valid row is stamped and added. The first invalid row ends the
					// loop, so no rows are written when any row fails.
					if (string.IsNullOrWhiteSpace(strResult))
					{
						strID = Guid.NewGuid().ToString();
						sortCount++;
						
						noewrow["PointId"] = strID;
                        noewrow["CommId"] = commId;
						noewrow["QRCodesPath"] = QRCodesPath;
						noewrow["IsDelete"] = 0;

                        noewrow["AddUserId"] = bp.LoginUserCode;
                        noewrow["AddTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						noewrow["Sort"] = sortCount;
						noewrow["Remark"] = Help.GetFormatString(sourceRow,"备注");
						dtPoint.Rows.Add(noewrow);
					}
					else
					{
						break;
					}
					
				}

				// The error is prefixed with the failing row number, for example "第5行[点位名称]列…".
				if (!string.IsNullOrWhiteSpace(strResult)) return $"第{rowindex}行" + strResult;
				if (dtPoint.Rows.Count == 0)
				{
					return "模版数据不完善,必须填写一行以上有效数值,请完善数据!";
				}
				
				else
				{
					//获得项目所属业态类型
					strSql = "SELECT TOP 1 ProjectType FROM Tb_CP_ProjectTypeSettings WHERE CommId='" + EscapeSqlText(commId) + "'";
			
					object objProjectType = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql);
					string strProjectType = "";
					if(objProjectType!=null){
						strProjectType = objProjectType.ToString();
					}
					
					// An empty system point ID fetches all system check items for the project type
					// once. Items are then matched to each imported point locally.
					strSql = "EXEC Proc_Tb_CP_SysPointObject_Filter '" + EscapeSqlText(strProjectType) + "','','',''";
					DataTable dtSysPointObject = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
					
					foreach (DataRow row1 in dtPoint.Rows)
					{
						SysPointId = row1["SysPointId"].ToString();
						foundRows =dtSysPointObject.Select("SysPointId='" + SysPointId + "'");
						if (foundRows.Length > 0)
                        {
                            foreach (DataRow objectRow in foundRows)
                            {
								SysObjId = objectRow["SysObjId"].ToString();
								DataRow noewrow = dtPointObject.NewRow();

								noewrow["ObjId"] = Guid.NewGuid().ToString();//项目关联检查项-主键ID
                                noewrow["SysObjId"] = SysObjId;//通用检查项id
                                noewrow["SysPointId"] = SysPointId;//通用点位ID
                                noewrow["AddUserId"] = bp.LoginUserCode;//当前登录账户
                                noewrow["AddTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								
								noewrow["PointId"] = row1["PointId"].ToString();
                                noewrow["CommId"] = commId;
                                noewrow["IsDelete"] = 0;//删除
								dtPointObject.Rows.Add(noewrow);
                            }
                        }
                        
						
					}
					
					// Both bulk copies share one connection opened inside the scope. If anything
					// throws before Complete, neither the points nor the check items are kept.
					using (TransactionScope scope = new TransactionScope()){
						using (SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
						{
							using (SqlBulkCopy sqlBC = new SqlBulkCopy(conn))
							{
								conn.Open();
								sqlBC.DestinationTableName = "Tb_CP_Point";
								sqlBC.BatchSize = dtPoint.Rows.Count;
								sqlBC.WriteToServer(dtPoint);

								sqlBC.DestinationTableName = "Tb_CP_PointObject";
								sqlBC.BatchSize = dtPointObject.Rows.Count;
								sqlBC.WriteToServer(dtPointObject);
								sqlBC.Close();
								
								scope.Complete();
								
								// Success is reported as lowercase "true", unlike the ResultMsg
								// output used elsewhere.
								strResult = true.ToString().ToLower();
							}
						}
					}
					
				}

                
			}
			catch
			{
				strResult = "程序错误!";
			}

			return strResult;
		}
		
		/// <summary>
        /// 批量导入点绑定数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
		private string BindImportPointTemplate(DataRow row){
			string sql = "";
			DataTable dtSource = new System.Data.DataTable();
			try
            {
                sql = "SELECT TOP 50 * FROM [" + AppGlobal.ChkStr(row["TableName"].ToString()) + "]";

                //获取Excel连接
                string connStr = AppGlobal.GetExcelVersionConnection(row["FilePath"].ToString());
                OleDbConnection conn = new OleDbConnection(connStr);
                OleDbDataAdapter sda = new OleDbDataAdapter(sql, conn);
                sda.Fill(dtSource);
            }
            catch
            {
                sql = "上传的Excel文件错误!";
                return sql;
            }
			return JSONHelper.DataTableToEasyUiJson(dtSource);
		}

        /// <summary>
        /// 检查项列表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetListProjectPointObject(DataRow row)
		{
			string strSql = " EXEC Proc_Tb_CP_PointObject_Filter '"+EscapeSqlText(Help.GetFormatString(row,"PointId"))+"','"+EscapeSqlText(Help.GetFormatString(row,"CommType"))+"','"
				+ EscapeSqlText(Help.GetFormatString(row, "ObjName")) + "' ";
			DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
			return JSONHelper.DataTableToEasyUiJson(dt);
		}

        /// <summary>
        /// 删除项目检查项
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string DelProjectPointObject(DataRow row) 
		{
			int result = 0;
			string resultMsg = "";
			string strSql = "";

			try
			{
				//获取需要更新的ID
				string idList =string.Join("','", EscapeSqlText(row["idList"]).Trim(',').Split(','));
				//获得sql语句
				strSql=" UPDATE [Tb_CP_PointObject] SET IsDelete=1,DelTime=GETDATE(),DelUserId='"+bp.LoginUserCode+"' WHERE ObjId IN('"+idList+"')";
				
				result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

			}
			catch{
				resultMsg = "程序异常!";
			}

			return this.ResultMsg(result > 0, resultMsg);
		}

        /// <summary>
        /// 保存项目检查项
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveProjectPointObject(DataRow row)
		{
			int result = 0;
			string resultMsg = "";
			string strSql = string.Empty;

			try
			{
				//获取已经选择的检查项
				string[] idList = row["idList"].ToString().Trim(',').Split(',');

				//获取已经存在的检查项
				strSql =string.Format("SELECT SysObjId FROM Tb_CP_PointObject WHERE ISNULL(IsDelete, 0) = 0 AND PointId ='{0}'",EscapeSqlText(row["PointId"]));
				DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
				foreach (string s in idList)
				{
					
					// Existence is tested against the rows loaded once above, so duplicate IDs
					// within the same selection each produce an insert.
					if (dt.Select("SysObjId='" + s + "'").Length == 0)
					{
						strSql += string.Format(" INSERT Tb_CP_PointObject([ObjId],CommId,PointId,SysPointId,SysObjId,AddUserId,AddTime,IsDelete) VALUES(NEWID(),'{0}','{1}','{2}','{3}','{4}',GETDATE(),0) "
						, EscapeSqlText(row["CommID"]),EscapeSqlText(row["PointId"]),EscapeSqlText(row["SysPointId"]),EscapeSqlText(s),bp.LoginUserCode);
					}
				}
				result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
				// result is forced to 1, so any call that reaches this line reports success
				// whatever the row count, including when every item already existed.
				result = 1;

			}
			catch{
				resultMsg = "程序异常!";
			}

			return this.ResultMsg(result > 0, resultMsg);
		}
		
		//对话框通用点位查询
		/*
		* json [{"CommType":"1","TaskType":"ddd","PointName":"ddd"}]
		*/
		public string GetListDialogSysPointFilter(DataRow row)
		{
			// Passes CommType, TaskTypeName and PointName as the procedure's three arguments. Any
			// missing column in the row throws.
			string sql = string.Format("EXEC Proc_Tb_CP_SysPoint_Filter '{0}','{1}','{2}'", EscapeSqlText(row["CommType"]),EscapeSqlText(row["TaskTypeName"]),EscapeSqlText(row["PointName"]));
			
			DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
			return JSONHelper.DataTableToEasyUiJson(dt);
		}
		
		//对话框通用检查项查询
		/*
		* json [{"CommType":"1","SysPointId":"4bc1cd92-63f6-4596-8e50-fa429a158f81","ObjName":"ddd"}]
		*/
		public string GetListDialogSysPointObjectFilter(DataRow row)
		{
			// The third procedure argument is always blank here. Only CommType, SysPointId and
			// ObjName are supplied.
			string sql = string.Format("EXEC Proc_Tb_CP_SysPointObject_Filter '{0}','{1}','','{2}'", EscapeSqlText(row["CommType"]),EscapeSqlText(row["SysPointId"]),EscapeSqlText(row["ObjName"]));
			
			DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
			return JSONHelper.DataTableToEasyUiJson(dt);
		}

		/*
		根据小区ID获得小区业态类型
		*/
		public string GetModelCommType(DataRow row) {
			string sql = @"SELECT TOP 1 * FROM  Tb_CP_ProjectTypeSettings WHERE ISNULL(IsDelete,0)=0 AND CommID = '" + EscapeSqlText(row["CommID"]) + "'";

			DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
			if(dt.Rows.Count > 0){
				return JSONHelper.ToJsonRow(dt.Rows[0]);
			} else return "{}";
		}
	}
}
