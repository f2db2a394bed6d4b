/*
 * Handles warehouse stock counts (盘点). Operate passes the first row of the parameter table to one
 * handler, and each handler returns a string: JSON, "true"/"false" or error text. Save turns the
 * row's CalResult JSON into detail rows and has GetSqlStr build the header and detail SQL. It runs
 * that list through DbHelperSQL.ExecuteSqlTran and reads the saved details back. GetBookQuantity
 * supplies each material's stock quantity to both GetSqlStr and Update. Other handlers check for
 * existing or pending counts, page the count list, list materials for a count period, or delete a
 * count still in "未启动" state. Literal values go into SQL text through SqlSafe and SqlNumber.
 */
using ELBELIA.BLL.Mt;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Mt;
using Dapper;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Web;

namespace Libraries
{
    public class MtInventory : PubInfo
    {
        public override string Operate(string OpType, DataTable Attribute)
        {
            // The static DbHelperSQL connection string is shared state. It is pointed at the
            // logged-in user's database before dispatch so that later DbHelperSQL calls in the
            // handlers reach that database.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string TableRows = string.Empty;
            DataSet DsSql = new DataSet();
            // Only the first row is used. With an empty table dr is null, and Update,
            // DelInventory, Save and GetMaterialList test for that before reading columns.
            DataRow dr = (Attribute.Rows.Count>0) ? Attribute.Rows[0] : null;
            // An OpType not listed below leaves TableRows empty, so the caller gets "".
            switch (OpType)
            {
                case "GetInfoList"://盘点列表查询
                    TableRows = GetList(dr);
                    break;
                case "Save"://新增保存
                    TableRows = Save(dr);
                    break;
                case "DelInventory": //删除
                    TableRows = DelInventory(dr);
                    break;
                case "Update": //更新账面值
                    TableRows = Update(dr);
                    break;
                case "GetMaterialList":// 通过盘点类型仓库和时间获取所有物品
                    TableRows = GetMaterialList(dr);
                    break;
                case "CheckInventorylList":// 通过盘点类型仓库校验是否都已经完成
                    TableRows = CheckInventorylList(dr);
                    break;
                case "CheckInventoryPandian":
                    TableRows = CheckInventoryPandian(dr);
                    break;
            }
            return TableRows;
        }

        /// <summary>
        /// 检查在该仓库在某个时间段内是否有盘点记录
        /// </summary>
        /// <param name="dr"></param>
        private string CheckInventoryPandian(DataRow dr)
        {
            string WareHouseId = AppGlobal.StrToStr(dr["WareHouseId"].ToString());//仓库Id

            IDbConnection dbConnection = new SqlConnection(Bp.LoginSQLConnStr);
            // ISNULL turns a missing setting into 1, and 1 means that period's count is not
            // required. Only a stored 0 makes a monthly or quarterly count mandatory.
            var modelquery = @"select isnull(pandianDay,1) pandianDay,isnull(pandianQuarter,1)pandianQuarter from Tb_Mt_ParameterPurchase";
            var liparm = dbConnection.Query<Tb_Mt_ParameterPurchase>(modelquery).ToList();
            // With no parameter row at all, the check passes with "true".
            if (liparm.Count > 0)
            {
                // Neither a monthly nor a quarterly count is required, so there is nothing to
                // verify.
                if (liparm[0].PandianDay == 1 && liparm[0].PandianQuarter == 1)
                {
                    return "true";
                }
                string Stime = "";
                string Etime = "";
                string Pandian = "";
                // When both flags are 0, the monthly rule wins because the quarterly branch is an
                // else.
                if (liparm[0].PandianDay == 0)
                {//判断盘点是月盘
                    // The window starts on day 1 of the current month at midnight, because the
                    // format hard-codes "01".
                    Stime = DateTime.Now.ToString("yyyy-MM-01 00:00:00");//本月的第一天
                    Etime = AppGlobal.StrToDate(DateTime.Now.ToString()).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd 23:59:59");//本月的最
                    Pandian = "月盘";
                }
                else if (liparm[0].PandianQuarter == 0)
                {//判断盘点是季度
                    DateTime thisData = DateTime.Now;
                    // Steps back to the first month of the quarter: (Month - 1) % 3 is the offset
                    // inside the quarter. For August 20 the offset is 1, giving July 20.
                    // Subtracting Day - 1 days gives July 1, and adding 3 months minus a day gives
                    // September 30.
                    DateTime dprtMonth = thisData.AddMonths(-((thisData.Month - 1) % 3));
                    DateTime dvarBegin = dprtMonth.AddDays(1 - thisData.Day);
                    DateTime dvarEnd = dvarBegin.AddMonths(3).AddDays(-1);
                    Stime = dvarBegin.ToString("yyyy-MM-01 00:00:00");
                    Etime = dvarEnd.ToString("yyyy-MM-dd 23:59:59");
                    Pandian = "季度";
                }

                // A count satisfies the rule only if it is in dic.审核中 or dic.已审核 state. Its
                // TypeCode must equal the period label chosen above, and its date must fall inside
                // the window, for this warehouse. One match is enough for "true".
                modelquery = @"select Id from Tb_Mt_Inventory where ([State]='"+ dic.审核中.ToString() + "' or [State]='"+ dic.已审核.ToString() + "') and TypeCode=@TypeCode and WareHouseId=@WareHouseId and inventoryDate between @Stime and @Etime";
                var list = dbConnection.Query<Tb_Mt_Inventory>(modelquery, new { TypeCode = Pandian, WareHouseId, Stime, Etime }).ToList();
                dbConnection.Dispose();

                if (list.Count > 0)
                {
                    return "true";
                }
                //否则没有
                return "false";
            }
            else
            {
                return "true";
            }
        }

