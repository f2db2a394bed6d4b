/*
 * Splits one point record into several new ones, merges several into one, and undoes either,
 * working on Tb_DivfManage_Point and copying the rows of Tb_DivfManage_FileAnnex attached to each
 * point. Two list methods query the split and merge views, using filters built from the request
 * row and the logged-in community. A split soft-deletes the source and writes the source's ID into
 * each child's ChangeID. A merge soft-deletes the sources and points their ChangeID at the new
 * merged row. The cancel methods follow those ChangeID links to find what to restore, so they only
 * have work to do after the matching save has run.
 */
using Common;
using ELBELIA.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 点位拆分合并
    /// </summary>
    public class DivfManage_Point_Split_Merge : DivfManage.BaseClass
    {
        /// <summary>
        /// Every query in this class names its table or view itself, so TableName and TableView are
        /// left empty and only Key is set.
        /// </summary>
        public DivfManage_Point_Split_Merge()
        {
            TableName = "";
            TableView = "";
            Key = "ID";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, for
        /// example a'b becomes a''b. Null comes back as null, and string interpolation turns that
        /// into empty text.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 拆分点位获取
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListSplit(DataRow dr)
        {
            // Each pair gives a request column and the operator text that SqlHelper.GetSearchSql
            // uses to build the WHERE fragment.
            string _strWhere = SqlHelper.GetSearchSql(dr, new string[,] { {"StartChangeArea","num>="}, {"EndChangeArea","num<="},{"ChangeNumber","like"},{"ChangeType","="}
                ,{"StartArea","num>="},{"EndArea","num<="},{"Number","like"},{"AddUserName","like"},{"IsDelete","="}
            });
            // An empty or "0" community ID leaves the list unrestricted; any other value limits
            // the rows to the logged-in community.
            if (!string.IsNullOrEmpty(bp.LoginCommID) && bp.LoginCommID != "0")
            {
                _strWhere += $" AND CommID = '{bp.LoginCommID}' ";
            }
            // The finished filter is stored in bp.LoginExcelSQL before the query, so it holds the
            // same conditions as this list.
            bp.LoginExcelSQL = _strWhere;
            // dr must carry SortField and SortOrder columns, because indexing a missing column
            // throws.
            return GetList(dr, _strWhere, "View_Tb_DivfManage_Point_Split", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        /// <summary>
        /// 拆分操作
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveSplit(DataRow dr)
        {
            // Makes one new point for each entry in the PointData JSON and gives each a copy of
            // every live attachment of the source, then soft-deletes the source. Both inserts run
            // as their own calls before the final update. Any failure comes back as ExecResult
            // JSON, not as an exception.
            Model.SystemBase.ExecResult Result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            string NewID = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_Point model = new ELBELIA.Model.DivfManage.Tb_DivfManage_Point();
                // Only model.ChangeID is read; it is the ID of the point being split.
                Helper.DataRowToModel(model, dr);
                string PointData = dr["PointData"].ToString();
                // A DBNull PointData also stops here, because its ToString is empty.
                if (string.IsNullOrEmpty(PointData))
                {
                    Result.msg = "新点位数据为空!";
                    return Result.ToJson();
                }
                // Only a live source (IsDelete=0) is found, so a point that was already split or
                // merged away is rejected by the empty result below.
                sql = $"SELECT * FROM Tb_DivfManage_Point WHERE ID='{SqlSafe(model.ChangeID)}' AND IsDelete=0 ";
                var oldModel = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                if (oldModel.Rows.Count==0)
                {
                    Result.msg = "原点位不存在或不符合拆分规则!";
                    return Result.ToJson();
                }
                // The source's live attachments are loaded once and copied again for every new
                // point.
                sql = $"SELECT * FROM Tb_DivfManage_FileAnnex WHERE AttachedID='{SqlSafe(model.ChangeID)}' AND IsDelete=0 ";
                var oldFileModel = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                // Clone copies the schemas without rows, so the new rows have the target tables'
                // column layout for the bulk insert.
                DataTable FileModel = oldFileModel.Clone();
                DataTable PointModel = oldModel.Clone();

                DataRow r, fr;
                // Only Number and Area are taken from each JSON item; all other fields come from
                // the source row. The JSON text null gives a null list, the loop then throws, and
                // the catch reports it.
                List<ELBELIA.Model.DivfManage.Tb_DivfManage_Point> modelList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ELBELIA.Model.DivfManage.Tb_DivfManage_Point>>(PointData);
                var Sort = 1;
                foreach (ELBELIA.Model.DivfManage.Tb_DivfManage_Point item in modelList)
                {
                    r = PointModel.NewRow();
                    // NewID is also used by the attachment copies below, which ties each copied
                    // file to the point made in this pass.
                    NewID = Guid.NewGuid().ToString();
                    r["ID"] = NewID;
                    r["OrganCode"] = oldModel.Rows[0]["OrganCode"];
                    r["CommID"] = oldModel.Rows[0]["CommID"];
                    r["Type"] = oldModel.Rows[0]["Type"];
                    r["CategoryID"] = oldModel.Rows[0]["CategoryID"];
                    r["RegionID"] = oldModel.Rows[0]["RegionID"];
                    //新的编号
                    r["Number"] = item.Number;
                    r["OptNumber"] = oldModel.Rows[0]["OptNumber"];
                    r["Name"] = oldModel.Rows[0]["Name"];
                    r["Position"] = oldModel.Rows[0]["Position"];
                    r["StoreyLayer"] = oldModel.Rows[0]["StoreyLayer"];
                    r["StoreyLayer_BuildSNum"] = oldModel.Rows[0]["StoreyLayer_BuildSNum"];
                    r["StoreyLayer_UnitSNum"] = oldModel.Rows[0]["StoreyLayer_UnitSNum"];
                    r["StoreyLayer_FloorSNum"] = oldModel.Rows[0]["StoreyLayer_FloorSNum"];
                    //新的面积
                    r["Area"] = item.Area;
                    r["SizeLength"] = oldModel.Rows[0]["SizeLength"];
                    r["SizeWidth"] = oldModel.Rows[0]["SizeWidth"];
                    r["SizeHeight"] = oldModel.Rows[0]["SizeHeight"];
                    r["IsInstall"] = oldModel.Rows[0]["IsInstall"];
                    r["IsDisable"] = oldModel.Rows[0]["IsDisable"];
                    r["Remark"] = oldModel.Rows[0]["Remark"];
                    r["TradePlanID"] = oldModel.Rows[0]["TradePlanID"];
                    r["CalculateCostUnit"] = oldModel.Rows[0]["CalculateCostUnit"];
                    r["Price"] = oldModel.Rows[0]["Price"];
                    r["PriceUnit"] = oldModel.Rows[0]["PriceUnit"];

                    // Every child points back to the source here, and CancelSplit finds the
                    // children by this value.
                    r["ChangeID"] = model.ChangeID;
                    r["ChangeType"] = "拆分";
                    // Children are numbered 1, 2, 3 in JSON order; a two-item array gives Sort 1
                    // and Sort 2.
                    r["Sort"] = Sort;
                    // 否 marks a current row; CancelSplit changes it to 是 on the children it
                    // retires.
                    r["IsHistory"] = "否";
                    r["AddUserId"] = bp.LoginUserCode;
                    r["AddTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    r["IsDelete"] = 0;

                    PointModel.Rows.Add(r);
                    Sort++;
                    //透传附件数据
                    foreach (DataRow dr1 in oldFileModel.Rows)
                    {
                        // With three children and two source files, this inner loop makes six
                        // attachment rows, each with a new ID and its child's ID as AttachedID.
                        fr = FileModel.NewRow();
                        fr["ID"] = Guid.NewGuid().ToString();
                        fr["AttachedID"] = NewID;
                        fr["FileName"] = dr1["FileName"];
                        fr["FileSize"] = dr1["FileSize"];
                        fr["FullPath"] = dr1["FullPath"];
                        fr["FileRemark"] = dr1["FileRemark"];
                        fr["Sort"] = dr1["Sort"];
                        fr["IsDelete"] = 0;
                        FileModel.Rows.Add(fr);
                    }
                }
                // Points are inserted before attachments, and both are inserted before the source
                // is marked deleted.
                BatchOperate.InsertSingleTable(BaseConfig, PointModel, "Tb_DivfManage_Point");
                BatchOperate.InsertSingleTable(BaseConfig, FileModel, "Tb_DivfManage_FileAnnex");

                // Once the source is soft-deleted, the IsDelete=0 lookup above no longer finds it,
                // so the same point cannot be split twice.
                sql = $"UPDATE Tb_DivfManage_Point SET IsDelete=1 WHERE ID='{SqlSafe(model.ChangeID)}';";
                // result is true only when this update changed a row.
                Result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
                if (!Result.result)
                {
                    Result.msg = "原点位删除失败!";
                    return Result.ToJson();
                }
            }
            catch (Exception e)
            {
                // The message is fixed and the full exception text goes into data; rows already
                // inserted stay in place.
                Result.msg = "程序异常!";
                Result.data = e.ToString();
            }
            return Result.ToJson();
        }

        /// <summary>
        /// 取消拆分
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string CancelSplit(DataRow dr)
        {
            // Undoes a split in one SQL batch. The source is restored, its children are retired as
            // deleted history, and a deleted history copy of the source and its attachments is
            // added. Every row written shares one GroupName and one fresh ID link.
            Model.SystemBase.ExecResult Result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                // Only model.ChangeID is used: the ID of the original source point.
                ELBELIA.Model.DivfManage.Tb_DivfManage_Point model = new ELBELIA.Model.DivfManage.Tb_DivfManage_Point();
                Helper.DataRowToModel(model, dr);
                var NewID = Guid.NewGuid().ToString();
                //操作处理使用的分组名称
                var GroupName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                var ChangeID = SqlSafe(model.ChangeID);

                // The source is restored first; its ID is the value the children hold in ChangeID.
                sql = $"UPDATE Tb_DivfManage_Point SET IsDelete=0 WHERE ID='{ChangeID}';";
                // The children's ChangeID moves to NewID, so a second call with the same ChangeID
                // finds no children to retire.
                sql += $"UPDATE Tb_DivfManage_Point SET ChangeID='{NewID}',IsHistory='是',IsDelete=1,DelUserId='{bp.LoginUserCode}',DelTime=getdate(),GroupName='{GroupName}' WHERE ChangeID='{ChangeID}';";
                // Inserts a deleted history copy of the source under NewID, with Sort -1 and type
                // 拆分, so the retired children now point at this copy.
                sql += $@"INSERT INTO Tb_DivfManage_Point(ID,OrganCode,CommID,Type,CategoryID,RegionID,Number,OptNumber,Name,Position,StoreyLayer,StoreyLayer_BuildSNum,StoreyLayer_UnitSNum,StoreyLayer_FloorSNum,Area,SizeLength,SizeWidth,SizeHeight,IsInstall,IsDisable,Remark,TradePlanID,CalculateCostUnit,Price,PriceUnit,IsHistory,ChangeID,ChangeType,GroupName,Sort,AddUserId,AddTime,DelUserId,DelTime,UpdateUserId,UpdateTime,IsDelete)
SELECT '{NewID}',OrganCode,CommID,Type,CategoryID,RegionID,Number,OptNumber,Name,Position,StoreyLayer,StoreyLayer_BuildSNum,StoreyLayer_UnitSNum,StoreyLayer_FloorSNum,Area,SizeLength,SizeWidth,SizeHeight,IsInstall,IsDisable,Remark,TradePlanID,CalculateCostUnit,Price,PriceUnit,'是','','拆分','{GroupName}',-1,AddUserId,AddTime,'{bp.LoginUserCode}',GetDate(),UpdateUserId,UpdateTime,1 FROM Tb_DivfManage_Point  WHERE ID='{ChangeID}';";
                // The source's attachments, live or not, are copied onto the history copy and keep
                // their own IsDelete.
                sql += $@"INSERT INTO Tb_DivfManage_FileAnnex(ID,AttachedID,Domain,Path,FileName,FileSize,FullPath,FileRemark,Sort,IsDelete)
SELECT NEWID(),'{NewID}',Domain,Path,FileName,FileSize,FullPath,FileRemark,Sort,IsDelete FROM Tb_DivfManage_FileAnnex  WHERE AttachedID='{ChangeID}';";
                // Success means the batch returned a count above zero, not that each statement
                // changed rows; restoring the source alone gives true.
                Result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
                if (!Result.result)
                {
                    Result.msg = "取消失败!";
                    return Result.ToJson();
                }
            }
            catch (Exception e)
            {
                Result.msg = "程序异常!";
                Result.data = e.ToString();
            }
            return Result.ToJson();
        }

        /// <summary>
        /// 合并点位获取
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListMerge(DataRow dr)
        {
            // Same filters and community rule as GetListSplit, but queried against the merge view.
            string _strWhere = SqlHelper.GetSearchSql(dr, new string[,] { {"StartChangeArea","num>="}, {"EndChangeArea","num<="},{"ChangeNumber","like"},{"ChangeType","="}
                ,{"StartArea","num>="},{"EndArea","num<="},{"Number","like"},{"AddUserName","like"},{"IsDelete","="}
            });
            if (!string.IsNullOrEmpty(bp.LoginCommID) && bp.LoginCommID != "0")
            {
                _strWhere += $" AND CommID = '{bp.LoginCommID}' ";
            }
            bp.LoginExcelSQL = _strWhere;
            return GetList(dr, _strWhere, "View_Tb_DivfManage_Point_Merge", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        /// <summary>
        /// 合并操作
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveMerge(DataRow dr)
        {
            // Builds one merged point from the template point named by model.ID, using the
            // request's Number and Area. It marks every point in IDList deleted, with ChangeID set
            // to the merged ID, and copies their live attachments onto it, all in one SQL batch.
            Model.SystemBase.ExecResult Result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_Point model = new ELBELIA.Model.DivfManage.Tb_DivfManage_Point();
                Helper.DataRowToModel(model, dr);
                // IDList is a comma-separated list of the point IDs being merged.
                string IDList = dr["IDList"].ToString();
            
                // Turns a,b,c into 'a','b','c' for the IN lists below, doubling quotes first; an
                // empty IDList gives a single empty literal ''.
                IDList = "'" + string.Join("','", SqlSafe(IDList).Split(',')) + "'";
                // The template row is read without an IsDelete filter, and its fields seed the
                // merged point.
                sql = $"SELECT * FROM Tb_DivfManage_Point WHERE ID='{SqlSafe(model.ID)}'";
                var dataModel = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                if (dataModel.Rows.Count == 0)
                {
                    Result.msg = "原点位不存在或不符合合并规则!";
                    return Result.ToJson();
                }

                ELBELIA.Model.DivfManage.Tb_DivfManage_Point newModel = new ELBELIA.Model.DivfManage.Tb_DivfManage_Point();
                // Fields not overwritten below, such as IsDelete, IsHistory and GroupName, keep
                // the template's values.
                Helper.DataRowToModel(newModel, dataModel.Rows[0]);
                newModel.ID = Guid.NewGuid().ToString();
                newModel.AddUserId = bp.LoginUserCode;
                newModel.AddTime = DateTime.Now;
                newModel.ChangeType = "合并";
                newModel.Number = model.Number;
                // The merged point links to nothing; instead the sources link to it through the
                // update below.
                newModel.ChangeID = null;
                newModel.Area = model.Area;

                // The INSERT for newModel comes first, and the update and attachment copy are
                // appended so all three run in one batch.
                sql = SqlHelper.GetInsertSql(newModel);
                // CancelMerge later finds the sources through this ChangeID.
                sql += $";UPDATE Tb_DivfManage_Point SET IsDelete=1,ChangeID='{newModel.ID}' WHERE ID IN({IDList})";
                // IsDelete is not in the column list, so copied attachments take the column's
                // default or NULL.
                sql += $";INSERT Tb_DivfManage_FileAnnex(ID,AttachedID,Domain,Path,FileName,FileSize,FullPath,FileRemark,Sort)"
                    + $"SELECT NEWID(),'{newModel.ID}',Domain,Path,FileName,FileSize,FullPath,FileRemark,Sort FROM Tb_DivfManage_FileAnnex WHERE AttachedID IN({IDList}) AND IsDelete=0";
                
                Result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
                if (!Result.result)
                {
                    Result.msg = "合并失败!";
                    return Result.ToJson();
                }
            }
            catch (Exception e)
            {
                Result.msg = "程序异常!";
                Result.data = e.ToString();
            }
            return Result.ToJson();
        }

        /// <summary>
        /// 取消合并
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string CancelMerge(DataRow dr)
        {
            // Undoes a merge. Each source point, meaning a row whose ChangeID is the merged ID,
            // gets a deleted history copy with its live attachments. The merged point is then
            // retired as history, and the current sources are made live again with ChangeID
            // cleared.
            Model.SystemBase.ExecResult Result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_Point model = new ELBELIA.Model.DivfManage.Tb_DivfManage_Point();
                Helper.DataRowToModel(model, dr);
                var NewID = Guid.NewGuid().ToString();
                //操作处理使用的分组名称
                var GroupName = DateTime.Now.ToString("yyyyMMddHHmmssfff");

                // Only model.ID, the merged point, is used; every row whose ChangeID equals it is
                // treated as a source, whatever its IsDelete.
                sql = $"SELECT * FROM Tb_DivfManage_Point WHERE ChangeID='{SqlSafe(model.ID)}'";
                var dataModel = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                string idList = string.Empty;
                foreach (DataRow dr1 in dataModel.Rows)
                {
                    // Builds ,'id1','id2' and then trims the leading comma. With no sources the
                    // list stays empty, SQL Server rejects the empty IN () below, and the catch
                    // reports it.
                    idList += $",'{dr1["ID"]}'";
                }
                idList = idList.Trim(',');
                sql = $"SELECT * FROM Tb_DivfManage_FileAnnex WHERE AttachedID IN ({idList}) AND IsDelete=0 ";
                var oldFileModel = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                // Clone gives empty tables with the source schemas for the bulk inserts.
                DataTable FileModel = oldFileModel.Clone();
                DataTable PointModel = dataModel.Clone();

                DataRow r,fr;
                // Each source gets a history copy under a new ID: same data, IsHistory 是, deleted,
                // stamped with the current user, time and GroupName, and still holding its
                // ChangeID to the merged point.
                foreach (DataRow dr1 in dataModel.Rows)
                {
                    r = PointModel.NewRow();
                    NewID = Guid.NewGuid().ToString();
                    r["ID"] = NewID;
                    r["OrganCode"] = dr1["OrganCode"];
                    r["CommID"] = dr1["CommID"];
                    r["Type"] = dr1["Type"];
                    r["CategoryID"] = dr1["CategoryID"];
                    r["RegionID"] = dr1["RegionID"];
                    r["Number"] = dr1["Number"];
                    r["OptNumber"] = dr1["OptNumber"];
                    r["Name"] = dr1["Name"];
                    r["Position"] = dr1["Position"];
                    r["StoreyLayer"] = dr1["StoreyLayer"];
                    r["StoreyLayer_BuildSNum"] = dr1["StoreyLayer_BuildSNum"];
                    r["StoreyLayer_UnitSNum"] = dr1["StoreyLayer_UnitSNum"];
                    r["StoreyLayer_FloorSNum"] = dr1["StoreyLayer_FloorSNum"];
                    r["Area"] = dr1["Area"];
                    r["SizeLength"] = dr1["SizeLength"];
                    r["SizeWidth"] = dr1["SizeWidth"];
                    r["SizeHeight"] = dr1["SizeHeight"];
                    r["IsInstall"] = dr1["IsInstall"];
                    r["IsDisable"] = dr1["IsDisable"];
                    r["Remark"] = dr1["Remark"];
                    r["TradePlanID"] = dr1["TradePlanID"];
                    r["CalculateCostUnit"] = dr1["CalculateCostUnit"];
                    r["Price"] = dr1["Price"];
                    r["PriceUnit"] = dr1["PriceUnit"];

                    r["IsHistory"] = "是";
                    r["ChangeID"] = dr1["ChangeID"];
                    r["ChangeType"] = "合并";
                    r["Sort"] = dr1["Sort"];
                    r["AddUserId"] = dr1["AddUserId"];
                    r["AddTime"] = dr1["AddTime"];
                    r["DelUserId"] = bp.LoginUserCode;
                    r["DelTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    r["UpdateUserId"] = dr1["UpdateUserId"];
                    r["UpdateTime"] = dr1["UpdateTime"];
                    r["IsDelete"] = 1;
                    r["GroupName"] = GroupName;

                    PointModel.Rows.Add(r);
                    //透传附件数据
                    foreach (DataRow dr2 in oldFileModel.Select($"AttachedID='{dr1["ID"]}'"))
                    {
                        // Select picks only this source's files from the loaded set, and the
                        // copies attach to the history row through NewID.
                        fr = FileModel.NewRow();
                        fr["ID"] = Guid.NewGuid().ToString();
                        fr["AttachedID"] = NewID;
                        fr["FileName"] = dr2["FileName"];
                        fr["FileSize"] = dr2["FileSize"];
                        fr["FullPath"] = dr2["FullPath"];
                        fr["FileRemark"] = dr2["FileRemark"];
                        fr["Sort"] = dr2["Sort"];
                        fr["IsDelete"] = 0;
                        FileModel.Rows.Add(fr);
                    }
                }
                // Both bulk inserts finish before the merged point and the sources are updated.
                BatchOperate.InsertSingleTable(BaseConfig, PointModel, "Tb_DivfManage_Point");
                BatchOperate.InsertSingleTable(BaseConfig, FileModel, "Tb_DivfManage_FileAnnex");

                // The merged point becomes a deleted history row with Sort -1 under the same
                // GroupName as the copies.
                sql = $"UPDATE Tb_DivfManage_Point SET Sort=-1,IsHistory='是',IsDelete=1,DelUserId='{bp.LoginUserCode}',DelTime=getdate(),GroupName='{GroupName}' WHERE ID='{SqlSafe(model.ID)}';";
                // The history copies just inserted share this ChangeID, but the IsHistory 否 filter
                // skips them; clearing ChangeID unlinks the revived sources from the merged point.
                sql += $"UPDATE Tb_DivfManage_Point SET IsDelete=0,ChangeID=null WHERE ChangeID='{SqlSafe(model.ID)}' AND IsHistory='否';";
                // The count covers both updates, so retiring the merged point alone gives true.
                Result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
                if (!Result.result)
                {
                    Result.msg = "取消失败!";
                    return Result.ToJson();
                }
            }
            catch (Exception e)
            {
                Result.msg = "程序异常!";
                Result.data = e.ToString();
            }
            return Result.ToJson();
        }

    }
}
