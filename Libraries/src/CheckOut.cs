/*
 * Answers material check-out requests: a dispatcher takes an operation name and a request
 * DataTable, and the handlers read their parameters from the table's first row. List handlers
 * build a SQL condition string of AND clauses from optional filter columns, page through a
 * database view with BaseGetData.GetList, and return EasyUI grid JSON. Other handlers check a
 * check-out grid against stock and batch balances, pick batches oldest-first for requested
 * quantities, fill in a weighted-average price, or run stored procedures. Failures come back as
 * strings that start with "false:", and success as JSON or "true". Every call sets static
 * connection settings on DbHelperSQL first, so those settings are shared across all callers.
 */
using ELBELIA.BLL.Mt;
using ELBELIA.DBUtility;
using ELBELIA.Model.Mt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Common;
using Dapper;
namespace Libraries
{
    /// <summary>
    /// Request handler for check-out operations; Operate is the single entry point and the other
    /// instance methods are reached through it.
    /// </summary>
    public class CheckOut : PubInfo
    {
        #region 根据传入的操作方法选择执行的方法。
        /// <summary>
        /// Maps OpType to one handler and returns that handler's string; an OpType that matches no
        /// case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Points the static DbHelperSQL connection at the logged-in user's database before any
            // handler runs, because the BLL objects used below go through that shared setting.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string s = "";
            EasyUiTree ut = new EasyUiTree();
            DataSet Ds = new DataSet();

            // Reading the first row here means an empty request table throws before dispatch, so
            // every handler can assume row 0 exists.
            DataRow SRow = Data.Rows[0];

            StringBuilder X = new StringBuilder();
            switch (OpType)
            {
                case "CheckOutList":
                    s = CheckOutList(Data);
                    break;
                case "CheckOutDelete":
                    s = CheckOutDelete(Data);
                    break;
                case "CalculationRows":
                    s = CalculationRows(Data);
                    break;
                case "MaterialCheckOutList1000": //按仓库查询历史领料库存
                    s = MaterialCheckOutList1000(Data);
                    break;
                case "MaterialCheckOutList1001": //按仓库按批次查询领料库存
                    s = MaterialCheckOutList1001(Data);
                    break;
                case "MaterialCheckOutList1001_new": //按仓库按批次查询领料库存
                    s = MaterialCheckOutList1001_new(Data);
                    break;
                case "MaterialGetCheckOutDetail1001": //按仓库按材料FIFO(先进先出)计算领料明细
                    s = MaterialGetCheckOutDetail1001(Data);
                    break;
                case "MaterialCheckOutList1002": //按仓库按项目查询成本领料台账
                    s = MaterialCheckOutList1002(Data);
                    break;
                case "CheckOutDetailList":
                    s = CheckOutDetailList(Data);
                    break;
                case "Check1001InOut":
                    // This handler takes only the first row, not the whole table.
                    s = Check1001InOut(Data.Rows[0]);
                    break;
                case "CheckOutListDialog":
                    s = CheckOutListDialog(Data);
                    break;
                case "CheckOutDetailListDialog":
                    s = CheckOutDetailListDialog(Data);
                    break;
                case "CheckOutDetailListDialog_New":
                    s = CheckOutDetailListDialog_New(Data);
                    break;
            }
            return s;
        }