        /// <summary>
        /// 检查系统是否存在审核中的盘点
        /// </summary>
        /// <param name="dr"></param>
        private string CheckInventorylList(DataRow dr)
        {
            string WareHouseId = dr["WareHouseId"].ToString();
            IDbConnection dbConnection = new SqlConnection(Bp.LoginSQLConnStr);
            // Any count for this warehouse still in dic.审核中 state makes the answer "false". Having
            // none, or a count in any other state, gives "true".
            var modelquery = @"select * from Tb_Mt_Inventory where State='"+ dic.审核中.ToString() + "' and WareHouseId=@WareHouseId";
            List<Tb_Mt_Inventory> list = dbConnection.Query<Tb_Mt_Inventory>(modelquery, new { WareHouseId }).ToList();

            if (list != null && list.Count > 0)
            {
                return "false";
            }
            return "true";
        }

        /// <summary>
        /// 根据仓库 跟新盘点中 账面value值
        /// </summary>
        /// <returns></returns>
        private string Update(DataRow dr)
        {

            // Nothing is written to the database here. The CalResult rows are enriched and sent
            // back as JSON. If CalResult yields no rows, an empty string is returned.
            if (dr != null)
            {
                string TableRows = "";
                try
                {
                    //通过计算参数，改变是否已盘，是否赔偿，物品的账目值等
                    string jsonStrUp = dr["CalResult"].ToString();
                    DataTable dt_InvenUp = JSONHelper.JsonToDataTable(jsonStrUp);

                    if (dt_InvenUp != null && dt_InvenUp.Rows.Count > 0)
                    {
                        foreach (DataRow dr_upItem in dt_InvenUp.Rows)
                        {
                            // Stored flags use "0" for yes, so "0" shows as "是" and every other
                            // value, including empty, shows as "否". GetSqlStr maps "是" back to 0.
                            dr_upItem["IsCompensate"] = (dr_upItem["IsCompensate"].ToString() == "0") ? "是" : "否";
                            // A missing cell arrives as DBNull rather than null. DBNull's
                            // ToString() is empty, so the column ends up as text either way.
                            dr_upItem["Compensater"] = (dr_upItem["Compensater"] == null) ? "" : dr_upItem["Compensater"].ToString();
                            // The book quantity is replaced by the current stock quantity for this
                            // warehouse and material, not taken from the client JSON.
                            dr_upItem["BookQuantity"] = GetBookQuantity(dr["WareHouseId"].ToString(), dr_upItem["MaterialId"].ToString());

                            DataSet DsMaterial = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select ISNULL(DepositPlace,'') as DepositPlace from Tb_Mt_WareHouseMaterial where MaterialId='" + SqlSafe(dr_upItem["MaterialId"]) + "' and WareHouseId='" + SqlSafe(dr["WareHouseId"]) + "'");
                            // When the material has no warehouse assignment row, the storage place
                            // is blanked rather than left as sent.
                            if (DsMaterial != null && DsMaterial.Tables.Count > 0 && DsMaterial.Tables[0].Rows.Count > 0)
                            {
                                dr_upItem["DepositPlace"] = DsMaterial.Tables[0].Rows[0]["DepositPlace"].ToString();
                            }
                            else
                            {
                                dr_upItem["DepositPlace"] = "";
                            }
                        }
                        TableRows = JSONHelper.FromDataTable(dt_InvenUp);
                    }
                }
                catch (Exception ex)
                {
                    // Failures come back as "false:" plus the exception message, the same prefix
                    // the other handlers use for errors.
                    TableRows = "false:" + ex.Message;
                }
                return TableRows;
            }

            return "false:出现内部错误";
        }

