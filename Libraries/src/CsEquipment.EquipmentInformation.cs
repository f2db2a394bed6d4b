/*
 * Serves equipment-ledger operations to a front end: each public method takes one DataRow of
 * request fields, reads or writes equipment records or one of their related tables, and returns a
 * string, usually JSON. Most reads start a filter with " AND ISNULL(IsDelete,0) = 0", append
 * optional " AND ..." clauses from the row, and pass it to BaseGetData.GetList with a view name,
 * page, page size, sort column and key column. They then serialize table 0 either as a plain table
 * or as an EasyUI grid. Deletes built as SQL here mark rows with IsDelete=1 plus a user and time
 * instead of removing them. Saves fill a shared model field from the row and branch on OpType;
 * many methods also write the shared PageCount, Counts and SQLConnStr fields, so calls on one
 * instance share that state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    public partial class CsEquipment : PubInfo
    {
        #region 设备清单
        #region 删除设备
        /// <summary>
        /// Marks one or more equipments and their drawing, accessory card, event chronicle and
        /// status rows as deleted in a single command batch. Returns "true" on success or the
        /// exception message on failure, so callers must compare against "true" rather than expect
        /// an exception.
        /// </summary>
        public string DelEquipmentInformation(DataRow Row)
        {
            try
            {
                // Indexing sits inside the try, so a row with no "Ids" column yields the returned
                // exception message rather than a throw.
                string ids = Row["Ids"].ToString();
                string strSql = "";
                // When Ids is empty the IN lists below end up as "in ()", the batch fails at the
                // server, and the catch returns that error text.
                if (!string.IsNullOrEmpty(ids))
                {
                    // Typographic quotes are turned into ASCII apostrophes first so QuoteIdList
                    // can spot items the client already quoted; "‘A1’,‘B2’" becomes "'A1','B2'".
                    ids = ids.Replace('‘', '\'').Replace('’', '\'');
                    ids = QuoteIdList(ids);
                }
                //更新设备清单表
                strSql += " update Tb_Eq_Equipment set IsDelete=1,DelTime=getdate(),DelUserId='" + bp.LoginUserCode + "' where EquipmentId in (" + ids + ");";
                //更新相关设备的基本卡相关附表信息
                strSql += " update Tb_EQ_EInformation set IsDelete = 1, DelTime = getdate(), DelUserId = '" + bp.LoginUserCode + "' where EquipmentId in (" + ids + ");";
                // The child rows of the same equipments are marked in the same batch, so the
                // filtered child lists below, which all exclude IsDelete rows, stop showing them
                // together with the parent.
                strSql += " update Tb_Eq_AccessoriesCard set IsDelete = 1, DelTime = getdate(), DelUserId = '" + bp.LoginUserCode + "' where EquipmentId in (" + ids + ");";
                strSql += " update Tb_Eq_EventChronicle set IsDelete = 1, DelTime = getdate(), DelUserId = '" + bp.LoginUserCode + "' where EquipmentId in (" + ids + ");";
                strSql += " update Tb_Eq_EquipmentStatus set IsDelete = 1, DelTime = getdate(), DelUserId = '" + bp.LoginUserCode + "' where EquipmentId in (" + ids + ");";
                // This uses PubConstant.PrivateConnectionString, while the list reads below query
                // through Bp.LoginSQLConnStr.
                DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                // All five UPDATEs travel as one command text in a single Query call; the DataSet
                // it returns is not used.
                helper.Query(strSql);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// Normalizes a comma-separated id list into SQL string literals: each item is trimmed, one
        /// surrounding pair of apostrophes is removed, inner apostrophes are doubled, and the item
        /// is re-wrapped. Example: " 'A1', B'2 " splits to " 'A1'" and " B'2 ", giving
        /// "'A1','B''2'". Empty items become '' and duplicates are kept.
        /// </summary>
        private static string QuoteIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string v = parts[i].Trim();
                // The length check keeps a lone "'" from reaching Substring(1, -1), which would
                // throw; a single apostrophe instead falls through and becomes "''''".
                if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                {
                    v = v.Substring(1, v.Length - 2);
                }
                parts[i] = "'" + v.Replace("'", "''") + "'";
            }
            return string.Join(",", parts);
        }
        #endregion

        #region 获取设备清单
        /// <summary>
        /// Returns at most one equipment row (page 1, size 1) as a plain JSON table. Without an
        /// EquipmentId the filter only drops deleted rows, so the first non-deleted row in the
        /// AddTime order comes back.
        /// </summary>
        public string GetEquipmentInformationById(DataRow Row)
        { 
             string strWhere = " AND ISNULL(IsDelete,0) = 0";
             // Columns.Contains is checked before indexing so callers may omit the column without
             // an exception.
             if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
             {
                 strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
             }
             string viewName = "View_Tb_Eq_EquipmentFilter";
             // PageCount and Counts are class fields receiving GetList's totals; this method does
             // not use them.
             DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), 1, 1, "AddTime", 0, viewName, "EquipmentId");
             string ret = JSONHelper.FromDataTable(facRet.Tables[0]);
             return ret;
        }
        #endregion
        #endregion

        #region 设备参数
        #region 获取设备参数(添加基本卡   参数)
        /// <summary>
        /// Lists every parameter definition for the equipment's rank in Sort order, each with the
        /// equipment's saved Content or '' when none exists. Row["Id"] is the equipment id and has
        /// apostrophes doubled. If the equipment is missing or deleted, the RankId subquery yields
        /// NULL, nothing matches, and the result is an empty table.
        /// </summary>
        public string GetEquipmentParameterSetting(DataRow Row)
        {
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            string id = Row["Id"].ToString().Replace("'", "''");
            // The LEFT JOIN keeps definitions that have no saved value, and the IsDelete and
            // EquipmentId tests sit in the ON clause so they limit only the joined values and do
            // not drop definitions.
            string sql = "SELECT ps.Id,ps.Sort,ps.RowName,ps.RowType,ps.IsRequired,ps.RowRemark,isnull(ep.Content,'') Content FROM dbo.Tb_Eq_ParameterSetting ps LEFT JOIN dbo.Tb_Eq_EquipmentParameter ep ON ps.Id = ep.ParameterId AND ISNULL(ep.IsDelete,0)= 0 AND\u3000ep.EquipmentId = '" + id + "' WHERE ps.RankId = (SELECT TOP 1 RankId FROM dbo.Tb_Eq_Equipment WHERE EquipmentId = '" + id + "' AND ISNULL(IsDelete,0)= 0) AND ISNULL(ps.IsDelete,0)= 0 ORDER BY ps.Sort";
            DataSet facRet = helper.Query(sql);
            string ret = JSONHelper.FromDataTable(facRet.Tables[0]);
            return ret;
        }
        #endregion

        #region 保存[设备参数]
        /// <summary>
        /// Saves parameter values through a stored procedure: the "Json" field is parsed into a
        /// DataTable whose columns come from the JSON, and the result is the first cell of the
        /// procedure's first table. If the procedure returns no rows, Rows[0] throws and nothing
        /// here catches it.
        /// </summary>
        public string SaveEquipmentParameter(DataRow Row)
        {
            string orderJson = Row["Json"].ToString();
            DataTable dtOrder = JSONHelper.JsonToDataTable(orderJson);

            // A DataTable value makes ADO.NET send @dt as a table-valued parameter.
            SqlParameter[] parm ={
                                    new SqlParameter("@dt",dtOrder),
                                    new SqlParameter("@Id",Row["Id"].ToString()),
                                    new SqlParameter("@UserCode",bp.LoginUserCode)

                                    };
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            string returnString = helper.RunProcedure("Proc_Eq_SaveEquipmentParameter", parm, "ds").Tables[0].Rows[0][0].ToString();
            return returnString;
        }
        #endregion
        #endregion

        #region 设备图纸
        #region 获取设备图纸(添加基本卡 图纸)
        /// <summary>
        /// Pages drawing rows for one equipment, optionally narrowed to one DataType, and returns
        /// EasyUI grid JSON sorted by Sort with Id as key.
        /// </summary>
        public string GetEquipmentEInformationList(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("DataType") && !string.IsNullOrEmpty(Row["DataType"].ToString()))
            {
                strWhere += " AND DataType = '" + AppGlobal.StrToStr(Row["DataType"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_GetEInformationList";
            // "page" and "rows" are read with no Contains check; a missing column, DBNull or
            // non-numeric text throws here instead of falling back to a default.
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, viewName, "Id");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion

        #region 删除设备图纸数据
        /// <summary>
        /// Marks one drawing deleted by Id, doubling apostrophes in the value; returns "true" or
        /// the exception message.
        /// </summary>
        public string DelEquipmentEInformation(DataRow Row)
        {
            try
            {
                string getSql = "UPDATE Tb_Eq_EInformation set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where Id='" + Row["Id"].ToString().Replace("'", "''") + "'";
                DbHelperSQLP helper = new DbHelperSQLP(bp.LoginSQLConnStr);
                helper.ExecuteSql(getSql);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion
        #region 修改设备图纸
        /// <summary>
        /// Copies the row into the shared ModelEInformation, then inserts when OpType is exactly
        /// "insert" and updates otherwise. No key is generated on insert, so the Id that FillModel
        /// copied is used as is. There is no try, so failures propagate, and any normal return is
        /// "true".
        /// </summary>
        public string SaveEquipmentEInformation(DataRow Row)
        {
                AppGlobal.FillModel(Row, ModelEInformation);
                // The comparison is exact and case-sensitive; "Insert" or an empty OpType takes
                // the update branch.
                if (Row["OpType"].ToString() == "insert")
                {
                    ModelEInformation.AddUserId = bp.LoginUserCode;
                    ModelEInformation.AddTime = DateTime.Now;
                    BllEInformation.Add(ModelEInformation);
                }
                else
                {
                    ModelEInformation.OperationUserId = bp.LoginUserCode;
                    ModelEInformation.OperationTime = DateTime.Now;
                    BllEInformation.Update(ModelEInformation);
                }
           
            return "true";
        }
        #endregion
        #region 根据Id获取设备图纸
        /// <summary>
        /// Returns one drawing by Id as a plain table; without an Id it returns the first
        /// non-deleted drawing in Sort order.
        /// </summary>
        public string GetEquipmentEInformationById(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                strWhere += " AND Id = '" + AppGlobal.StrToStr(Row["Id"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_GetEInformationList";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), 1, 1, "Sort", 0, viewName, "Id");
            string ret = JSONHelper.FromDataTable(facRet.Tables[0]);
            return ret;
        }
        #endregion
        #endregion

        #region 设备配件
        #region 获取设备配件(添加基本卡 配件卡)
        /// <summary>
        /// Pages accessory cards for one equipment as EasyUI grid JSON, keyed by CardId and sorted
        /// by Sort.
        /// </summary>
        public string GetEquipmentAccessoriesCardList(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_AccessoriesCardFilter";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, viewName, "CardId");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion
        #region 删除设备配件信息
        /// <summary>
        /// Marks one accessory card deleted by CardId; returns "true" or the exception message.
        /// </summary>
        public string DelEquipmentAccessoriesCard(DataRow Row)
        {
            try
            {

                string getSql = "UPDATE Tb_Eq_AccessoriesCard set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where CardId='" + Row["CardId"].ToString().Replace("'", "''") + "'";
                DbHelperSQLP helper = new DbHelperSQLP(bp.LoginSQLConnStr);
                helper.ExecuteSql(getSql);

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        #endregion
        #region 修改设备配件
        /// <summary>
        /// Same insert/update branching as the drawing save, using ModelAccessoriesCard and
        /// BllAccessoriesCard.
        /// </summary>
        public string SaveEquipmentAccessoriesCard(DataRow Row)
        { 
                AppGlobal.FillModel(Row, ModelAccessoriesCard);
                if (Row["OpType"].ToString() == "insert")
                {
                    // A fresh GUID replaces any CardId copied from the row, so the client cannot
                    // choose the key of a new card.
                    ModelAccessoriesCard.CardId = Guid.NewGuid().ToString();
                    ModelAccessoriesCard.AddUserId = bp.LoginUserCode;
                    ModelAccessoriesCard.AddTime = DateTime.Now;
                    BllAccessoriesCard.Add(ModelAccessoriesCard);
                }
                else
                {
                    ModelAccessoriesCard.OperationUserId = bp.LoginUserCode;
                    ModelAccessoriesCard.OperationTime = DateTime.Now;
                    BllAccessoriesCard.Update(ModelAccessoriesCard);
                }
                return "true";
            
        }
        #endregion
        #region 根据Id获取设备配件
        /// <summary>
        /// Returns one accessory card by CardId; without it, the first non-deleted card in Sort
        /// order.
        /// </summary>
        public string GetEquipmentAccessoriesCardById(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CardId") && !string.IsNullOrEmpty(Row["CardId"].ToString()))
            {
                strWhere += " AND CardId = '" + AppGlobal.StrToStr(Row["CardId"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_AccessoriesCardFilter";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), 1, 1, "Sort", 0, viewName, "CardId");
            string ret = JSONHelper.FromDataTable(facRet.Tables[0]);
            return ret;
        }
        #endregion
        #endregion

        #region 大事记/设备履历
        #region 获取备件大事记(添加基本卡 备件大事记)
        /// <summary>
        /// Pages event chronicle rows for one equipment as EasyUI grid JSON, keyed by EventId and
        /// sorted by Sort.
        /// </summary>
        public string GetEquipmentEventChronicleList(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_EventChronicleFilter";

            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, viewName, "EventId");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion

        #region 删除 备件大事记
        /// <summary>
        /// Marks one event chronicle row deleted by EventId; returns "true" or the exception
        /// message.
        /// </summary>
        public string DelEquipmentEventChronicle(DataRow Row)
        {
            try
            {
                string getSql = "UPDATE Tb_Eq_EventChronicle set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where EventId='" + Row["EventId"].ToString().Replace("'", "''") + "'";
                DbHelperSQLP helper = new DbHelperSQLP(bp.LoginSQLConnStr);
                helper.ExecuteSql(getSql);

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion

        #region 修改 备件大事记
        /// <summary>
        /// Inserts with a new GUID EventId and the adding user and time, or updates with the
        /// operating user and time; exceptions propagate.
        /// </summary>
        public string SaveEquipmentEventChronicle(DataRow Row)
        {
                AppGlobal.FillModel(Row, ModelEventChronicle);
                if (Row["OpType"].ToString() == "insert")
                {
                    ModelEventChronicle.EventId = Guid.NewGuid().ToString();
                    ModelEventChronicle.AddUserId = bp.LoginUserCode;
                    ModelEventChronicle.AddTime = DateTime.Now;
                    BllEventChronicle.Add(ModelEventChronicle);
                }
                else
                {
                    ModelEventChronicle.OperationUserId = bp.LoginUserCode;
                    ModelEventChronicle.OperationTime = DateTime.Now;
                    BllEventChronicle.Update(ModelEventChronicle);
                }

            return "true";
        }
        #endregion
        #region 根据Id获取备件大事记
        /// <summary>
        /// Returns one event chronicle row by EventId; without it, the first non-deleted row in
        /// Sort order.
        /// </summary>
        public string GetEquipmentEventChronicleById(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("EventId") && !string.IsNullOrEmpty(Row["EventId"].ToString()))
            {
                strWhere += " AND EventId = '" + AppGlobal.StrToStr(Row["EventId"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_EventChronicleFilter";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), 1, 1, "Sort", 0, viewName, "EventId");
            string ret = JSONHelper.FromDataTable(facRet.Tables[0]);
            return ret;
        }
        #endregion
        #endregion

        #region 设备履历相关
        #region 设备调令记录
        /// <summary>
        /// Pages transfer records for one equipment, sorted by AddDate with sort flag 1. The id is
        /// read from the "EquiId" column but compared to the view's EquipmentId.
        /// </summary>
        public string EquipmentApprovalRecordList(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0 ";
            if (Row.Table.Columns.Contains("EquiId") && !string.IsNullOrEmpty(Row["EquiId"].ToString()))
            {
                strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquiId"].ToString().Trim()) + "'";
            }
            else
            {
                // With no equipment id the always-false "1=0" clause returns an empty grid instead
                // of every equipment's records.
                strWhere += " AND 1=0";
            }
            string viewName = "VIEW_Tb_Eq_EquimentChangeList";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddDate", 1, viewName, "Id");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion
        #region 设备巡视记录
        /// <summary>
        /// Gets the connection string from bp.GetBurstConnection with the row's CommID and stores
        /// it in the shared SQLConnStr field. The procedure receives the equipment id and paging
        /// values and does its own filtering and paging.
        /// </summary>
        public string EquipmentInspectionRecordList(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");

            //先将参数替换为存储过程参数对应类型的
            SqlParameter[] parm ={
                                    new SqlParameter("@EquipmentId",Row["EquipmentId"].ToString().Trim()),
                                    new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                                    new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))

                                    };
            DbHelperSQLP helper = new DbHelperSQLP(SQLConnStr);
            // RunProcedureEQ fills a DataSet under the name "RetDataSet", and that whole DataSet
            // is turned into grid JSON.
            DataSet ret = helper.RunProcedureEQ("Proc_Eq_RecordList_Inspection", parm, "RetDataSet");
            string facRep = JSONHelper.ToEasyUiGrid(ret);
            return facRep;
        }
        #endregion
        #region 设备维修记录
        /// <summary>
        /// Same shape as the inspection list, calling Proc_Eq_RecordList_Maintenance on the
        /// connection from bp.GetBurstConnection.
        /// </summary>
        public string EquipmentMaintenanceRecordList(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");

            //先将参数替换为存储过程参数对应类型的
            SqlParameter[] parm ={
                                    new SqlParameter("@EquipmentId",Row["EquipmentId"].ToString().Trim()),
                                    new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                                    new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))

                                    };
            DbHelperSQLP helper = new DbHelperSQLP(SQLConnStr);
            DataSet ret = helper.RunProcedureEQ("Proc_Eq_RecordList_Maintenance", parm, "RetDataSet");
            string facRep = JSONHelper.ToEasyUiGrid(ret);
            return facRep;
        }
        #endregion
        #region 设备消缺记录
        /// <summary>
        /// Pages incident records from View_Tb_Eq_TaskEquipmentIncident on the CommID-specific
        /// connection, sorted by CheckTime. Unlike the other lists, the filter starts empty, so no
        /// IsDelete clause is added.
        /// </summary>
        public string EquipmentIncidentRecordList(DataRow Row)
        {
            string strWhere ="";
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                // Here apostrophes are doubled directly instead of going through
                // AppGlobal.StrToStr.
                strWhere += " AND EquipmentId = '" + Row["EquipmentId"].ToString().Trim().Replace("'", "''") + "'";
            }
            string viewName = "View_Tb_Eq_TaskEquipmentIncident";

            DataSet facRet = new DataSet();
            // An empty connection string skips the query and returns a literal empty grid,
            // {"total":0,"rows":[]}.
            if (!string.IsNullOrEmpty(SQLConnStr))
                facRet = BaseGetData.GetList(SQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CheckTime", 0, viewName, "TaskIncidentId");
            else
                return "{\"total\":0,\"rows\":[]}";
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;

        }
        #endregion
        #endregion

        #region 设备外联单位
        #region 设备外联单位(外联单位列表)
        /// <summary>
        /// Pages external maintenance units with optional filters, sorted by AddTime with flag 1
        /// and using AddTime as the key column. Equality filters apply to equipment, unit id and
        /// nature, and substring filters apply to unit name, contract number and contract name.
        /// </summary>
        public string GetEquipmentExternalMaintenance(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("ExternalMaintenanceId") && !string.IsNullOrEmpty(Row["ExternalMaintenanceId"].ToString()))
            {
                // The request field ExternalMaintenanceId maps to the view's Id column.
                strWhere += " AND Id = '" + AppGlobal.StrToStr(Row["ExternalMaintenanceId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("MaintenanceUnit") && !string.IsNullOrEmpty(Row["MaintenanceUnit"].ToString()))
            {
                // Wrapping the value in % makes this a substring match; "Pump" matches any unit
                // name containing "Pump".
                strWhere += " AND MaintenanceUnit like '%" + AppGlobal.StrToStr(Row["MaintenanceUnit"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("MaintenanceNature") && !string.IsNullOrEmpty(Row["MaintenanceNature"].ToString()))
            {
                strWhere += " AND MaintenanceNature = '" + AppGlobal.StrToStr(Row["MaintenanceNature"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("ContractNo") && !string.IsNullOrEmpty(Row["ContractNo"].ToString()))
            {
                strWhere += " AND ContractNo like '%" + AppGlobal.StrToStr(Row["ContractNo"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("ContractName") && !string.IsNullOrEmpty(Row["ContractName"].ToString()))
            {
                strWhere += " AND ContractName like '%" + AppGlobal.StrToStr(Row["ContractName"].ToString().Trim()) + "%'";
            }
            string viewName = "View_Eq_EquipmentExternalMaintenance";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, viewName, "AddTime");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion
        #region 保存设备外联单位
        /// <summary>
        /// Passes every field as a string to Proc_Eq_SaveEquipmentExternalMaintenance, which
        /// decides between insert and update. Each listed column must exist in the row or the
        /// indexer throws. Dates go as text, so their conversion happens in SQL. The result is the
        /// first cell of the first returned table.
        /// </summary>
        public string SaveEquipmentExternalMaintenance(DataRow Row)
        {
            SqlParameter[] parm ={
                                    new SqlParameter("@ExternalMaintenanceId",Row["ExternalMaintenanceId"].ToString()),
                                    new SqlParameter("@EquipmentId",Row["EquipmentId"].ToString()),
                                    new SqlParameter("@MaintenanceUnit",Row["MaintenanceUnit"].ToString()),
                                    new SqlParameter("@MaintenanceNature",Row["MaintenanceNature"].ToString()),
                                    new SqlParameter("@Contacts",Row["Contacts"].ToString()),
                                    new SqlParameter("@ContactTel",Row["ContactTel"].ToString()),
                                    new SqlParameter("@ContractNo",Row["ContractNo"].ToString()),
                                    new SqlParameter("@ContractName",Row["ContractName"].ToString()),

                                    new SqlParameter("@ContractBegin",Row["ContractBegin"].ToString()),
                                    new SqlParameter("@ContractEnd",Row["ContractEnd"].ToString()),
                                    new SqlParameter("@SignedType",Row["SignedType"].ToString()),
                                    new SqlParameter("@ContractContent",Row["ContractContent"].ToString()),
                                    new SqlParameter("@Remark",Row["Remark"].ToString()),
                                    new SqlParameter("@UserCode",bp.LoginUserCode)

                                    };
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // An empty result set makes Rows[0] throw; nothing here catches it.
            string returnString = helper.RunProcedure("Proc_Eq_SaveEquipmentExternalMaintenance", parm, "ds").Tables[0].Rows[0][0].ToString();
            return returnString;
        }
        #endregion
        #region 关联设备(关联设备列表查询)
        /// <summary>
        /// Lists, in one page, the equipment linked to one external maintenance unit, leaving out
        /// the equipment given in EquipmentId. No IsDelete clause is added here.
        /// </summary>
        public string GetEquipmentJoinExternalMaintenance(DataRow Row)
        {
            string strWhere = "";
            if (Row.Table.Columns.Contains("ExternalMaintenanceId") && !string.IsNullOrEmpty(Row["ExternalMaintenanceId"].ToString()))
            {
                strWhere += " AND ExternalMaintenanceId = '" + AppGlobal.StrToStr(Row["ExternalMaintenanceId"].ToString().Trim()) + "'";
            }
            else
            {
                // Without a unit id the method returns an empty grid literal and never queries.
                return "{\"total\":0,\"rows\":[]}";
            }
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                strWhere += " AND EquipmentId <> '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
            }
            string viewName = "View_Eq_EquipmentJoinExternalMaintenance";
            // Page 1 with int.MaxValue rows asks GetList for every match in one page, sorted by
            // EquipmentName.
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(),1,int.MaxValue, "EquipmentName", 1, viewName, "EquipmentName");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion
        #region 删除外联单位信息
        /// <summary>
        /// Marks one external maintenance unit deleted. This table uses DeleteUserId and DeleteTime
        /// rather than DelUserId and DelTime. The method has no try, so errors propagate, and it
        /// returns "" rather than "true" on success.
        /// </summary>
        public string DelExternalMaintenance(DataRow Row)
        {
            string strSql = "UPDATE dbo.Tb_Eq_EquipmentExternalMaintenance SET IsDelete=1,DeleteUserId='"+Bp.LoginUserCode+"',DeleteTime=GETDATE() WHERE Id='"+AppGlobal.StrToStr(Row["ExternalMaintenanceId"].ToString().Trim())+"'";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.Query(strSql);
            return "";
        }
        #endregion
        #endregion

        #region 设备状态相关
        #region 获取设备状态(添加基本卡 设备状态)
        /// <summary>
        /// Pages status rows for one equipment as EasyUI grid JSON, sorted by BeginTime.
        /// </summary>
        public string GetEquipmentStatusList(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                strWhere += " AND EquipmentId = '" + AppGlobal.StrToStr(Row["EquipmentId"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_EquipmentStatusFilter";
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BeginTime", 0, viewName, "Id");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion
        #region 删除设备状态
        /// <summary>
        /// Passes the row's EquipmentId value to BllEquipmentStatus.Delete. New status rows get a
        /// GUID Id in SaveEquipmentStatus, so the key here and the key used on insert come from
        /// different fields.
        /// </summary>
        public string DelEquipmentStatus(DataRow Row)
        {
            try
            {
                BllEquipmentStatus.Delete(Row["EquipmentId"].ToString());

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion
        #region 修改设备状态
        /// <summary>
        /// Inserts with a new GUID Id and the adding user and time, or updates with the operating
        /// user and time; exceptions propagate and success returns "true".
        /// </summary>
        public string SaveEquipmentStatus(DataRow Row)
        {
            AppGlobal.FillModel(Row, ModelEquipmentStatus);
            if (Row["OpType"].ToString() == "insert")
            {
                ModelEquipmentStatus.Id = Guid.NewGuid().ToString();
                ModelEquipmentStatus.AddUserId = bp.LoginUserCode;
                ModelEquipmentStatus.AddTime = DateTime.Now;
                BllEquipmentStatus.Add(ModelEquipmentStatus);
            }
            else
            {
                ModelEquipmentStatus.OperationUserId = bp.LoginUserCode;
                ModelEquipmentStatus.OperationTime = DateTime.Now;
                BllEquipmentStatus.Update(ModelEquipmentStatus);
            }
            return "true";
        }
        #endregion
        #endregion

        #region 年度考核相关

        #region 年度考核修改
        /// <summary>
        /// Inserts with a new GUID ID, or updates using UpdateUserId and UpdateTime instead of the
        /// Operation fields the other saves use.
        /// </summary>
        public string SaveYearAssessmentRecord(DataRow Row)
        {
            AppGlobal.FillModel(Row, ModelYearAssessmentRecord);
            if (Row["OpType"].ToString() == "insert")
            {
                ModelYearAssessmentRecord.ID = Guid.NewGuid().ToString();
                ModelYearAssessmentRecord.AddUserId = bp.LoginUserCode;
                ModelYearAssessmentRecord.AddTime = DateTime.Now;
                // IsDelete is set to 0 so a new record passes the list's ISNULL(IsDelete,0)=0
                // filter whatever FillModel copied into it.
                ModelYearAssessmentRecord.IsDelete = 0;
                BllYearAssessmentRecord.Add(ModelYearAssessmentRecord);
            }
            else
            {
                ModelYearAssessmentRecord.UpdateUserId = bp.LoginUserCode;
                ModelYearAssessmentRecord.UpdateTime = DateTime.Now;
                BllYearAssessmentRecord.Update(ModelYearAssessmentRecord);
            }
            return "true";
        }
        #endregion

        #region 年度考核删除方法
        /// <summary>
        /// Passes the row's ID to BllYearAssessmentRecord.Delete; returns "true" or the exception
        /// message.
        /// </summary>
        public string DelYearAssessmentRecord(DataRow Row)
        {
            try
            {
                BllYearAssessmentRecord.Delete(Row["ID"].ToString());
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion

        #region 获取年度考核列表
        /// <summary>
        /// Unlike the other lists, page and page size are optional: missing or empty values fall
        /// back to page 1 and 500 rows, so a request with only an ID still works.
        /// </summary>
        public string GetYearAssessmentRecordList(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0) = 0";
            int page = 1;
            int rows = 500;
            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                page = Convert.ToInt32(Row["page"]);
            }
            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                rows = Convert.ToInt32(Row["rows"]);
            }
            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                strWhere += " AND ID = '" + AppGlobal.StrToStr(Row["ID"].ToString().Trim()) + "'";
            }
            string viewName = "View_Tb_Eq_YearAssessmentRecordFilter";
            // "Year,AddTime" is passed as one sort string with flag 1; the key column is "Id",
            // while the filter above uses "ID".
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere.ToString(), page, rows, "Year,AddTime", 1, viewName, "Id");
           
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion
        #endregion

        #region 设备空间相关

        #region 查询设备空间(DataGrid)
        /// <summary>
        /// 查询设备空间(DataGrid)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetListToDataGridSpace(DataRow row)
        {
            // The filter is built from column/operator pairs passed to Help.GetSqlParamSplicing,
            // whose returned text is appended after the IsDelete clause.
            string strWhere = "  AND ISNULL(IsDelete,0)=0 ";
            strWhere += Help.GetSqlParamSplicing(row, 
                new string[,]{
                      {"SpaceName","like"},{
                      "SystemId","CharIndex"},{
                      "CommID","="},{
                      "IncidentArea","="},{
                      "SpaceAddress","like"},{
                      "SpaceNo","like"}});
            // The finished filter is also stored in Bp.LoginExcelSQL.
            Bp.LoginExcelSQL = strWhere.ToString();
            // These locals shadow the class's PageCount and Counts, so this method leaves the
            // shared fields unchanged, unlike GetListSpace.
            int PageCount = 0, Counts = 0;
            DataSet ft = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, "VIEW_Tb_EQ_Space_Filter", "SpaceId");
            return JSONHelper.ToEasyUiGrid(ft);
        }
        #endregion

        #region 查询设备空间(list)
        /// <summary>
        /// 查询设备空间(list)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetListSpace(DataRow row)
        {
            // Same approach as the grid query, with a "StringIn" pair for SpaceId and no SpaceNo
            // filter.
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            strWhere += Help.GetSqlParamSplicing(row, 
                new string[,]{{"SpaceId","StringIn"},{
                    "SystemId","CharIndex"},{
                    "CommID","="},{
                    "IncidentArea","="},{
                    "SpaceAddress","like"},{"SpaceName","like"}});

            string viewName = "VIEW_Tb_EQ_Space_Filter";
           
            // Sort is used both as sort column and as key column here, whereas the grid version
            // keys on SpaceId.
            DataSet facRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out  Counts, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, viewName, "Sort");
            string ret = JSONHelper.ToEasyUiGrid(facRet);
            return ret;
        }
        #endregion


        #region  查单条记录(设备空间)
        /// <summary>
        /// 查单条记录(设备空间)
        /// </summary>
        /// <param name="row">
        /// ID   记录Id
        /// </param>
        /// <returns>
        /// 记录信息json(单条记录)
        /// </returns>
        public string GetModelSpace(DataRow row)
        {
            // Returns "{}" when no non-deleted space has the given id; row["ID"] holds the
            // SpaceId, with apostrophes doubled.
            string returnS = "{}";
            string sql = string.Format("SELECT TOP 1 * FROM  VIEW_Tb_EQ_Space_Filter Where 1=1 AND ISNULL(IsDelete,0)=0 AND SpaceId='{0}'", row["ID"].ToString().Replace("'", "''"));
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                returnS =  JSONHelper.ToJsonRow(dt.Rows[0]);
            }
            return returnS;
        }
        #endregion

        #region 判断是否序号存在(设备空间)
        /// <summary>
        /// 判断是否序号存在(设备空间)
        /// </summary>
        /// <param name="row">
        /// ID: Id
        /// </param>
        /// <param name="opt">0:返回json格式    1:返回true/false </param>
        /// <returns></returns>
        public string GetIsSortRepeatSpace(DataRow row, int opt)
        {
           
            // Checks whether another non-deleted space has the same CommId and Sort. The check
            // starts as passed ("通过!") and switches to false with "序号重复!" once a match is found.
            string result = "通过!", sql;
            bool fT = true;
            try
            {
                //公共查询字段
                sql = "SELECT TOP 1 SpaceId FROM VIEW_Tb_EQ_Space_Filter WHERE ISNULL(IsDelete,0)=0 ";
                sql += Help.GetSqlParamSplicing(row, 
                    new string[,]{
                    {"CommId","="},
                    {"Sort","="}});
                // row["ID"] is indexed without a Contains check; a missing column throws here, and
                // the catch below handles it.
                string id = row["ID"].ToString();
                if (!string.IsNullOrEmpty(id))
                {
                    // When editing, the record's own SpaceId is excluded so it does not count as
                    // its own duplicate; for a new record the ID is empty and every match counts.
                    sql += " AND SpaceId != '" + id.Replace("'", "''") + "'";
                }
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    fT = false;
                    result = "序号重复!";
                }
            }
            catch
            {
                // On any exception the message changes but fT stays true, so an opt=1 caller
                // receives "True" exactly as if the value were free.
                result = "程序异常!";
                fT = true;
            }
            // opt 0 wraps the flag and message with ResultMsg; any other opt returns
            // bool.ToString(), which is "True" or "False" with a capital letter.
            if (opt == 0)
            {
                return ResultMsg(fT, result, "");
            }
            else
            { return fT.ToString(); }
        }
        #endregion

        #region 判断编码是否存在(设备空间)
        /// <summary>
        /// 判断编码是否存在(设备空间)
        /// </summary>
        /// <param name="row">
        /// ID: Id
        /// </param>
        /// <param name="opt">0:返回json格式    1:返回true/false </param>
        /// <returns></returns>
        public string GetIsNoRepeatSpace(DataRow row, int opt)
        {
            // Same check as the Sort test, keyed on SpaceNo only; a duplicate sets the message
            // "编码重复!".
            string result = "通过!", sql;
            bool fT = true;
            try
            {
                //公共查询字段
                sql = "SELECT TOP 1 SpaceId FROM VIEW_Tb_EQ_Space_Filter WHERE ISNULL(IsDelete,0)=0 ";
                sql += Help.GetSqlParamSplicing(row, 
                    new string[,]{
                    {"SpaceNo","="}
                });
                string id = row["ID"].ToString();
                if (!string.IsNullOrEmpty(id))
                {
                    sql += " AND SpaceId != '" + id.Replace("'", "''") + "'";
                }
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    fT = false;
                    result =  "编码重复!";
                }
            }
            catch
            {
                // As in the Sort test, a failure leaves fT true, so the code reports the value as
                // not repeated.
                result = "程序异常!"; 
                fT = true;
            }
            // opt 0 returns ResultMsg JSON; any other value returns "True" or "False".
            if (opt == 0)
            {
                return ResultMsg(fT, result, "");
            }
            else { return fT.ToString(); }
        }
        #endregion

        #endregion
    }
}