        /// <summary>
        /// Lists approved check-outs of type 领料出库 in one warehouse for a pick dialog, paged by the
        /// request's page and rows values and ordered by ReceiptSign.
        /// </summary>
        public string CheckOutListDialog(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            DataRow SRow = Data.Rows[0];
            // WareHouseId is read without a Contains check, so the column is required; the date
            // and sign filters are optional.
            string StrWhere = " AND WareHouseId ='" + AppGlobal.ChkStr(SRow["WareHouseId"].ToString()) + "'";
            if (Data.Columns.Contains("CheckOutStartDate") && SRow["CheckOutStartDate"].ToString() != "")
            {
                StrWhere += " AND ReceiptDate >= '" + AppGlobal.ChkStr(SRow["CheckOutStartDate"].ToString()) + "'";
            }
            if (Data.Columns.Contains("CheckOutEndDate") && SRow["CheckOutEndDate"].ToString() != "")
            {
                StrWhere += " AND ReceiptDate <= '" + AppGlobal.ChkStr(SRow["CheckOutEndDate"].ToString()) + "'";
            }
            // A DataRow indexer yields DBNull rather than null for an empty cell, so this test
            // only checks that the column exists; an empty sign adds LIKE '%%'.
            if (Data.Columns.Contains("ReceiptSign") && SRow["ReceiptSign"] != null)
            {
                StrWhere += " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(SRow["ReceiptSign"].ToString()) + "%'";
            }
            // These two fixed clauses keep only approved, material-issue check-outs, whatever else
            // the caller sends.
            StrWhere += " AND State= '已审核'";
            StrWhere += " AND checkouttype ='领料出库'";

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()), "ReceiptSign", 0, "View_Tb_Mt_CheckOut_Filter", "Id"
              );

            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }

        /// <summary>
        /// Lists the lines of one check-out (request column Id) that no approved storage detail has
        /// taken yet, so lines already returned to stock are left out of the dialog.
        /// </summary>
        public string CheckOutDetailListDialog(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            DataRow SRow = Data.Rows[0];
            string StrWhere = " and CheckOutId='" + AppGlobal.ChkStr(SRow["Id"].ToString()) + "'";
            if (Data.Columns.Contains("MaterialName") && SRow["MaterialName"].ToString() != "")
            {
                StrWhere += " and MaterialName like '%" + AppGlobal.ChkStr(SRow["MaterialName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Num") && SRow["Num"].ToString() != "")
            {
                StrWhere += " and Num like '%" + AppGlobal.ChkStr(SRow["Num"].ToString()) + "%'";
            }
            // NOT IN excludes a line whose id appears as CheckoutDetailId on any approved storage
            // detail; ISNULL turns missing ids into '' so a NULL in the subquery does not empty
            // the whole result.
            StrWhere += " and id not in (select isnull( CheckoutDetailId,'') from View_Tb_Mt_StorageDetail_Filter where State='已审核')";

            // Always the first page of up to 500 rows, ordered by Quantity; the request's paging
            // columns are ignored here.
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                1, 500, "Quantity", 0, "View_Tb_Mt_CheckOutDetail_Filter_1329", "Id"
              );

            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }
        /// <summary>
        /// Same as CheckOutDetailListDialog but returns up to 1000 rows and adds a combined search
        /// over material name or number.
        /// </summary>
        public string CheckOutDetailListDialog_New(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            DataRow SRow = Data.Rows[0];
            string hidval = "";
            string StrWhere = " and CheckOutId='" + AppGlobal.ChkStr(SRow["Id"].ToString()) + "'";
            if (Data.Columns.Contains("MaterialName") && SRow["MaterialName"].ToString() != "")
            {
                StrWhere += " and MaterialName like '%" + AppGlobal.ChkStr(SRow["MaterialName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Num") && SRow["Num"].ToString() != "")
            {
                StrWhere += " and Num like '%" + AppGlobal.ChkStr(SRow["Num"].ToString()) + "%'";
            }
            // hiNumOrMaterialName may hold several terms joined by '|'; each term must match
            // MaterialName or Num.
            if (Data.Columns.Contains("hiNumOrMaterialName") && !string.IsNullOrEmpty(SRow["hiNumOrMaterialName"].ToString()))//原料号 或 型号 .
            {
                hidval = SRow["hiNumOrMaterialName"].ToString().Trim();
                // Only a '|' after the first character counts as a batch; a value that starts with
                // '|' goes to the else branch and is matched as one whole string.
                if (hidval.IndexOf("|") > 0)//批量.
                {
                    // Each non-empty term adds its own AND group, so "abc|123" keeps only rows
                    // that match both abc and 123 in name or number.
                    foreach (string v in hidval.Split('|'))
                    {
                        if (v != "")
                        {
                            StrWhere += " and ( MaterialName like '%" + AppGlobal.ChkStr(v) + "%' or  Num like '%" + AppGlobal.ChkStr(v) + "%')";
                        }
                    }
                }
                else
                {
                    StrWhere += " and ( MaterialName like '%" + AppGlobal.ChkStr(hidval) + "%' or  Num like '%" + AppGlobal.ChkStr(hidval) + "%')";
                }
            }
            StrWhere += " and id not in (select isnull( CheckoutDetailId,'') from View_Tb_Mt_StorageDetail_Filter where State='已审核')";

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                1, 1000, "Quantity", 0, "View_Tb_Mt_CheckOutDetail_Filter_1329", "Id"
              );

            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }

        #region

        /// <summary>
        /// Splits requested quantities over stock batches of one warehouse, oldest receipt first,
        /// and returns the chosen batch lines as JSON.
        /// </summary>
        private string MaterialGetCheckOutDetail1001(DataTable data)//按仓库按材料FIFO(先进先出)计算领料明细
        {
            DataSet ds = null;
            System.Data.IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr);
            // Parameter checks run in order and return the first missing item as a "false:"
            // message.
            if (!(data.Rows.Count > 0))
            {
                return "false:未提供任何参数";
            }
            else if ((!data.Columns.Contains("hidWareHouseId")) || (data.Rows[0]["hidWareHouseId"].ToString() == ""))
            {
                return "false:未提供必须参数hidWareHouseId";
            }
            else if ((!data.Columns.Contains("hidvalues")) || (data.Rows[0]["hidvalues"].ToString() == ""))
            {
                return "false:未提供必须参数hidvalues";
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // hidvalues holds "MaterialId:Quantity" pairs joined by commas, e.g. "m1:10,m2:3";
                // the ids alone feed the IN list.
                List<SprintStr> list = GetString(data.Rows[0]["hidvalues"].ToString());
                List<string> materialIds = list.ConvertAll(model => model.MaterialId);
                sb.Append("select * from View_Tb_Mt_MaterialGetCheckOutDetail1001_Filter where 1=1 ");
                sb.Append(" and WareHouseId=@WareHouseId");
                // Dapper expands the list parameter into one SQL parameter per id, so the id
                // values are not pasted into the SQL text.
                sb.Append(" and MaterialId in @MaterialIds");
                // Ascending ReceiptDate gives the oldest batches first, which GetSprintDataSet
                // relies on to draw stock first-in first-out.
                sb.Append(" order by ReceiptDate asc");
                // The reader is copied into a DataSet so the rows can be filtered per material in
                // memory.
                ds = Dapper.DataConversion.ToDataSet(connection.ExecuteReader(sb.ToString(), new { WareHouseId = data.Rows[0]["hidWareHouseId"].ToString(), MaterialIds = materialIds }));
                string str = GetSprintDataSet(ds, list);
                return str;
            }
        }


        /// <summary>
        /// Checks a check-out grid (GridData JSON) against stock: first each material's total in
        /// the grid against the warehouse stock row, then each batch's total against what that
        /// storage detail still has.
        /// </summary>
        private string Check1001InOut(DataRow SRow)
        {
            Bll_Tb_Mt_Store June = new Bll_Tb_Mt_Store();
            // The grid rows must carry Quantity, MaterialId, MaterialName, StorageDetailId and
            // WareHouseId, since the loops and Compute filters below read them.
            DataTable Store = JSONHelper.JsonToDataTable(SRow["GridData"].ToString());
            DataColumn dc = new DataColumn();
            dc.ColumnName = "_Quantity";
            dc.DataType = System.Type.GetType("System.Decimal");
            // _Quantity and _CheckOut are decimal copies added so that Compute can SUM them;
            // Quantity arrives from JSON and may not be numeric.
            Store.Columns.Add(dc);
            dc = new DataColumn();
            dc.ColumnName = "_CheckOut";
            dc.DataType = System.Type.GetType("System.Decimal");
            Store.Columns.Add(dc);
            foreach (DataRow m in Store.Rows)
            {
                m["_Quantity"] = AppGlobal.StrToDec(m["Quantity"].ToString());
            }
            // For each grid row, the stock quantity is compared with the total of every grid row
            // for the same warehouse and material, so a material spread over several lines is
            // checked as one sum.
            foreach (DataRow m in Store.Rows)
            {
                DataTable Dt2 = (June.GetList("WareHouseId='" + AppGlobal.ChkStr(SRow["WareHouseId"].ToString()) + "' AND MaterialId='" + AppGlobal.ChkStr(m["MaterialId"].ToString()) + "'").Tables[0]);
                // A material with no stock row in this warehouse fails the same way as one with
                // too little stock.
                if (Dt2.Rows.Count > 0)
                {
                    // Only the first stock row returned is used.
                    DataRow SRow1 = Dt2.Rows[0];
                    // For example, stock 8 with two grid lines of 5 and 4 gives SubQuantity 9, and
                    // the check fails with that material's name.
                    decimal SubQuantity = AppGlobal.StrToDec(Store.Compute("SUM(_Quantity)", "WareHouseId='" + FilterValue(SRow["WareHouseId"].ToString()) + "' AND MaterialId='" + FilterValue(m["MaterialId"].ToString()) + "'").ToString());
                    decimal CurrentQuantity = AppGlobal.StrToDec(SRow1["Quantity"].ToString());
                    if (CurrentQuantity < SubQuantity)
                    {
                        return "false:" + m["MaterialName"].ToString() + "库存数量不足";
                    }
                }
                else
                {
                    return "false:" + m["MaterialName"].ToString() + "库存数量不足";
                }
            }
            //如果使用批次领料  判断入库单数量是否大于出库数.
            Bll_Tb_Mt_StorageDetail CInOut = new Bll_Tb_Mt_StorageDetail();
            Tb_Mt_StorageDetail CIORow = new Tb_Mt_StorageDetail();
            // Second pass: each batch has Quantity minus CheckOut left; the grid's total for that
            // StorageDetailId must not exceed it.
            foreach (DataRow m1 in Store.Rows)
            {
                CIORow = CInOut.GetModel(m1["StorageDetailId"].ToString());
                // For example, a batch received 20 with 15 already checked out has OldQ 5, so grid
                // lines totalling 6 for it fail.
                decimal OldQ = AppGlobal.StrToDec(CIORow.Quantity.ToString()) - AppGlobal.StrToDec(CIORow.CheckOut.ToString());
                decimal NewQ = AppGlobal.StrToDec(Store.Compute("SUM(_Quantity)", "StorageDetailId='" + FilterValue(m1["StorageDetailId"].ToString()) + "'").ToString());
                if (NewQ > OldQ)
                {
                    return "false:" + m1["MaterialName"].ToString() + "入库单可出库数量不足";
                }
            }
            // Reached only when every material and every batch passed both checks.
            return "true";
        }
        #endregion
        #region 出库单明细查询

        /// <summary>
        /// 出库单明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CheckOutDetailList(DataTable Data)
        {
            // Lists check-out detail lines in warehouses the current roles may see, with optional
            // date, name, type, sign and text filters, paged and ordered by ReceiptSign.
            int PageCount;
            int RecordCount;
            DataRow SRow = Data.Rows[0];
            // Bp.LoginRoles is inserted as it is, so it must already be a SQL list of role codes.
            string StrWhere = " AND WareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            // ReceiptStartDate, ReceiptEndDate, WareHouseName, OriginatorName, MaterialName,
            // MaterialType and ReceiptSign are read without a Contains check, so the request must
            // carry all of these columns.
            if (SRow["ReceiptStartDate"].ToString() != "")
            {
                StrWhere += " AND ReceiptDate >= '" + AppGlobal.ChkStr(SRow["ReceiptStartDate"].ToString()) + "'";

            }
            if (SRow["ReceiptEndDate"].ToString() != "")
            {
                StrWhere += " AND ReceiptDate <= '" + AppGlobal.ChkStr(SRow["ReceiptEndDate"].ToString()) + "'";
            }
            // A comma-separated name list becomes an IN list, e.g. "A,B" gives WareHouseName in
            // ('A','B').
            if (SRow["WareHouseName"] != null && SRow["WareHouseName"].ToString() != "")
            {
                StrWhere += "  and WareHouseName in (";
                for (int ii = 0; ii < SRow["WareHouseName"].ToString().Split(',').Length; ii++)
                {
                    if (ii > 0)
                    {
                        StrWhere += ",";
                    }
                    StrWhere += "'" + AppGlobal.ChkStr(SRow["WareHouseName"].ToString().Split(',')[ii]) + "'";
                }
                StrWhere += ") ";
            }
            // The indexer yields DBNull, not null, so these tests pass whenever the column exists
            // and an empty value adds LIKE '%%'.
            if (SRow["OriginatorName"] != null)
            {
                StrWhere += " AND OriginatorName  LIKE '%" + AppGlobal.ChkStr(SRow["OriginatorName"].ToString()) + "%'";
            }
            if (SRow["MaterialName"] != null)
            {
                StrWhere += " AND MaterialName  LIKE '%" + AppGlobal.ChkStr(SRow["MaterialName"].ToString()) + "%'";
            }
            if (SRow["MaterialType"] != null)
            {
                StrWhere += " AND MaterialTypeName  LIKE '%" + AppGlobal.ChkStr(SRow["MaterialType"].ToString()) + "%'";
            }
            if (SRow["ReceiptSign"] != null)
            {
                StrWhere += " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(SRow["ReceiptSign"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Purpose") && SRow["Purpose"].ToString() != "")
            {
                StrWhere += " AND Purpose  LIKE '%" + AppGlobal.ChkStr(SRow["Purpose"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("UseDepName") && SRow["UseDepName"].ToString() != "")
            {
                StrWhere += " AND UseDepName  LIKE '%" + AppGlobal.ChkStr(SRow["UseDepName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Num") && !string.IsNullOrEmpty(SRow["Num"].ToString()))
            {
                StrWhere += " and Num like '%" + AppGlobal.ChkStr(SRow["Num"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Property") && !string.IsNullOrEmpty(SRow["Property"].ToString()))
            {
                StrWhere += " and Property like '%" + AppGlobal.ChkStr(SRow["Property"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Specification") && !string.IsNullOrEmpty(SRow["Specification"].ToString()))
            {
                StrWhere += " and  Specification like '%" + AppGlobal.ChkStr(SRow["Specification"].ToString()) + "%'";
            }

            // Stores the finished condition on the shared Bp object; each call overwrites the
            // previous value.
            Bp.LoginExcelSQL = StrWhere;//将条件传到类中 .


            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()), "ReceiptSign", 1, "View_Tb_Mt_CheckOutDetail_Filter", "Id"
              );

            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }
        #endregion
        #region 按仓库按批次查询领料库存
        /// <summary>
        /// Lists approved material stock rows with quantity above zero, filtered by sort-code
        /// prefix, name, warehouse and number, and ordered by ReceiptDate.
        /// </summary>
        private string MaterialCheckOutList1000(DataTable Data)
        {
            DataRow SRow = Data.Rows[0];
            string StrWhere = " AND [State]='已审核'";
            if (SRow["SortCode"].ToString() != "")
            {
                // SortCode has only a trailing wildcard, so it matches codes that start with the
                // given prefix and everything under them.
                StrWhere += " AND SortCode LIKE '" + AppGlobal.ChkStr(SRow["SortCode"].ToString()) + "%'";
            }
            if (SRow["Name"].ToString() != "")
            {
                StrWhere += " AND Name LIKE '%" + AppGlobal.ChkStr(SRow["Name"].ToString()) + "%'";
            }
            if (SRow["WareHouseId"].ToString() != "")
            {
                StrWhere += " AND WareHouseId = '" + AppGlobal.ChkStr(SRow["WareHouseId"].ToString()) + "'";
            }

            if (Data.Columns.Contains("Num") && SRow["Num"].ToString() != "")
            {
                StrWhere += " and Num like '%" + AppGlobal.ChkStr(SRow["Num"].ToString()) + "%'";
            }

            StrWhere += " AND ISNULL(Quantity,0)>0";

            int PageCount;
            int RecordCount;

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                 Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()), "ReceiptDate", 1, "View_Tb_Mt_MaterialCheckOut1000_Filter", "Id"
                 );
            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }
        #endregion


        /// <summary>
        /// Lists approved stock batches with quantity above zero in one warehouse for picking,
        /// ordered by material then receipt date, and leaves out batches already chosen.
        /// </summary>
        private string MaterialCheckOutList1001(DataTable Data)
        {
            DataRow SRow = Data.Rows[0];
            string StrWhere = " AND [State]='已审核'";
            if (SRow["SortCode"].ToString() != "")
            {
                StrWhere += " AND SortCode LIKE '" + AppGlobal.ChkStr(SRow["SortCode"].ToString()) + "%'";
            }
            if (SRow["Name"].ToString() != "")
            {
                StrWhere += " AND Name LIKE '%" + AppGlobal.ChkStr(SRow["Name"].ToString()) + "%'";
            }

            //解决不同批次之间 同一出库单不能挑选问题  按名称剔出已经选择的数据项
            if (SRow["StorageDetailId"].ToString() != "")
            {
                // StorageDetailId holds the ids already picked as one string; CHARINDEX drops any
                // row whose Id occurs inside that string, e.g. "a1,b2" removes batches a1 and b2.
                StrWhere += " AND CHARINDEX(Id,'" + AppGlobal.ChkStr(SRow["StorageDetailId"].ToString()) + "')<=0";
            }

            // WareHouseId is always applied, so an empty value matches only rows whose warehouse
            // id is empty.
            StrWhere += " AND WareHouseId = '" + AppGlobal.ChkStr(SRow["WareHouseId"].ToString()) + "'";
            StrWhere += " AND ISNULL(Quantity,0)>0";
            if (SRow["Num"].ToString() != "")
            {
                StrWhere += " AND Num LIKE '%" + AppGlobal.ChkStr(SRow["Num"].ToString()) + "%'";
            }
            int PageCount;
            int RecordCount;

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                 Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()), "MaterialId,ReceiptDate", 0, "View_Tb_Mt_MaterialCheckOut1001_Filter", "Id"
                 );
            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }


        /// <summary>
        /// Pages the _new batch view for one warehouse, ordered by Id, filtered by sort-code
        /// prefix, material name and number, with no state or quantity clause.
        /// </summary>
        private string MaterialCheckOutList1001_new(DataTable Data)
        {
            DataRow SRow = Data.Rows[0];
            string StrWhere = " ";
            if (SRow["SortCode"].ToString() != "")
            {
                StrWhere += " AND SortCode LIKE '" + AppGlobal.ChkStr(SRow["SortCode"].ToString()) + "%'";
            }
            if (SRow["Name"].ToString() != "")
            {
                StrWhere += " AND MaterialName LIKE '%" + AppGlobal.ChkStr(SRow["Name"].ToString()) + "%'";
            }

            StrWhere += " AND WareHouseId = '" + AppGlobal.ChkStr(SRow["WareHouseId"].ToString()) + "'";
            if (SRow["Num"].ToString() != "")
            {
                StrWhere += " AND Num LIKE '%" + AppGlobal.ChkStr(SRow["Num"].ToString()) + "%'";
            }
            int PageCount;
            int RecordCount;

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                 Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()),
                    "Id", 0, "View_Tb_Mt_MaterialCheckOut1001_Filter_new", "Id"
                 );
            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }
        #region 按仓库按项目查询成本领料台账
        /// <summary>
        /// Lists rows with quantity above zero in one warehouse from the 1002 view, filtered by
        /// sort-code prefix and name, ordered by Id.
        /// </summary>
        private string MaterialCheckOutList1002(DataTable Data)
        {
            DataRow SRow = Data.Rows[0];
            string StrWhere = " AND 1=1";
            if (SRow["SortCode"].ToString() != "")
            {
                StrWhere += " AND SortCode LIKE '" + AppGlobal.ChkStr(SRow["SortCode"].ToString()) + "%'";
            }
            if (SRow["Name"].ToString() != "")
            {
                StrWhere += " AND Name LIKE '%" + AppGlobal.ChkStr(SRow["Name"].ToString()) + "%'";
            }
            StrWhere += " AND WareHouseId = '" + AppGlobal.ChkStr(SRow["WareHouseId"].ToString()) + "'";
            StrWhere += " AND ISNULL(Quantity,0)>0";
            int PageCount;
            int RecordCount;

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                 Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()), "Id", 0, "View_Tb_Mt_MaterialCheckOut1002_Filter", "Id"
                 );
            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }
        #endregion
        #region CalculationRows 根据合计行的数量，单价返回当日的加权平均价。
        /// <summary>
        /// Takes grid rows (CalResult JSON), sets a price from the weighted-average table of the
        /// receiving warehouse, and returns the rows as JSON.
        /// </summary>
        public string CalculationRows(DataTable Data)
        {
            bool HadWeighted = false;
            DataRow SRow = Data.Rows[0];
            string s = "";
            DataTable Dt = JSONHelper.JsonToDataTable(SRow["CalResult"].ToString());
            if (Dt.Rows.Count > 0)
            {
                Bll_Tb_Mt_WeightedAverage June = new Bll_Tb_Mt_WeightedAverage();
                // Rows are tried in order until one finds a weighted-average record; only that
                // row's Price is set and later rows keep their own Price.
                foreach (DataRow SDr in Dt.Rows)
                {
                    if (HadWeighted == false)
                    {
                        // The lookup uses InWareHouseId from the request, not a warehouse column
                        // on the grid row.
                        DataTable Dt2 = (June.GetList("WareHouseId='" + AppGlobal.ChkStr(SRow["InWareHouseId"].ToString()) + "' AND MaterialId='" + AppGlobal.ChkStr(SDr["MaterialId"].ToString()) + "'").Tables[0]);

                        if (Dt2.Rows.Count > 0)
                        {
                            DataRow SRow1 = Dt2.Rows[0];
                            SDr["Price"] = SRow1["Price"].ToString();
                            HadWeighted = true;
                        }
                    }

                }
                s = JSONHelper.FromDataTable(Dt);
            }
            else
            {
                // An empty grid returns "false:NoRows" instead of JSON.
                s = "false:NoRows";
            }
            return s;
        }
        #endregion
        /// <summary>
        /// Deletes one check-out by Id through a stored procedure and always returns an empty
        /// string; it does not report what the procedure did.
        /// </summary>
        private string CheckOutDelete(DataTable Data)
        {
            string s = "";

            DataRow SRow = Data.Rows[0];

            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            SqlParameter[] prams = {
                       new SqlParameter("@Id",SqlDbType.VarChar,36)
                                   };
            prams[0].Value = SRow["Id"].ToString();
            // The procedure runs on PubConstant.PrivateConnectionString, separate from the
            // DbHelperSQL setting made above.
            DbHelperSQLP dblogin = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dblogin.RunProcedure("Proc_Mt_CheckOutInsDelete", prams);

            return s;
        }
        #region 领取单  查询

        /// <summary>
        /// Lists check-out headers in warehouses the current roles may see, with optional filters,
        /// paged and ordered by ReceiptSign.
        /// </summary>
        private string CheckOutList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            DataRow SRow = Data.Rows[0];
            string StrWhere = " AND WareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            if (Data.Columns.Contains("ReceiptStartDate") && SRow["ReceiptStartDate"].ToString() != "")
            {
                StrWhere += " AND ReceiptDate >= '" + AppGlobal.ChkStr(SRow["ReceiptStartDate"].ToString()) + "'";
            }
            if (Data.Columns.Contains("ReceiptEndDate") && SRow["ReceiptEndDate"].ToString() != "")
            {
                StrWhere += " AND ReceiptDate <= '" + AppGlobal.ChkStr(SRow["ReceiptEndDate"].ToString()) + "'";
            }
            // These tests check that the column exists; a DataRow indexer returns DBNull for an
            // empty cell, so an empty name or sign adds LIKE '%%'.
            if (Data.Columns.Contains("WareHouseName") && SRow["WareHouseName"] != null)
            {
                StrWhere += " AND WareHouseName  LIKE '%" + AppGlobal.ChkStr(SRow["WareHouseName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("OriginatorName") && SRow["OriginatorName"] != null)
            {
                StrWhere += " AND OriginatorName  LIKE '%" + AppGlobal.ChkStr(SRow["OriginatorName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("ReceiptSign") && SRow["ReceiptSign"] != null)
            {
                StrWhere += " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(SRow["ReceiptSign"].ToString()) + "%'";
            }
            // IncidentID is matched exactly, so an empty IncidentID column keeps only rows whose
            // IncidentID equals ''.
            if (Data.Columns.Contains("IncidentID") && SRow["IncidentID"] != null)
            {
                StrWhere += " AND IncidentID  = '" + AppGlobal.ChkStr(SRow["IncidentID"].ToString()) + "'";
            }
            // UseUserName, State and CheckOutType are also skipped when blank, so they filter only
            // when a value is given.
            if (Data.Columns.Contains("UseUserName") && SRow["UseUserName"] != null && SRow["UseUserName"].ToString().Trim() != "")
            {
                StrWhere += " AND UseUserName  like '%" + AppGlobal.ChkStr(SRow["UseUserName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("State") && SRow["State"].ToString() != "")
            {
                StrWhere += " AND State= '" + AppGlobal.ChkStr(SRow["State"].ToString()) + "'";
            }
            if (Data.Columns.Contains("CheckOutType") && SRow["CheckOutType"] != null && SRow["CheckOutType"].ToString().Trim() != "")
            {
                StrWhere += " AND CheckOutType  ='" + AppGlobal.ChkStr(SRow["CheckOutType"].ToString()) + "'";
            }

            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, StrWhere.ToString(),
                Convert.ToInt32(SRow["page"]), Convert.ToInt32(SRow["rows"].ToString()), "ReceiptSign", 1, "View_Tb_Mt_CheckOut_Filter", "Id"
              );

            string SReturn = JSONHelper.ToEasyUiGrid(DS);
            return SReturn;
        }
        #endregion
        /// <summary>
        /// Static helper that calls a stored procedure with a check-out id, passed as a VarChar(36)
        /// parameter, to remove that check-out's detail lines.
        /// </summary>
        public static void DeleteCheckOutDetail(string LoginSQLConnStr, string CheckOutId)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();

            SqlParameter[] prams = {
                       new SqlParameter("@Id",SqlDbType.VarChar,36)
                                   };
            prams[0].Value = CheckOutId;
            DbHelperSQLP dblogin = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dblogin.RunProcedure("Proc_Mt_DeleteCheckOutDetail", prams);
        }

        /// <summary>
        /// 同过  出库单id 获取出库单子表信息
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static DataSet GetCheckOutDetailList(string LoginSQLConnStr, string Id)
        {
            // Runs the detail-list procedure for one check-out id and returns the DataSet, whose
            // table RunProcedure is given the name RetDataSet.
            DataSet ds;
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();

            SqlParameter[] prams = {
                       new SqlParameter("@Id",SqlDbType.VarChar,36)
                                   };
            prams[0].Value = Id;
            DbHelperSQLP dblogin = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            ds = dblogin.RunProcedure("Proc_Mt_GetCheckOutDetailList", prams, "RetDataSet");
            return ds;
        }


        #region 方法

        /// <summary>
        /// Doubles single quotes for DataTable filter expressions (Select and Compute), e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string FilterValue(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Parses "id:qty" pairs, e.g. "m1:10,m2:3" gives (m1,"10") and (m2,"3"); an item without
        /// ':' throws on s[1], and this runs outside any try.
        /// </summary>
        private List<SprintStr> GetString(string str)
        {
            List<SprintStr> list = new List<SprintStr>();
            string[] sArray = str.Split(',');
            foreach (string temp in sArray)
            {
                SprintStr model = new SprintStr();
                string[] s = temp.Split(':');
                model.MaterialId = s[0];
                model.Quantity = s[1];
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Walks each material's batches and takes Quantity minus CheckOut from each until the
        /// requested amount is reached, giving one output row per batch used.
        /// </summary>
        private string GetSprintDataSet(DataSet ds, List<SprintStr> list)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // When the query found no rows, the empty source table is serialized as it is.
                if (!(ds != null && ds.Tables.Count > 0 && (ds.Tables[0].Rows.Count > 0)))
                {
                    sb.Append(JSONHelper.FromDataTable(ds.Tables[0]));
                    return sb.ToString();
                }
                // The output columns are all strings and carry only what the pick grid needs;
                // CostCode is left blank for the user to fill.
                DataTable nDt = new DataTable();
                DataColumn dc = new DataColumn();
                dc.ColumnName = "StorageDetailId";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "MaterialId";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "MaterialTypeName";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "Name";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "UnitName";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "Brand";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "Specification";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "ColorName";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "Price";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "Quantity";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);

                dc = new DataColumn();
                dc.ColumnName = "CostCode";
                dc.DataType = System.Type.GetType("System.String");
                nDt.Columns.Add(dc);





                // Requests are handled one by one in hidvalues order, and a material listed twice
                // draws from the same batches again.
                foreach (SprintStr model in list)
                {
                    DataRow[] drs = ds.Tables[0].Select(" MaterialId='" + FilterValue(model.MaterialId) + "'");
                    // temp is the amount available in the batches already used for this material,
                    // not the amount assigned.
                    decimal temp;
                    temp = 0;
                    foreach (DataRow dr in drs)
                    {
                        decimal qua = AppGlobal.StrToDec(model.Quantity);
                        // For example, a request of 10 with batches of 4, 3 and 8 gives rows of 4,
                        // 3 and 3; temp then reaches 15, and a fourth batch fails this test and
                        // ends the loop.
                        if (qua > temp)
                        {
                            decimal quant = AppGlobal.StrToDec(dr["Quantity"].ToString());
                            decimal quanc = AppGlobal.StrToDec(dr["CheckOut"].ToString());
                            decimal quan = quant - quanc;
                            DataRow newRow = nDt.NewRow();
                            newRow["StorageDetailId"] = dr["Id"].ToString();
                            newRow["MaterialId"] = dr["MaterialId"].ToString();
                            newRow["MaterialTypeName"] = dr["MaterialTypeName"].ToString();
                            newRow["Name"] = dr["Name"].ToString();
                            newRow["UnitName"] = dr["UnitName"].ToString();
                            newRow["Brand"] = dr["Brand"].ToString();
                            newRow["Specification"] = dr["Specification"].ToString();
                            newRow["ColorName"] = dr["ColorName"].ToString();
                            newRow["Price"] = dr["Price"].ToString();
                            newRow["CostCode"] = "";
                            // The amount taken is the smaller of what is still needed and what the
                            // batch has left; both branches set it because exactly one comparison
                            // holds.
                            if ((qua - temp) >= quan)
                            {
                                newRow["Quantity"] = quan;
                            }
                            if ((qua - temp) < quan)
                            {
                                newRow["Quantity"] = (qua - temp);
                            }
                            temp = temp + quan;
                            nDt.Rows.Add(newRow);
                        }
                        else
                        {
                            // Stops at the first batch not needed; leftover request beyond the
                            // total stock leaves no extra row.
                            drs = null;
                            break;
                        }
                    }
                }
                sb = new StringBuilder();
                sb.Append(JSONHelper.FromDataTable(nDt));
            }
            catch (Exception es)
            {
                sb = new StringBuilder();
                sb.Append("false:" + es.Message);
            }
            return sb.ToString();
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// One parsed hidvalues entry: a material id and its requested quantity, kept as text until
    /// GetSprintDataSet converts it with AppGlobal.StrToDec.
    /// </summary>
    class SprintStr
    {
        public string MaterialId { get; set; }

        public string Quantity { get; set; }
    }
}