        /// <summary>
        /// 刪除明細表記錄
        /// </summary>
        /// <param name="id">明细Id</param>
        /// <returns></returns>
        public string DelDetail(string id)
        {

            // An empty id is refused with "操作错误". Success is signalled by an empty string, and a
            // failure by the bare exception message without a "false:" prefix.
            if (id != "")
            {
                string TableRows = "";

                Bll_Tb_Mt_InventoryDetail bmod = new Bll_Tb_Mt_InventoryDetail();
                try
                {
                    bmod.Delete(id);
                }
                catch (Exception ex)
                {
                    TableRows = ex.Message;
                }
                return TableRows;
            }
            return "操作错误";

        }

        /// <summary>
        /// 刪除記錄
        /// </summary>
        /// <param name="dr">盘点Id</param>
        /// <returns></returns>
        private string DelInventory(DataRow dr)
        {

            if (dr != null)
            {
                // "true" is also returned when the count is not found or is not in "未启动" state. In
                // that case nothing is deleted.
                string TableRows = "true";

                Bll_Tb_Mt_Inventory bpp = new Bll_Tb_Mt_Inventory();
                Tb_Mt_Inventory parppd = new Tb_Mt_Inventory();

                try
                {
                    // The detail rows are deleted before the header row inside one
                    // TransactionScope. Complete is reached only when neither delete throws;
                    // otherwise the scope is disposed uncompleted and the exception text is
                    // returned.
                    using (var scope = new TransactionScope())
                    {
                        parppd = bpp.GetModel(dr["Id"].ToString());
                        if (parppd != null && parppd.State == "未启动")
                        {
                            //删除明细表
                            Bll_Tb_Mt_InventoryDetail bppd = new Bll_Tb_Mt_InventoryDetail();
                            bppd.Delete(parppd.Id);
                            bpp.Delete(parppd.Id);
                        }

                        scope.Complete();
                    }
                }
                catch (Exception ex)
                {
                    TableRows = ex.Message;
                }
                return TableRows;
            }
            return "操作错误";

        }

        /// <summary>
        /// dt_InventoryDetail 对于这张表示特殊处理 dta表中数组，表示在修改某仓库时，有些物品是没有显示出来的 则 那些物品不进行删除
        /// 新增的时候 仓库对应需要存在的物品全部显示出来
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Save(DataRow dr)
        {

            if (dr != null)
            {
                string TableRows = "";

                //1基本信息表
                string opType = dr["OpType"].ToString();
                int i = 0;

                string Id = "";

                Bll_Tb_Mt_Inventory bpp = new Bll_Tb_Mt_Inventory();
                Bll_Tb_Mt_InventoryDetail bppd = new Bll_Tb_Mt_InventoryDetail();
                // The header model is mapped from the same row, so the row also carries the
                // Inventory column values.
                Tb_Mt_Inventory parppd = Libraries.BaseModel<Tb_Mt_Inventory>.ToModel(dr);

                try
                {
                    string jsonStr = dr["CalResult"].ToString();

                    DataTable dt_InventoryDetail = new DataTable();
                    List<string> li = new List<string>();

                    //2物品信息明细表
                    if (jsonStr != "")
                    {
                        dt_InventoryDetail = JSONHelper.JsonToDataTable(jsonStr);  //解析出明细数据
                    }
                    //获取保存基本信息表和明细表的sql
                    li = GetSqlStr(parppd, dt_InventoryDetail, opType, out Id);

                    // A result of 0 from the batch is treated as failure.
                    i = DbHelperSQL.ExecuteSqlTran(li);

                    if (i == 0)
                    {
                        // The thrown text already starts with "false:", and the catch adds another
                        // prefix, so the caller sees "false:false:出现内部错误".
                        throw new Exception("false:出现内部错误");
                    }
                    // An empty Id means GetSqlStr matched none of its cases (for example an "edit"
                    // with no Id), so no statements ran.
                    if (Id == "")
                    {
                        throw new Exception("false:出现内部错误");
                    }
                    //查询保存后的明细信息返回界面
                    DataSet dsAppdetail = bppd.GetList("  InventoryId='" + SqlSafe(Id) + "'");
                    // The saved details are re-read so the client receives database values. If the
                    // count has no detail rows, TableRows stays empty.
                    if (dsAppdetail != null && dsAppdetail.Tables.Count > 0 && dsAppdetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr_upItem in dsAppdetail.Tables[0].Rows)
                        {
                            //返回界面bbol值
                            dr_upItem["IsCompensate"] = (dr_upItem["IsCompensate"].ToString() == "0") ? "是" : "否";
                            dr_upItem["Compensater"] = (dr_upItem["Compensater"] == null) ? "" : dr_upItem["Compensater"].ToString();

                        }
                        TableRows = JSONHelper.FromDataTable(dsAppdetail.Tables[0]);
                    }
                }
                catch (Exception ex)
                {
                    TableRows = "false:" + ex.Message;
                }
                return TableRows;
            }

