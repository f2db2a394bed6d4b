/*
 * Serves point records of table Tb_DivfManage_Point on top of the shared base class. Request rows
 * become WHERE fragments through SqlHelper.GetSearchSql, each paired with an operator, and a scope
 * filter taken from the session object bp is appended before the text goes to the base listing
 * methods or into an ExportModel for export. Save writes one point and replaces its attachments,
 * getting a new point number from GetPointCode when OpType is "Add". Del is a soft delete that
 * first asks GetIsDel whether any live contract or change row still refers to the IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
using System.Data.SqlClient;
using Common;
using Model;
using Model.SystemBase;
using ELBELIA.DBUtility;
using ELBELIA.Model.Sys;
using ELBELIA.Model.DivfManage;

namespace Libraries
{
    /// <summary>
    /// 点位管理
    /// </summary>
    public class DivfManage_Point : DivfManage.BaseClass
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DivfManage_Point()
        {
            // TableName is used by Del's UPDATE and TableView becomes the export view in
            // GetListSqlWhere.
            TableName = "Tb_DivfManage_Point";
            TableView = "View_Tb_DivfManage_Point";
            Key = "ID";
        }

        /// <summary>
        /// 验证数据是否存在
        /// </summary>
        /// <returns></returns>
        public string CheckData(DataRow dr)
        {
            // Matches another row (ID <> the current one) with the same OptNumber and IsDelete
            // value; only points whose IsDisable is '否' count, so a disabled point with the same
            // number does not block.
            string sql = SqlHelper.GetSearchSql(dr, new string[,] { { "OptNumber", "=" }, { "IsDelete", "=" }, { "ID", "<>" } });
            sql += " AND IsDisable='否'";//过滤开启状态的点位
            return GetTopOne(sql);
        }

        /// <summary>
        /// 获取列表数据(无分页)
        /// </summary>
        public string GetListDataTable(DataRow dr)
        {
            string whereSql = SqlHelper.GetSearchSql(dr, new string[,]{
                {"Sort","="},{"Type","="},{"OptNumber","="},{"CategoryID","="},{"RegionID","="},
                {"Number","like"}, {"Name","like"}, {"Position","like"}, {"StoreyLayer","like"},{"Area","="}, {"SizeLength","="}, {"SizeWidth","="}, {"SizeHeight","="}, {"IsInstall","="}, {"IsDisable","="},{"TradePlanID","="}, {"CalculateCostUnit","="}, {"Price","="}, {"PriceUnit","="},{"ChangeID","nullorempty"}});

            //组织机构过滤
            if (!string.IsNullOrEmpty(bp.LoginCommID) && bp.LoginCommID != "0")
            {
                // A LoginCommID that is empty or "0" adds no project filter here, leaving only the
                // delete filter below.
                whereSql += " AND CommID = '" + bp.LoginCommID + "' ";
            }

            //不展示作废的点位
            whereSql += " AND ISNULL(IsDelete,0)=0 ";

            // Hands the finished WHERE text to the base-class overload that takes a string.
            return GetListDataTable(whereSql);
        }

        /// <summary>
        /// 得到点位编号
        /// </summary>
        /// <returns></returns>
        public string GetPointCode(DataRow dr)
        {
            // Wraps the string overload and returns its ExecResult as JSON.
            return GetPointCode(dr["CategoryID"].ToString()).ToJson();
        }
        /// <summary>
        /// Builds the number as four dash-joined parts: organ code, community code, category code
        /// and a four-digit sequence, with '0000' standing in for a missing organ, community or
        /// category code. The sequence is the count of every point in the project, deleted ones
        /// included, plus one: 12 existing points give '0013'. RIGHT keeps only the last four
        /// digits, so a count of 10000 gives '0001'.
        /// </summary>
        public ExecResult GetPointCode(string categoryID)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            try
            {
                sql = @"SELECT (ISNULL(b.Code, '0000') + '-' + ISNULL(a.Code, '0000') + '-' +
        (
            SELECT TOP 1
                   ISNULL(c.Code, '0000')
            FROM Tb_DivfManage_Category c
            WHERE c.ID = '" + (categoryID ?? "").Replace("'", "''") + @"'
        ) + '-' +
        (
            SELECT RIGHT('0000' + CONVERT(VARCHAR(10), 1 + COUNT(ID)), 4)
            FROM Tb_DivfManage_Point d
            WHERE a.CommID = d.CommID
        )
       )
FROM Tb_HSPR_Community a
    LEFT JOIN Tb_Sys_Organ b
        ON a.OrganCode = b.OrganCode
WHERE a.CommID = '" + bp.LoginCommID + "';";

                // result.result turns true only after the query returns; an exception leaves it
                // unset and puts the exception text in data.
                result.data = new DbHelperSQLP(BaseConfig).GetSingle(sql);
                result.result = true;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// 获取列表的过滤语句
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            // Shared by GetList and export, so the screen and the exported file filter the same
            // rows. Start/End pairs use the 'num>=' and 'num<=' operators for ranges.
            ExportModel model = new ExportModel();

            //检索条件
            string whereSql = SqlHelper.GetSearchSql(dr, new string[,]{
                {"Sort","="},{"Type","="},{"OptNumber","="},{"CategoryID","="},{"RegionID","="},
                {"Number","like"}, {"Name","like"}, {"Position","like"}, {"StoreyLayer","like"},{"StartArea","num>="}, {"EndArea","num<="}, {"StartSizeLength","num>="}, {"EndSizeLength","num<="}, {"StartSizeWidth","num>="},{"EndSizeWidth","num<="}, {"StartSizeHeight","num>="}, {"EndSizeHeight","num<="} , {"IsInstall","="}, {"IsDisable","="},{"TradePlanID","="}, {"CalculateCostUnit","="}, {"Price","="}, {"PriceUnit","="},{"IsDelete","="} , {"ChangeID","="}
                ,{"ID","="} ,{"MustChangeType","muststring="},{"UseState","="}});

            //组织机构过滤
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()))
            {
                // A CommID sent in the request replaces the session scope and may hold several
                // values through 'stringin'. Without one, a real session project filters by
                // CommID; with none ("0" or empty), the filter widens to every row whose OrganCode
                // starts with the user's organ code.
                whereSql += SqlHelper.GetSearchSql(dr, new string[,] {  { "CommID", "stringin" } });
            }
            else
            {
                if (!string.IsNullOrEmpty(bp.LoginCommID) && bp.LoginCommID != "0")
                {
                    whereSql += " AND CommID = '" + bp.LoginCommID + "' ";
                }
                else
                {
                    whereSql += " AND OrganCode like '" + bp.LoginOrganCode + "%' ";
                }
            }

            //设置导出字段
            model.Field = " CategoryName 点位类别, RegionName 点位区域, Type 点位类型, Number 点位编号,(CASE Type WHEN '房屋' THEN OptNumber END) 房屋编号, (CASE Type WHEN '车位' THEN OptNumber END ) 车位编号, Name 点位名称, Position 点位位置, StoreyLayer 所属楼宇, Area 点位面积, ('长:' + CAST(SizeLength AS VARCHAR) + ' 宽:' + CAST(SizeWidth AS VARCHAR) + ' 高:' + CAST(SizeHeight AS VARCHAR)) 点位尺寸, IsInstall 是否安装表计, IsDisable 是否停用, Remark 备注, TradePlanName 招商规划, CalculateCostUnit 计费单位, Price 指导价格, (CASE CalculateCostUnit WHEN '' THEN PriceUnit ELSE PriceUnit+'/'+ CalculateCostUnit END ) 价格单位 ";

            // Field gives the export columns with display aliases; OptNumber is split into a room
            // column and a parking column by Type, and the three size values are joined into one
            // text column.
            model.SqlWhere = whereSql;
            model.View = TableView;
            return model;
        }

        /// <summary>
        /// 获取点位列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            // The row must carry SortField and SortOrder columns. An empty view is passed here,
            // while GetListContractPoint passes the view from its model.
            ExportModel model = GetListSqlWhere(dr);
            return GetList(dr, model.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        /// <summary>
        /// 获取合同点位列表 
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListContractPoint(DataRow dr)
        {
            // Same flow as GetList, but reads from the contract-point view returned in model.View.
            ExportModel model = GetListContractPointSqlWhere(dr);
            return GetList(dr, model.SqlWhere, model.View, dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        /// <summary>
        /// 获取合同点位列表的where条件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetListContractPointSqlWhere(DataRow dr)
        {
            // CategoryID and RegionID accept lists through 'stringin', and each time or number
            // range comes as a Start/End pair.
            ExportModel model = new ExportModel();

            string sql = SqlHelper.GetSearchSql(dr, new string[,] {
                { "IsDelete","=" },
                { "ContractPointID","=" },
                { "ContractSign","like" },
                { "Type","=" },
                { "CategoryID","stringin" },
                { "RegionID","stringin" },
                { "Number","like" },
                { "Number","like" },
                { "StartArea","num>=" }, {  "EndArea","num<=" },
                { "StartChargeNumber","num>=" }, {  "EndChargeNumber","num<=" },
                { "StartPointBeginTime","datetime>=" }, { "EndPointBeginTime","datetime<=" },
                { "StartPointEndTime","datetime>=" }, { "EndPointEndTime","datetime<=" },
                { "StartRentFreeEndTime","datetime>=" }, { "EndRentFreeEndTime","datetime<=" },
                { "StartInTime","datetime>=" }, { "EndInTime","datetime<=" },
                { "StartOutTime","datetime>=" }, { "EndOutTime","datetime<=" },
                { "CustName","like" },
                { "ContractName","like" }
            });

            //客户会员过滤
            if (dr.Table.Columns.Contains("MerchantsID") && !string.IsNullOrWhiteSpace(dr["MerchantsID"].ToString()))
            {
                // Restricts the rows to buyers linked to the given merchant through
                // Tb_DivfManage_ContractMerchants; single quotes in MerchantsID are doubled before
                // being embedded.
                sql += string.Format(" AND BuyerCustID IN (SELECT CustID FROM Tb_DivfManage_ContractMerchants WHERE MerchantsID='{0}')", dr["MerchantsID"].ToString().Replace("'", "''"));
            }

            //项目过滤
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()))
            {
                // Same scope rule as GetListSqlWhere: a request CommID first, then the session
                // project, then the organ-code prefix.
                sql += SqlHelper.GetSearchSql(dr, new string[,] {
                { "CommID","stringin" }
            });
            }
            else
            {
                if (!string.IsNullOrEmpty(bp.LoginCommID) && bp.LoginCommID != "0")
                {
                    sql += " AND CommID = '" + bp.LoginCommID + "' ";
                }
                else
                {
                    sql += " AND OrganCode like '" + bp.LoginOrganCode + "%' ";
                }
            }

            //导出字段
            model.Field = @"CommName '项目名称',CustName '客户名称',ContractSign '合同编号', ContractName '合同名称', Type '点位类型', CategoryName '点位类别', RegionName '点位区域', Number '点位编号', Area '点位面积', ChargeNumber '计费数量', PointBeginTime '开始时间', PointEndTime '结束时间', RentFreeEndTime '优惠免租结束时间', InTime '启用时间', OutTime '退租时间' ";

            model.SqlWhere = sql;
            // Returning the view lets callers and exporters read contract points instead of
            // TableView.
            model.View = "View_Tb_DivfManage_ContractPoint";
            return model;
        }

        /// <summary>
        /// 保存新增基础数据
        /// </summary>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            // Inserts or updates one point, then replaces its attachments. The point statement and
            // the attachment DELETE run together in one ExecuteSql batch, and the new attachment
            // rows are bulk inserted afterwards.
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            try
            {
                Tb_DivfManage_Point item = new Tb_DivfManage_Point();
                Helper.DataRowToModel(item, dr);
                // Organ and project always come from the session and override any values mapped
                // from the row.
                item.OrganCode = bp.LoginOrganCode;
                item.CommID = bp.LoginCommID;
                // Only "Add" creates a row; any other OpType is treated as an update of the ID
                // mapped from the row.
                if (dr["OpType"].ToString() == "Add")
                {
                    // If the number query fails, the method returns here before any SQL is run.
                    result = GetPointCode(dr["CategoryID"].ToString());
                    if (!result.result)
                    {
                        result.msg = "点位编号获取失败!";
                        return result.ToJson();
                    }
                    // result is reused from GetPointCode, so its data field still holds the number
                    // until the save overwrites result.result.
                    item.Number = result.data.ToString();
                    item.ID = Guid.NewGuid().ToString();
                    item.IsHistory = "否";
                    item.AddUserId = bp.LoginUserCode;
                    item.AddTime = DateTime.Now;

                    sql = SqlHelper.GetInsertSql(item);
                }
                else
                {
                    item.UpdateUserId = bp.LoginUserCode;
                    item.UpdateTime = DateTime.Now;

                    sql = SqlHelper.GetUpdateSql(item);
                }

                // FileData is a JSON array of attachments; a JSON null becomes an empty list, so
                // old attachments are still removed and none are added.
                List<Tb_DivfManage_FileAnnex> list = JsonConvert.DeserializeObject<List<Tb_DivfManage_FileAnnex>>(dr["FileData"].ToString()) ?? new List<Tb_DivfManage_FileAnnex>();

                // Removing all attachments by AttachedID first makes the stored set equal to
                // FileData after the insert below.
                sql += ";DELETE Tb_DivfManage_FileAnnex WHERE AttachedID='" + item.ID + "'";//先移除附件

                // Success means the batch affected at least one row; the attachment insert that
                // follows does not change result.result.
                result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;

                #region 保存附件数据

                // WHERE 1<>1 returns no rows but yields an empty DataTable with the attachment
                // table's columns, ready to be filled.
                sql = "SELECT * FROM Tb_DivfManage_FileAnnex WHERE 1<>1";

                DataTable dt = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                DataRow row;

                foreach (var model in list)
                {
                    row = dt.NewRow();
                    row["ID"] = Guid.NewGuid().ToString();
                    row["AttachedID"] = item.ID;
                    row["FileName"] = model.FileName;
                    row["FileSize"] = model.FileSize;
                    row["FullPath"] = model.FullPath;
                    row["FileRemark"] = model.FileRemark;
                    row["Sort"] = "0";
                    dt.Rows.Add(row);
                }

                // Runs even for an empty list.
                BatchOperate.InsertSingleTable(BaseConfig, dt, "Tb_DivfManage_FileAnnex");

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including one after the first batch has run, is reported as false
                // with the exception text.
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();
        }

        /// <summary>
        /// 删除点位（逻辑删除）
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            // Soft-deletes every ID in the comma-separated idList field.
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                string idList = dr["idList"].ToString();
                // Doubles single quotes and rejoins with "','" so that the text, wrapped in
                // quotes, forms an IN list: "a,b" becomes a','b, giving IN('a','b').
                idList = string.Join("','", idList.Replace("'", "''").Split(','));

                // One live reference anywhere stops the whole batch: contract points are matched
                // by ContractPointID and other points by ChangeID.
                if (GetIsDel(idList, new string[] { "Tb_DivfManage_ContractPoint", "Tb_DivfManage_Point" }, 
                    new string[] { "ContractPointID", "ChangeID" }) > 0)
                {
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    return result.ToJson();
                }

                // Rows are flagged rather than removed, recording the user and the server time;
                // the list queries skip them through ISNULL(IsDelete,0)=0.
                sql = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();
        }

        /// <summary>
        /// 检查数据是否有被占用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tableName"></param>
        /// <param name="whereField"></param>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            // Adds up counts of live rows into one T-SQL variable. tableName and whereField are
            // read at the same index, so whereField needs at least as many entries, and id must
            // already be in the quoted-join form Del builds.
            string sql = "DECLARE @Count INT=0;";

            for (int i = 0; i < tableName.Length; i++)
            {
                sql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " IN ('" + id + "');";

            }

            #region 手动增加点位所关联的表

            // The contract-point view is always counted as well, whatever tables the caller
            // passes.
            sql += "SELECT @Count+= COUNT(1) FROM View_Tb_DivfManage_ContractPoint WHERE ISNULL(IsDelete,0)=0 AND ContractPointID IN ('" + id + "');";

            #endregion

            sql += "SELECT @Count;";
            // Parses the final SELECT @Count; for Del's arguments this is the sum of three counts.
            return Int32.Parse(new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString());
        }
    }
}
