/*
 * Handles key registration records. It covers listing, per-name totals for public-area keys,
 * saving with a key-code uniqueness check, soft deletion guarded by Tb_Key_Record references,
 * replacing a damaged key, and previewing or bulk-importing keys from an Excel workbook. Save and
 * SaveReplace share one duplicate query built from KeyCode and DataType, which runs only for the
 * customer-key DataType. GetListImportData maps workbook columns onto the view's layout for
 * display. SaveImportData reads the same columns, resolves names to IDs, and inserts in a single
 * batch only when every row passes validation.
 */
using Common;
using DapperExtensions;
using DBComTables.House;
using ELBELIA.DBUtility;
using Model.SystemBase;
using ELBELIA.Model;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace Libraries
{
    public class Key_KeyInfo : Libraries.Old.BaseClass
    {
        /// <summary>
        /// TableName is the table written by Del and SaveImportData, while TableView is the source
        /// for the duplicate checks and the import preview schema.
        /// </summary>
        public Key_KeyInfo()
        {
            TableName = "Tb_Key_KeyInfo";
            TableView = "View_Tb_Key_KeyInfo";
            Key = "ID";
        }

        /// <summary>
        /// (登记管理四标签共用)根据客户id获取客户房屋信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string CustRoomSigns(DataRow dr)
        {
            // An empty CustID skips the query entirely, and the method returns an empty string
            // rather than JSON.
            string cusid = dr["CustID"].ToString();
            string JsonStr = "";
            if (cusid.ToString() != "")
            {
                // The filter text goes into query.SQLEx, and the query object is then passed by
                // ref to HSPR_CustomerLive_Base_AllFilter, which returns the matching rows as a
                // DataTable.
                string SQLExStrqur = " and IsDelete = 0 and CustID = " + AppGlobal.ChkStr(cusid) + " ";
                TbHSPRCustomerLive query = new DBComTables.House.TbHSPRCustomerLive();
                query.SQLEx = SQLExStrqur;
                DataTable dtCustRoomDoor = new BusinessRule.VelneRo(bp.LoginSQLConnStr).HSPR_CustomerLive_Base_AllFilter(ref query);

                JsonStr = JSONHelper.FromDataTable(dtCustRoomDoor);

            }
            return JsonStr;
        }


        public string GetList(DataRow dr)
        {
            // StartRegisterDate and EndRegisterDate become a date range using the "date>=" and
            // "date<=" operators, while KeyCode and RegisterUserName use partial matching.
            string srrchsql = Common.SqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "DataType", "=" }, { "CustID", "=" },{ "RoomID", "=" }, { "KeyTypeID", "=" }, { "KeyCode", "like" }, { "RegisterUserName", "like" }, { "StartRegisterDate", "date>=" }, { "EndRegisterDate", "date<=" } });
            srrchsql += "  AND ISNULL(IsDelete,0)=0 ";
            bp.LoginExcelSQL = srrchsql;
            return GetList(dr, srrchsql, "", "", 0, "", "");
        }

        public string GetListStatistics(DataRow dr)
        {
            try
            {
                // Sums remaining, received and borrowed counts per KeyName and KeyTypeIDName pair
                // for non-deleted public-area keys in the current community. NEWID() gives each
                // grouped row an ID because the aggregate has no natural key.
                string srrchsql = @"SELECT NEWID() ID, KeyName,
       KeyTypeIDName,
       SUM(A.SurplusKeyCount) SurplusKeyCount,
       SUM(A.ReceiveKeyCount) ReceiveKeyCount,
       SUM(A.BorrowKeyCount) BorrowKeyCount
FROM View_Tb_Key_KeyInfo A WHERE A.DataType='公区钥匙' AND A.IsDelete=0 AND A.CommID='" + bp.LoginCommID + @"' 
GROUP BY KeyName,
         KeyTypeIDName
ORDER BY A.KeyName ";

                DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(srrchsql).Tables[0];
                return JsonConvert.SerializeObject(dt);

            }
            catch (Exception ex)
            {
                // On failure the JSON is an ExecResult object instead of a serialized table, so
                // callers receive one of two shapes.
                var result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);

            }
        }

        public string Save(DataRow dr)
        {
            var result = new Model.SystemBase.ExecResult();
            var sql = string.Empty;
            try
            {
                var model = new ELBELIA.Model.Tb_Key_KeyInfo();
                Common.Helper.DataRowToModel(model, dr);
                // The community always comes from the session, overriding the incoming row.
                model.CommID = bp.LoginCommID;
                var srrchsql = Common.SqlHelper.GetSearchSql(dr, new string[,] { { "KeyCode", "=" }, { "DataType", "=" } });
                if (dr["OpType"].ToString() == "Edit")
                {

                    // When editing, the record's own ID is excluded from the count so it is not
                    // treated as a duplicate of itself.
                    srrchsql += " AND ID !='" + (model.ID ?? "").Replace("'", "''") + "' ";
                }
                sql = "SELECT COUNT(1) FROM " + TableView + " Where 1=1 AND CommID='" + model.CommID + "' AND ISNULL(IsDelete,0)=0 " + srrchsql + "";
               
                // Because of the && short-circuit, the count query runs only for the customer-key
                // DataType, so other key types may share a KeyCode. For example, an edit of row k1
                // with KeyCode A01 fails if another live row in the community already has A01 for
                // that type.
                if (dr["DataType"].ToString() == "客户钥匙" && int.Parse(new DbHelperSQLP(bp.LoginSQLConnStr).GetSingle(sql).ToString()) > 0)
                {
                    result.msg = "钥匙编号重复!";
                    
                    return result.ToJson();
                }

                // Only "Add" inserts with a new GUID; any other OpType goes through the timestamp
                // check and an update.
                if (dr["OpType"].ToString() == "Add")
                {
                    
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlHelper.GetInsertSql(model);
                }
                else
                {
                    this.IsCheckTimeStamp(model, ref result, "", "");
                    if (!result.result)
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    sql = SqlHelper.GetUpdateSql(model, null);
                }
                result.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;

            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();

            }
            return result.ToJson();

        }

        public override string Del(DataRow dr)
        {

            var result = new Model.SystemBase.ExecResult();
            var sql = "";
            try
            {
                // A trailing comma is removed first, e.g. "a,b," becomes "a,b", so no empty ID
                // reaches the IN list.
                var idList = dr["idList"].ToString().TrimEnd(',');
                idList = string.Join("','", idList.Replace("'", "''").Split(','));
                // Deletion is refused while any non-deleted Tb_Key_Record row refers to one of
                // these keys through KeyInfoID.
                if (this.GetIsDel(idList, new string[] { "Tb_Key_Record" },new string[] { "KeyInfoID" }) > 0)
                {
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    result.result = false;
                    return JsonConvert.SerializeObject(result);
                }
                // Soft delete using the configured table and key column names.
                sql = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + this.bp.LoginUserCode + "',DelTime=GETDATE() WHERE " + Key + " IN('" + idList + "')";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }

            return JsonConvert.SerializeObject(result);
        }

        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            // Same summing batch as Key_Dictionary.GetIsDel, except these counts are not filtered
            // by CommID.
            string sql = "DECLARE @Count INT=0;";
            for (int i = 0; i < tableName.Length; i++)
            {
                sql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0  AND " + whereField[i] + " IN('" + id + "');";
            }
            sql += "SELECT @Count;";
            return int.Parse(new DbHelperSQLP(bp.LoginSQLConnStr).GetSingle(sql).ToString());
        }

        public string SaveReplace(DataRow dr)
        {

            var result = new Model.SystemBase.ExecResult();
            var sql = string.Empty;
            try
            {
                var model = new ELBELIA.Model.Tb_Key_KeyInfo();
                Common.Helper.DataRowToModel(model, dr);
                // Unlike Save, CommID is not overwritten here, so the duplicate check and the
                // inserted rows use whatever CommID the incoming row supplied.
                var srrchsql = Common.SqlHelper.GetSearchSql(dr, new string[,] { { "KeyCode", "=" }, { "DataType", "=" } });
                if (dr["OpType"].ToString() == "Edit")
                {

                    srrchsql += " AND ID !='" + (model.ID ?? "").Replace("'", "''") + "' ";
                }
                sql = "SELECT COUNT(1) FROM " + TableView + " Where 1=1 AND CommID='" + model.CommID + "' AND ISNULL(IsDelete,0)=0 " + srrchsql + "";

                if (dr["DataType"].ToString() == "客户钥匙" && int.Parse(new DbHelperSQLP(bp.LoginSQLConnStr).GetSingle(sql).ToString()) > 0)
                {
                    result.msg = "钥匙编号重复!";

                    return result.ToJson();
                }

                // Step one marks the existing key as damaged, and the column list limits the
                // UPDATE to State and the two update-stamp fields.
                model.State = "已损坏";
                model.UpdateUserId = bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;
                sql = Common.SqlHelper.GetUpdateSql(model, new string[] { "UpdateUserId", "UpdateTime", "State" });
                new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql);
                var modelRecord = new ELBELIA.Model.Tb_Key_Record();
                Helper.DataRowToModel(modelRecord, dr);
                modelRecord.ID = Guid.NewGuid().ToString();
                // Step two logs a Tb_Key_Record for the old key. It must run before model.ID is
                // replaced below, or the record would point at the new key.
                modelRecord.KeyInfoID = model.ID;
                modelRecord.UserName =   model.RegisterUserName;
                modelRecord.Relationship = "";
                modelRecord.AddUserId = bp.LoginUserCode;
                modelRecord.AddTime = DateTime.Now;
                
                sql = Common.SqlHelper.GetInsertSql(modelRecord);
                // The affected-row counts of the first two statements are not checked; only the
                // final insert sets result.result.
                new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql);

                // Step three reuses the same model as a new registered key: a fresh ID and creator
                // stamp, with the update fields cleared.
                model.ID = Guid.NewGuid().ToString();
                model.AddUserId = bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                model.State = "已登记";
                model.UpdateUserId = "";
                model.UpdateTime = null;                
                sql = Common.SqlHelper.GetInsertSql(model);
                result.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;

            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();

            }
            return result.ToJson();

        }

        public string GetListRelationDataTable(DataRow dr)
        {
            // Delegates to the inherited GetListDataTable with Tb_Dictionary_Relation as the
            // second argument and no filter.
            return GetListDataTable("", "Tb_Dictionary_Relation", "");
        }

        /// <summary>
        /// 获取导入钥匙数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetListImportData(DataRow dr)
        {

            // WHERE 1<>1 is never true, so this returns zero rows but gives dt the view's full
            // column set to fill from the sheet.
            string sql = "SELECT  * FROM " + TableView + @" WHERE 1<>1";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
            // With no file path the method returns the empty table, still serialized as JSON.
            string filePath = dr["FilePath"].ToString();
            if (!string.IsNullOrEmpty(filePath))
            {
                FileStream file = null;
                IWorkbook workbook = null;
                try
                {
                    // A path containing ".xlsx" after its first character opens as an XSSF
                    // workbook, e.g. "k.xlsx"; anything else, such as "k.xls", opens as HSSF.
                    file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    //2007版本
                    if (filePath.IndexOf(".xlsx") > 0)
                        workbook = new XSSFWorkbook(file);
                    else
                    {//2003版本
                        workbook = new HSSFWorkbook(file);
                    }
                    //循环每一页，并处理当前页
                    for (int i = 0; i < workbook.NumberOfSheets; i++)
                    {
                        //取得当前页
                        var sheet = workbook.GetSheetAt(i);
                        int RowCount = sheet.LastRowNum;  //最后一行的索引
                        // LastRowNum is zero-based and inclusive, so the loop runs to <= RowCount.
                        for (int j = 0; j <= RowCount; j++)  //循环当前页的每一行
                        {
                            var row = sheet.GetRow(j);   //当前行数据
                            // Row 0 of every sheet is skipped as a header, along with rows missing
                            // from the sheet.
                            if (row == null || j == 0) continue;//如果是空行
                            var newRow = dt.NewRow();
                            newRow["ID"] = Guid.NewGuid().ToString();
                            //整理数据 
                            newRow["KeyTypeIDName"] = Convert.ToString(row.GetCell(0)).Trim();
                            newRow["KeyCode"] = Convert.ToString(row.GetCell(1)).Trim();
                            newRow["KeyCount"] = Convert.ToString(row.GetCell(2)).Trim();
                            newRow["RegisterUserName"] = Convert.ToString(row.GetCell(3)).Trim();

                            // Column 4 is KeyName for public-area keys; otherwise columns 4 and 5
                            // are customer name and room sign.
                            if (dr["DataType"].ToString() == "公区钥匙")
                            {
                                newRow["KeyName"] = Convert.ToString(row.GetCell(4)).Trim();
                            }
                            else
                            {
                                newRow["CustName"] = Convert.ToString(row.GetCell(4)).Trim();
                                newRow["RoomSign"] = Convert.ToString(row.GetCell(5)).Trim();
                            }
                          
                            // Preview only: rows are collected and returned, and nothing is
                            // written to the database.
                            dt.Rows.Add(newRow);
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Runs whether parsing succeeded or the exception was rethrown, closing the
                    // workbook before the file stream.
                    if (workbook != null)
                    {
                        workbook.Close();
                        workbook = null;
                    }
                    if (file != null)
                    {
                        file.Close();
                    }
                    GC.SuppressFinalize(this);
                }

            }
            return dt.DataTableToEasyUiJson();
        }

        /// <summary>
        /// 保存导入钥匙数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveImportData(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string filePath = dr["FilePath"].ToString();
            if (!string.IsNullOrEmpty(filePath))
            {
                // The schema comes from the base table rather than the view, because this
                // DataTable is bulk-inserted into TableName at the end.
                string sql = "SELECT  * FROM " + TableName + @" WHERE 1<>1";
                DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];

                ///获取使用类型
                sql = string.Format("SELECT ID,Name FROM Tb_Key_Dictionary WHERE DType='{0}'", dr["DataType"].ToString().Replace("'", "''"));
                DataTable IdDictionary = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];

                sql = "SELECT CustID ID,CustName  FROM dbo.Tb_HSPR_Customer WHERE CommID='" + bp.LoginCommID + "';";
                DataTable IdCusts = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
                

                sql = "SELECT RoomID ID,RoomSign FROM dbo.Tb_HSPR_Room WHERE CommID='" + bp.LoginCommID + "';";
                DataTable IdRooms = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];


                DataRow[] drs;
                FileStream file = null;
                IWorkbook workbook = null;
                try
                {
                    file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    //2007版本
                    if (filePath.IndexOf(".xlsx") > 0)
                        workbook = new XSSFWorkbook(file);
                    else
                    {//2003版本
                        workbook = new HSSFWorkbook(file);
                    }
                    //循环每一页，并处理当前页
                    for (int i = 0; i < workbook.NumberOfSheets; i++)
                    {
                        //取得当前页
                        var sheet = workbook.GetSheetAt(i);
                        int RowCount = sheet.LastRowNum;  //最后一行的索引
                        for (int j = 0; j <= RowCount; j++)  //循环当前页的每一行
                        {
                            var row = sheet.GetRow(j);   //当前行数据
                            if (row == null || j == 0) continue;//如果是空行
                            var newRow = dt.NewRow();
                            newRow["ID"] = Guid.NewGuid().ToString();
                            newRow["RegisterDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            newRow["AddTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
                            newRow["AddUserId"] = bp.LoginUserCode;
                            newRow["CommID"] = bp.LoginCommID;
                            newRow["DataType"] = dr["DataType"].ToString();
                            newRow["IsDelete"] = 0;
                            newRow["Sort"] = 0;
                            // Every imported key gets the session's community, the requested
                            // DataType, and the registered state.
                            newRow["State"] = "已登记";
                            //整理数据 
                            newRow["KeyTypeID"] = Convert.ToString(row.GetCell(0)).Trim();
                            // KeyTypeID briefly holds the type name from column 0 so it can be
                            // looked up; it is then replaced by the matching dictionary ID.
                            drs = IdDictionary.Select(string.Format("Name='{0}'", newRow["KeyTypeID"]));
                            if (drs.Length == 0)
                            {
                                // j + 1 turns the zero-based row index into the row number shown
                                // in a spreadsheet, e.g. j = 3 is reported as row 4.
                                result.msg = string.Format("[使用类型]列第{0}行数据为[{1}]在系统中不存在,导入失败!", j + 1, newRow["KeyTypeID"]);
                                return result.ToJson();
                            }
                            else
                            {
                                newRow["KeyTypeID"] = drs[0]["ID"];
                            }
                            // Unlike the Convert.ToString columns, a missing cell here throws, and
                            // the catch below turns that into result.msg.
                            newRow["KeyCode"] = row.GetCell(1).ToString().Trim();
                            // Checks the database for a live key with the same type and code in
                            // this community. Keys in the damaged state are ignored, so their
                            // codes can be reused.
                            sql = string.Format("SELECT COUNT(1) FROM {0} Where 1=1 AND DataType='{1}' AND KeyCode='{2}' AND State <> '已损坏' AND CommID='{3}' AND ISNULL(IsDelete,0)=0", TableView, dr["DataType"].ToString().Replace("'", "''"), newRow["KeyCode"].ToString().Replace("'", "''"), bp.LoginCommID);
                            if (int.Parse(new DbHelperSQLP(bp.LoginSQLConnStr).GetSingle(sql).ToString()) > 0)
                            {
                                result.msg =string.Format( "[钥匙编号]列第{0}行数据为[{1}]重复,在系统已存在,导入失败!",j+1, newRow["KeyCode"]);
                                return result.ToJson();
                            }
                            // Also rejects a code already collected earlier in this import; dt is
                            // shared by all sheets, so this catches repeats across sheets too.
                            drs = dt.Select(string.Format("KeyCode='{0}'", newRow["KeyCode"]));
                            if (drs.Length > 0)
                            {
                                result.msg = string.Format("[钥匙编号]列第{0}行数据为[{1}]重复,导入失败!", j + 1, newRow["KeyCode"]);
                                return result.ToJson();
                            }
                            newRow["KeyCount"] = row.GetCell(2).ToString().Trim();
                            newRow["RegisterUserName"] = Convert.ToString(row.GetCell(3)).Trim();
                            
                            if (dr["DataType"].ToString() == "公区钥匙")
                            {
                                newRow["KeyName"] = Convert.ToString(row.GetCell(4)).Trim();
                            }
                            else
                            {
                                // For customer keys, an empty customer or room cell is allowed and
                                // leaves CustID or RoomID unset. A filled cell must match an
                                // existing name, and the first match wins when names repeat.
                                if (row.GetCell(4) != null) {
                                    drs = IdCusts.Select("CustName='" + row.GetCell(4).ToString().Trim() + "'");
                                    if (drs.Length ==0)
                                    {
                                        result.msg = string.Format("[客户名称]列第{0}行数据为[{1}]在系统中不存在,导入失败!", j + 1, row.GetCell(4));
                                        return result.ToJson();
                                    }
                                    newRow["CustID"] = drs[0]["ID"];
                                }
                                if (row.GetCell(5) != null) {
                                    drs = IdRooms.Select("RoomSign='" + row.GetCell(5).ToString().Trim() + "'");
                                    if (drs.Length == 0)
                                    {
                                        result.msg = string.Format("[房屋编号]列第{0}行数据为[{1}]在系统中不存在,导入失败!", j + 1, row.GetCell(5));
                                        return result.ToJson();
                                    }
                                    newRow["RoomID"] = drs[0]["ID"];
                                }                                
                            }

                            dt.Rows.Add(newRow);
                        }
                    }
                    // Reached only when every row passes, so a single bad row leaves the table
                    // untouched. All rows are then inserted together in one batch call.
                    Common.BatchOperate.InsertSingleTable(bp.LoginSQLConnStr, dt, TableName);
                    result.result = true;
                }
                catch (Exception ex)
                {
                    // Any exception, including a failed batch insert or a missing cell, is
                    // reported as its message with result.result left unset.
                    result.msg = ex.Message;
                }
                finally
                {
                    if (workbook != null)
                    {
                        workbook.Close();
                        workbook = null;
                    }
                    if (file != null)
                    {
                        file.Close();
                    }
                    GC.SuppressFinalize(this);
                }
            }
            // With an empty FilePath nothing is read, and the default ExecResult is returned.
            return result.ToJson();
        }


    }
}