            return "false:出现内部错误";
        }

        /// <summary>
        /// Builds the statement list for Save and reports the header Id through the out parameter.
        /// The three branches depend on OpType and on whether item.Id is set. Id stays "" when no
        /// branch applies, which Save treats as an error.
        /// </summary>
        private List<string> GetSqlStr(Tb_Mt_Inventory item, DataTable dt_InventoryDetail, string OpType, out string Id)
        {
            List<string> li = new List<string>();
            string tempId = "";
            int isComp = 0;

            //添加主表sql语句
            if (item.Id == "" && OpType == "add")
            {
                // A new count gets a fresh GUID. Detail Ids are not generated here; they come from
                // each JSON row's Id column.
                item.Id = Guid.NewGuid().ToString();
                tempId = item.Id;
                li.Add(@"INSERT INTO [Tb_Mt_Inventory]([Id],[BussId],[WareHouseId],[TypeCode],[InventoryNum],[InventoryDate],[DepCode],[Inventoryer],[Prisoner],[Originator],[Memo],[State]
                       )VALUES('" + SqlSafe(item.Id) + "','" + SqlSafe(item.BussId) + "' , '" + SqlSafe(item.WareHouseId) + "', '" + SqlSafe(item.TypeCode) + "', '" + SqlSafe(item.InventoryNum) + "', '" + item.InventoryDate.ToString() + "', '" + SqlSafe(item.DepCode) + "', '" + SqlSafe(item.Inventoryer) + "', '" + SqlSafe(item.Prisoner) + "', '" + SqlSafe(item.Originator) + "', '" + SqlSafe(item.Memo) + "','" + SqlSafe(item.State) + "'    )");

                //物品详细信息sql
                foreach (DataRow dr in dt_InventoryDetail.Rows)
                {
                    // "是" is stored as 0 and any other text as 1. For example, "否" or an empty
                    // value both give 1.
                    isComp = dr["IsCompensate"].ToString() == "是" ? 0 : 1;
                    // New details take their book quantity from stock and are inserted unquoted as
                    // a number. No RealQuantity is written at creation time.
                    li.Add(@"INSERT INTO [Tb_Mt_InventoryDetail]([Id],[InventoryId],[MaterialId],[BookQuantity],[IsCompensate]
                       )VALUES('" + SqlSafe(dr["Id"]) + "','" + SqlSafe(item.Id) + "', '" + SqlSafe(dr["MaterialId"]) + "'," + GetBookQuantity(item.WareHouseId, dr["MaterialId"].ToString()) + "," + isComp + ")");
                }

                // Clearing Id stops the following "add && Id != """ branch from also firing.
                // Without this, that branch would update the new header and delete the detail rows
                // just inserted. tempId keeps the real Id for the out parameter.
                item.Id = "";
            }

            //未启动
            if (OpType == "add" && item.Id != "")
            {
                tempId = item.Id;
                // Rewriting a not-started count replaces the whole header, then deletes all its
                // details and reinserts them. The JSON therefore has to carry the full detail set,
                // because any row it omits is lost.
                li.Add(@"UPDATE [Tb_Mt_Inventory] SET  [BussId] ='" + SqlSafe(item.BussId) + "' ,[WareHouseId] = '" + SqlSafe(item.WareHouseId) + "',[TypeCode] = '" + SqlSafe(item.TypeCode) + "',[InventoryNum] = '" + SqlSafe(item.InventoryNum) + "',[InventoryDate] = '" + item.InventoryDate.ToString() + "',[DepCode] = '" + SqlSafe(item.DepCode) + "',[Inventoryer] = '" + SqlSafe(item.Inventoryer) + "',[Prisoner] = '" + SqlSafe(item.Prisoner) + "',[Originator] = '" + SqlSafe(item.Originator) + "',[Memo] = '" + SqlSafe(item.Memo) + "',[State] = '" + SqlSafe(item.State) + "' where Id='" + SqlSafe(item.Id) + "'");

                li.Add("delete from Tb_Mt_InventoryDetail where InventoryId='" + SqlSafe(item.Id) + "' ");

                foreach (DataRow dr in dt_InventoryDetail.Rows)
                {
                    isComp = dr["IsCompensate"].ToString() == "是" ? 0 : 1;
                   
                    //物品详细信息
                    li.Add(@"INSERT INTO [Tb_Mt_InventoryDetail]([Id],[InventoryId],[MaterialId],[BookQuantity],[RealQuantity]," + 
                        "[IsCompensate]" +
                         ")VALUES('" + SqlSafe(dr["Id"]) + "','" + SqlSafe(item.Id) + "', '" + SqlSafe(dr["MaterialId"]) + "'," + GetBookQuantity(item.WareHouseId, dr["MaterialId"].ToString()) + "," + SqlNumber(dr["RealQuantity"]) + "," + isComp + 
                         ")");
                }

            }

            else if (OpType == "edit" && item.Id != "")
            {
                tempId = item.Id;
                //盘点中
                li.Add(@"UPDATE [Tb_Mt_Inventory] SET  [BussId] ='" + SqlSafe(item.BussId) + "' ,[WareHouseId] = '" + SqlSafe(item.WareHouseId) + "',[TypeCode] = '" + SqlSafe(item.TypeCode) + "',[InventoryNum] = '" + SqlSafe(item.InventoryNum) + "',[InventoryDate] = '" + item.InventoryDate.ToString() + "',[DepCode] = '" + SqlSafe(item.DepCode) + "',[Inventoryer] = '" + SqlSafe(item.Inventoryer) + "',[Prisoner] = '" + SqlSafe(item.Prisoner) + "',[Originator] = '" + SqlSafe(item.Originator) + "',[Memo] = '" + SqlSafe(item.Memo) + "',[State] = '" + SqlSafe(item.State) + "' where Id='" + SqlSafe(item.Id) + "'");

                foreach (DataRow dr in dt_InventoryDetail.Rows)
                {
                    isComp = dr["IsCompensate"].ToString() == "是" ? 0 : 1;

                    //物品详细信息
                    li.Add(@"UPDATE [Tb_Mt_InventoryDetail] SET [RealQuantity] = " + SqlNumber(dr["RealQuantity"]) + ",[IsCompensate] = " + isComp + ",[Compensater] = '" + SqlSafe(dr["Compensater"]) + "'" +
                          "   WHERE Id = '" + SqlSafe(dr["Id"]) + "' ");
                }

            }

            Id = tempId;
            return li;

        }

        /// <summary>
        /// 获取明细信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetList(DataRow dr)
        {
            System.Text.StringBuilder Strb = new System.Text.StringBuilder();
            if (dr != null)
            {
                #region({1}TypeCode//盘点类型({2}Id//盘点Id({3}InventoryNum).盘点编号({4}WareHouseId)仓库
                // The WHERE fragment begins with "AND" and is appended to BaseGetData's own
                // condition. Warehouses are first limited to those permitted for the login roles
                // list, which is inserted as given.
                Strb.AppendFormat(@"AND WareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN ({0}))", Bp.LoginRoles);
                // Each non-empty filter narrows the result. InventoryNum and Inventoryer must
                // match exactly; TypeCode, WareHouseId, DepCode and InventoryDate match as
                // substrings.
                if (dr["InventoryNum"].ToString() != "")
                {
                    Strb.Append(" and InventoryNum='" + SqlSafe(dr["InventoryNum"]) + "'");
                }
                if (dr["TypeCode"].ToString() != "")
                {
                    Strb.Append(" and TypeCode like '%" + SqlSafe(dr["TypeCode"]) + "%'");
                }
                if (dr["WareHouseId"].ToString() != "")
                {
                    Strb.Append(" and WareHouseId like '%" + SqlSafe(dr["WareHouseId"]) + "%'");
                }
                if (dr["DepCode"].ToString() != "")
                {
                    Strb.Append(" and DepCode like '%" + SqlSafe(dr["DepCode"]) + "%'");
                }
                if (dr["Inventoryer"].ToString() != "")
                {
                    Strb.Append(" and Inventoryer='" + SqlSafe(dr["Inventoryer"]) + "'");
                }
                if (dr["InventoryDate"].ToString() != "")
                {
                    Strb.Append(" and InventoryDate like '%" + SqlSafe(dr["InventoryDate"]) + "%'");
                }
                #endregion
            }

            int pageCount;
            int recordCount;

            // The page number and page size come from the row's page and rows columns. The query
            // reads View_Mt_InventoryList, sorted by InventoryNum with Id as key, and
            // JSONHelper.ToEasyUiGrid turns the DataSet into the response.
            DataSet DsSql = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Strb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "InventoryNum", 1, "View_Mt_InventoryList", "Id");
            string TableRows = JSONHelper.ToEasyUiGrid(DsSql);
            return TableRows;
        }

        /// <summary>
        ///根据盘点Id获取明细表的记录 
        /// </summary>
        /// <param name="id">盘点Id</param>
        public DataTable GetInventoryDetailList(string id)
        {

            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            Bll_Tb_Mt_InventoryDetail insp = new Bll_Tb_Mt_InventoryDetail();
            ds = insp.GetList("  InventoryId = '" + SqlSafe(id) + "'");

            // With no DataSet or no table, an empty DataTable with no columns is returned instead
            // of null.
            if (ds != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }

        /// <summary>
        /// 获取账目的值
        /// </summary>
        /// <param name="WareHouseId"></param>
        /// <param name="MaterialId"></param>
        /// <returns></returns>
        public string GetBookQuantity(string WareHouseId, string MaterialId)
        {
            Bll_Tb_Mt_Store bStore = new Bll_Tb_Mt_Store();
            Tb_Mt_Store store = new Tb_Mt_Store();
            DataSet ds = bStore.GetList(" WareHouseId='" + SqlSafe(WareHouseId) + "' and MaterialId='" + SqlSafe(MaterialId) + "'");
            // Only the first matching stock row is used. With no stock row the quantity is "0".
            // The value is returned as text because GetSqlStr splices it straight into SQL.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["Quantity"].ToString();
            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// 检查同一个盘点中是否有同一个物品的两种记录
        /// </summary>
        /// <param name="InventoryId">盘点Id</param>
        /// <param name="detailId">盘点明细Id</param>
        /// <returns></returns>
        public bool CheckMaterialId(string InventoryId, string detailId)
        {
            // Starts as true and turns false when any detail row of this count has a MaterialId
            // equal to the second argument. The comparison is against MaterialId, not the detail
            // Id.
            bool bb = true;
            Bll_Tb_Mt_InventoryDetail bInventoryDetail = new Bll_Tb_Mt_InventoryDetail();
            Tb_Mt_InventoryDetail inspModel = new Tb_Mt_InventoryDetail();
            DataSet ds = bInventoryDetail.GetList("  InventoryId = '" + SqlSafe(InventoryId) + "'");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["MaterialId"].ToString() == detailId)
                    {
                        bb = false;
                    }
                }
            }
            return bb;
        }

        /// <summary>
        /// 通过盘点类型仓库和时间获取所有物品
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetMaterialList(DataRow dr)
        {
            DataSet DsSql = new DataSet();
            if (dr != null)
            {
                #region({1}盘点类型
                // TypeCode chooses the date window passed to the stored procedure. All windows run
                // from 00:00:00 on the first day to 23:59:59 on the last.
                string TypeCode = dr["TypeCode"].ToString();

                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

                SqlParameter[] para = new SqlParameter[] {
                     new SqlParameter("@WareHouseId",SqlDbType.VarChar,1000),
                    new SqlParameter("@BeginTime",SqlDbType.VarChar,100),
                    new SqlParameter("@EndTime",SqlDbType.VarChar,100)
                };
                para[0].Value = dr["WareHouseId"].ToString();

                if (TypeCode == "月盘")
                {
                    // The window runs from the first to the last day of the count date's month.
                    // For a count dated March 17, that is March 1 00:00:00 to March 31 23:59:59.
                    para[1].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString()).ToString("yyyy-MM-01 00:00:00");
                    para[2].Value = AppGlobal.StrToDate(para[1].Value.ToString()).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                }
                else if (TypeCode == "年度")
                {
                    //日期格式可能为 2012 或者 2012-11-11
                    if (dr["InventoryDate"].ToString().Trim().Length == 4)
                        para[1].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString().Trim() + "-01-01 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                    else
                        para[1].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString()).ToString("yyyy-01-01 00:00:00");
                    //取一年的
                    para[2].Value = AppGlobal.StrToDate(para[1].Value.ToString()).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                }
                else if (TypeCode == "季度")
                {
                    ////判断时间是属于本季度的那个月
                    DateTime curDate = AppGlobal.StrToDate(dr["InventoryDate"].ToString());
                    // Same quarter arithmetic as CheckInventoryPandian, but based on the count
                    // date instead of today. A count dated August 20 gives July 1 to September 30.
                    DateTime dprtMonth = curDate.AddMonths(-((curDate.Month - 1) % 3));
                    DateTime dvarBegin = dprtMonth.AddDays(1 - curDate.Day);
                    DateTime dvarEnd = dvarBegin.AddMonths(3).AddDays(-1);

                    para[1].Value = dvarBegin.ToString("yyyy-MM-01 00:00:00");
                    para[2].Value = dvarEnd.ToString("yyyy-MM-dd 23:59:59");
                }
                else if (TypeCode == "年中")
                {
                    //日期格式可能为 2012 或者 2012-11-11
                    if (dr["InventoryDate"].ToString().Trim().Length == 4)
                        para[1].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString().Trim() + "-01-01 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                    else
                        para[1].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString()).ToString("yyyy-01-01 00:00:00");
                    //取半年的
                    para[2].Value = AppGlobal.StrToDate(para[1].Value.ToString()).AddMonths(6).AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                }
                else
                {
                    // Any other type covers only the count date itself, from midnight to 23:59:59.
                    para[1].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString()).ToString("yyyy-MM-dd 00:00:00");
                    para[2].Value = AppGlobal.StrToDate(dr["InventoryDate"].ToString()).ToString("yyyy-MM-dd 23:59:59");
                }
                #endregion
                DbHelperSQLP dbmsqlp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                string sqlProc = "Proc_Tb_Mt_InventoryGetAllMaterial"; //存储过程

                IDataParameter[] parameters = para;

                // The procedure runs on the private connection string, not on DbHelperSQL's. If dr
                // is null, an empty DataSet is serialized.
                DsSql = dbmsqlp.RunProcedure(sqlProc, parameters, "RetDataSet"); //运用存储过程
            }
            string TableRows = JSONHelper.FromDataSet(DsSql);
            return TableRows;
        }

        /// <summary>
        /// 盘点报表呈现
        /// </summary>
        /// <param name="dr">盘点Id</param>
        /// <returns>数据集</returns>
        public DataSet InventoryReport_1329(DataRow dr)
        {
            DataSet DsSql = new DataSet();
            if (dr != null)
            {
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

                SqlParameter[] para = new SqlParameter[] {
                     new SqlParameter("@Id",SqlDbType.VarChar,1000)
                };
                // The count Id is the only procedure parameter. If dr is null, an empty DataSet is
                // returned without calling the procedure.
                para[0].Value = dr["Id"].ToString();
                DbHelperSQLP dbmsqlp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                string sqlProc = "Proc_Tb_Mt_Inventory_1329"; //存储过程

                IDataParameter[] parameters = para;

                DsSql = dbmsqlp.RunProcedure(sqlProc, parameters, "RetDataSet"); //运用存储过程
            }
            return DsSql;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, so a'b
            // becomes a''b. Null gives "", and DBNull also gives "" through ToString().
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 将数值转换为SQL数字文本，无法识别时为NULL
        /// </summary>
        private static string SqlNumber(object value)
        {
            decimal number;
            // Parsing uses the invariant culture with NumberStyles.Any, so "1,234.50" is read as
            // 1234.50. It is written back as "1234.50" with no group separator. Empty or
            // unparseable text becomes the unquoted SQL keyword NULL.
            if (value != null && decimal.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

    }
}
