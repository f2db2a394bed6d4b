/*
 * Routes an operation name to handlers that search payment, reconciliation and historical-claim
 * records, record manual reconciliations, and add or reverse claims. Search handlers add a
 * condition to a WHERE fragment for each optional column in the first input row, page the result
 * from a view through BaseGetData.GetList and return grid JSON. Several also save that fragment in
 * Bp.LoginExcelSQL. Write handlers use DbHelperSQLP with SQL parameters. LSRelate, LSRelateCancel
 * and PayNoticeLSMemo keep the claimed amount and completion flag on Tb_HSPR_PayNotice_LS in step
 * with the claim rows in Tb_HSPR_PayNotice_LSRelate.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Globalization;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using Common;

namespace Libraries
{
    public class Allinpay : PubInfo
    {
        /// <summary>
        /// Out targets for the page count and total row count of each paged query; each call to
        /// BaseGetData.GetList overwrites them.
        /// </summary>
        private int PageCount;
        private int Counts;
        /// <summary>
        /// An OpType that matches no case returns an empty string. Reading Data.Rows[0] first means
        /// an empty table throws before any handler runs.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string threadParameters = "";
            DataRow r = Data.Rows[0];
            switch (OpType)
            {
                case "GetTwPaymentOrder":
                    threadParameters = GetTwPaymentOrder(Data);
                    break;
                case "GetAllinpayOrder":
                    threadParameters = GetAllinpayOrder(Data);
                    break;
                case "AllinpayPayAccount":
                    threadParameters = AllinpayPayAccount(Data);
                    break;
                case "AllinpayPayAccount_Action":
                    threadParameters = AllinpayPayAccount_Action(Data);
                    break;
                case "SearchPaySearch":
                    threadParameters = SearchPaySearch(Data);
                    break;
                case "UnAllinpayPayAccount":
                    threadParameters = UnAllinpayPayAccount(Data);
                    break;
                case "PayNoticeLSSearch":
                    threadParameters = PayNoticeLSSearch(Data);
                    break;
                case "PayNoticeLSSearchNew":
                    threadParameters = PayNoticeLSSearchNew(Data);
                    break;
                case "PayNoticeLSDetailSearchNew":
                    threadParameters = PayNoticeLSDetailSearchNew(Data);
                    break;
                case "LSRelate":
                    threadParameters = LSRelate(Data);
                    break;
                case "PayNoticeLSMemo":
                    threadParameters = PayNoticeLSMemo(Data);
                    break;
                case "LSRelateCancel":
                    threadParameters = LSRelateCancel(Data);
                    break;
            }
            return threadParameters;
        }
        /// <summary>
        /// 台湾支付管理查询
        /// </summary>
        private string GetTwPaymentOrder(DataTable Data)
        {
            DataRow r = Data.Rows[0];

            // CommIDs is a comma-separated list. Outer commas are trimmed, and when nothing is
            // left the login's own community ID is used.
            string commIds = r.GetCellValue("CommIDs")?.Trim(',');
            if (string.IsNullOrWhiteSpace(commIds))
            {
                commIds = Bp.LoginCommID;
            }
            // ToSqlIdList parses each entry as Int64 and joins them again, so "3, 5,,7" becomes
            // "3,5,7". A non-numeric entry throws before any query runs.
            string strWhere = $" AND CommID IN ({ ToSqlIdList(commIds)})";

            // A filter is added only when its column exists and is non-empty, so callers may send
            // any subset of fields.
            if (r.Table.Columns.Contains("PaySuccessDateBg") && !string.IsNullOrEmpty(r["PaySuccessDateBg"].ToString()))
                strWhere += " AND CreateTime >='" + ToSqlDate(r["PaySuccessDateBg"]) + "'";
            // The end date moves one day forward and is cut to yyyy-MM-dd. An end of day D gives
            // "<= midnight of D+1", so every time during day D is included.
            if (r.Table.Columns.Contains("PaySuccessDateEnd") && !string.IsNullOrEmpty(r["PaySuccessDateEnd"].ToString()))
                strWhere += " AND CreateTime <='" + Convert.ToDateTime(r["PaySuccessDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'";
            if (r.Table.Columns.Contains("PayTimeBg") && !string.IsNullOrEmpty(r["PayTimeBg"].ToString()))
                strWhere += " AND PayTime >='" + ToSqlDate(r["PayTimeBg"]) + "'";
            if (r.Table.Columns.Contains("PayTimeEnd") && !string.IsNullOrEmpty(r["PayTimeEnd"].ToString()))
                strWhere += " AND PayTime <='" + Convert.ToDateTime(r["PayTimeEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'";
            if (r.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(r["CustName"].ToString()))
                strWhere += " AND CustName like '%" + r["CustName"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(r["RoomSign"].ToString()))
                strWhere += " AND RoomSign like '%" + r["RoomSign"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("OrderSN") && !string.IsNullOrEmpty(r["OrderSN"].ToString()))
                strWhere += " AND OrderSN like '%" + r["OrderSN"].ToString().Trim().StrToStr() + "%'";
            // This handler, SearchPaySearch, PayNoticeLSSearchNew and PayNoticeLSDetailSearchNew
            // save their filter here. GetAllinpayOrder and PayNoticeLSSearch do not.
            Bp.LoginExcelSQL = strWhere;
            // The page and rows columns must be present and numeric, or Convert throws. Results
            // are sorted by PayTime with sort flag 1 and keyed by Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "PayTime", 1, "View_Tb_Payment_Order_filter", "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 通联支付管理查询
        /// </summary>
        private string GetAllinpayOrder(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            // There is no CommID list here. With no filters and a login community of "0", the
            // query has no condition at all.
            string strWhere = " ";
            if (r.Table.Columns.Contains("shh") && !string.IsNullOrEmpty(r["shh"].ToString()))
                strWhere += " AND shh like '%" + r["shh"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("jydh") && !string.IsNullOrEmpty(r["jydh"].ToString()))
                strWhere += " AND jydh like '%" + r["jydh"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("timeEndBg") && !string.IsNullOrEmpty(r["timeEndBg"].ToString()))
                strWhere += " AND jywcrq >='" + ToSqlDate(r["timeEndBg"]) + "'";
            if (r.Table.Columns.Contains("timeEndEnd") && !string.IsNullOrEmpty(r["timeEndEnd"].ToString()))
                strWhere += " AND jywcrq <='" + Convert.ToDateTime(r["timeEndEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'";
            if (r.Table.Columns.Contains("ddh") && !string.IsNullOrEmpty(r["ddh"].ToString()))
                strWhere += " AND ddh like '%" + r["ddh"].ToString().Trim().StrToStr() + "%'";
            // A login community of "0" leaves out the CommID condition. Any other value is
            // appended unquoted.
            if (Bp.LoginCommID != "0")
                strWhere += " AND CommID = " + Bp.LoginCommID; 
            // Sorting is on the pair jyrq,jysj, and jydh is the key column.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "jyrq,jysj", 1, "view_tb_allinpay_order_new_filter", "jydh");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
            /// <summary>
        /// 执行对账
        /// </summary>
        private string AllinpayPayAccount(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            string str = "";
            

            // Every column is indexed directly, so the row must hold all twelve filter columns,
            // even empty ones; a missing column throws. CommID and User come from the bp field,
            // not Bp.
            SqlParameter[] parms = {
                new SqlParameter("@PaySuccessDateBg",r["PaySuccessDateBg"].ToString().Trim()),
                new SqlParameter("@PaySuccessDateEnd",r["PaySuccessDateEnd"].ToString().Trim()),
                new SqlParameter("@PayTimeBg",r["PayTimeBg"].ToString().Trim()),
                new SqlParameter("@PayTimeEnd",r["PayTimeEnd"].ToString().Trim()),

                new SqlParameter("@CustName",r["CustName"].ToString().Trim()),     
                new SqlParameter("@RoomSign",r["RoomSign"].ToString().Trim()),
                new SqlParameter("@OrderSN",r["OrderSN"].ToString().Trim()),
                new SqlParameter("@timeEndBg",r["timeEndBg"].ToString().Trim()),
                new SqlParameter("@timeEndEnd",r["timeEndEnd"].ToString().Trim()),
                new SqlParameter("@shh",r["shh"].ToString().Trim()),
                new SqlParameter("@jydh",r["jydh"].ToString().Trim()),
                new SqlParameter("@ddh",r["ddh"].ToString().Trim()),
                new SqlParameter("@CommID",AppGlobal.StrToInt(bp.LoginCommID).ToString()),//指定公司
                new SqlParameter("@User",bp.LoginUserCode)     //操作人
               };
            // The procedure's answer is the first cell of its first table. An empty result throws
            // instead of returning text.
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_HSPR_AllinpayPayAccount", parms, "RetDataSet");
            str = ds.Tables[0].Rows[0][0].ToString();

            return str;
        }

        /// <summary>
        /// 手动对账
        /// </summary>
        private string AllinpayPayAccount_Action(DataTable Data)
        {
            DataRow r = Data.Rows[0];

            // Replace removes every L, not only a leading one, so "L123" is stored as "123". IsLs
            // below keeps whether the raw ID started with L.
            string PaymentOrderId = r["PaymentOrderId"]
                .ToString().Replace("L", "");

            string OrderSN = r["OrderSN"].ToString();

            string jydh = r["jydh"].ToString();

            string CommID = r["CommID"].ToString();

            string Memo = r["Memo"].ToString();

            int IsLs = r["PaymentOrderId"].ToString().StartsWith("L") ? 1 : 0;

            // The insert names no columns, so the values must follow the table's column order.
            string strSql = "insert into Tb_HSPR_AllinpayPayAccountResult values(newid(),@CommID,@PaymentOrderId,@OrderSN,@jydh,@User,getdate(),0,'手动对账',@Memo,@IsLs)";

            // The insert and the update below run as separate statements. If the update fails, the
            // inserted result stays.
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql,
                new SqlParameter("@CommID", CommID),
                new SqlParameter("@PaymentOrderId", PaymentOrderId),
                new SqlParameter("@OrderSN", OrderSN),
                new SqlParameter("@jydh", jydh),
                new SqlParameter("@User", Bp.LoginUserCode),
                new SqlParameter("@Memo", Memo),
                new SqlParameter("@IsLs", IsLs));

            // The log row is matched by the raw PaymentOrderId, including any L, while the insert
            // above stored it without the L.
            strSql = "UPDATE Tb_HSPR_SynchronizeLogResult SET IsAction=1 WHERE Id=@Id";
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql, new SqlParameter("@Id", r["PaymentOrderId"].ToString()));

            // Returns "true" once both statements finish. A database error propagates as an
            // exception.
            return "true";
        }

        /// <summary>
        /// 查询已对账的订单
        /// </summary>
        private string SearchPaySearch(DataTable Data)
        {
            DataRow r = Data.Rows[0];

            string commIds = r.GetCellValue("CommIDs")?.Trim(',');
            if (string.IsNullOrWhiteSpace(commIds))
            {
                commIds = Bp.LoginCommID;
            }
            // Only rows with isdelete=0 are listed, so results marked by UnAllinpayPayAccount drop
            // out.
            string strWhere = $" AND CommID IN ({ ToSqlIdList(commIds) }) and isdelete=0";
                if (r.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(r["CustName"].ToString()))
                strWhere += " AND CustName like '%" + r["CustName"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(r["RoomSign"].ToString()))
                strWhere += " AND RoomSign like '%" + r["RoomSign"].ToString().Trim().StrToStr() + "%'";
            // BeginDate1 and BeginDate2 bound createTime. The upper bound uses the same
            // next-midnight rule as the other date ranges.
            if (r.Table.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(r["BeginDate1"].ToString()))
                strWhere += " AND createTime >='" + ToSqlDate(r["BeginDate1"]) + "'";
            if (r.Table.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(r["BeginDate2"].ToString()))
                strWhere += " AND createTime <='" + Convert.ToDateTime(r["BeginDate2"]).AddDays(1).ToString("yyyy-MM-dd") + "'";

            Bp.LoginExcelSQL = strWhere;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "createtime", 1, "view_HSPR_AllinpayPayAccountResult_filter", "id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Sets isdelete=1 rather than deleting the row. It returns "true" even when no row matches
        /// the id.
        /// </summary>
        private string UnAllinpayPayAccount(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            string id = r["id"].ToString();
            string strSql = "update Tb_HSPR_AllinpayPayAccountResult set isdelete=1 where id=@id";
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql, new SqlParameter("@id", id));
            return "true";
        }
        /// <summary>
        /// 手工认领 历史账
        /// </summary>
        private string PayNoticeLSSearch(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            // Only state 2 notices with a positive [可认领金额] in the login's community are listed.
            string strWhere = " AND CommID = " + Bp.LoginCommID + " and state = 2 and [可认领金额] > 0";
            if (r.Table.Columns.Contains("payOrderId") && !string.IsNullOrEmpty(r["payOrderId"].ToString()))
                strWhere += " AND payOrderId like '%" + r["payOrderId"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("mchNo") && !string.IsNullOrEmpty(r["mchNo"].ToString()))
                strWhere += " AND mchNo like '%" + r["mchNo"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("subject") && !string.IsNullOrEmpty(r["subject"].ToString()))
                strWhere += " AND subject like '%" + ToSqlText(r["subject"].ToString().Trim()) + "%'";

            // amount is a lower bound. ToSqlNumber turns " 100.50 " into 100.50, and non-numeric
            // input throws.
            if (r.Table.Columns.Contains("amount") && !string.IsNullOrEmpty(r["amount"].ToString()))
                strWhere += " AND amount >=" + ToSqlNumber(r["amount"]);
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "createdAt", 1, "View_HSPR_PayNotice_LS_Filter", "id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 手工认领 历史账-新版
        /// </summary>
        private string PayNoticeLSSearchNew(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            // Defaults to bp.LoginCommID (the field, not Bp). A non-empty CommID column overrides
            // it.
            string ckmCommId = bp.LoginCommID;
            if (r.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(r["CommID"].ToString()))
                ckmCommId = r["CommID"].ToString();
            // Unlike PayNoticeLSSearch, there is no positive-amount condition here, so fully
            // claimed notices are listed unless IsCompleted filters them.
            string strWhere = " AND CommID = " + ToSqlIdList(ckmCommId) + " and state = 2";
            if (r.Table.Columns.Contains("payOrderId") && !string.IsNullOrEmpty(r["payOrderId"].ToString()))
                strWhere += " AND payOrderId like '%" + r["payOrderId"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("mchNo") && !string.IsNullOrEmpty(r["mchNo"].ToString()))
                strWhere += " AND mchNo like '%" + r["mchNo"].ToString().Trim().StrToStr() + "%'";
            if (r.Table.Columns.Contains("subject") && !string.IsNullOrEmpty(r["subject"].ToString()))
                strWhere += " AND subject like '%" + ToSqlText(r["subject"].ToString().Trim()) + "%'";

            if (r.Table.Columns.Contains("amount") && !string.IsNullOrEmpty(r["amount"].ToString()))
                strWhere += " AND amount >=" + ToSqlNumber(r["amount"]);

            // Keeps only notices that have a claim row for the given receipt.
            if (r.Table.Columns.Contains("ReceID") && !string.IsNullOrEmpty(r["ReceID"].ToString()))
                strWhere += " AND id in (select rlid from Tb_HSPR_PayNotice_LSRelate where rl_rece=" + ToSqlNumber(r["ReceID"]) + ") ";

            // amountBegin and amountEnd form an inclusive range on [可认领金额]. Either end may be
            // given alone.
            if (r.Table.Columns.Contains("amountBegin") && !string.IsNullOrEmpty(r["amountBegin"].ToString()))
                strWhere += " AND [可认领金额] >=" + ToSqlNumber(r["amountBegin"]);

            if (r.Table.Columns.Contains("amountEnd") && !string.IsNullOrEmpty(r["amountEnd"].ToString()))
                strWhere += " AND [可认领金额] <=" + ToSqlNumber(r["amountEnd"]);

            if (r.Table.Columns.Contains("IsCompleted") && !string.IsNullOrEmpty(r["IsCompleted"].ToString()))
            {
                // 否 selects open notices: claimable amount above zero and Is_Completed 否 or null.
                // Any other value selects notices with zero claimable amount or Is_Completed 是.
                if (r["IsCompleted"].ToString() == "否")
                    strWhere += " AND ([可认领金额] >0 and isnull(Is_Completed,'否')='否') ";
                else
                    strWhere += " AND ([可认领金额] =0 or isnull(Is_Completed,'否')='是')";
            }

            Bp.LoginExcelSQL = strWhere.ToString();
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "createdAt", 1, "View_HSPR_PayNotice_LS_Filter", "id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }


        /// <summary>
        /// 手工认领行细
        /// </summary>
        private string PayNoticeLSDetailSearchNew(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            string ID = "";
            if (r.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(r["ID"].ToString()))
                ID = r["ID"].ToString();
            // rlid is compared as quoted text, with quotes escaped by ToSqlText.
            string strWhere = " AND rlid = '" + ToSqlText(ID) + "'";
            Bp.LoginExcelSQL = strWhere.ToString();
            // This is the only handler that reads through Bp.ContionString_Burst_Charge_Main
            // instead of Bp.LoginSQLConnStr. Rows are sorted by ReceID.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "ReceID", 1, "View_HSPR_PayNotice_LSRelate_Filter", "id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }


        /// <summary>
        /// 手工认领 历史账-核销
        /// </summary>
        private string LSRelate(DataTable Data)
        {
            string str = "false";
            DataRow r = Data.Rows[0];

            string ReceID = r["ReceID"].ToString();
            string DrReceive = r["DrReceive"].ToString();
            // LsData holds JSON inside a JSON string. It is decoded once to a string, then that
            // string is decoded to a DataTable whose rows need id and RLamount columns.
            string LsData = Data.Rows[0]["LsData"].ToString();
            string json = JsonConvert.DeserializeObject<string>(LsData);
            DataTable dt = new DataTable();
            // Only a non-empty LsData reaches the writes. Otherwise the method returns "false" and
            // writes nothing.
            if (LsData != "")
            {
                dt = JsonConvert.DeserializeObject<DataTable>(json);
                // Each row runs three statements with no transaction. A failure midway leaves the
                // earlier rows claimed, and the exception propagates.
                foreach (DataRow dr in dt.Rows)
                {


                    string id = dr["id"].ToString();
                    string RLamount = dr["RLamount"].ToString();
                    // The insert depends on column order: LSRelateCancel reads the claimed amount
                    // from this table by position.
                    string strSql = @"
                            insert into Tb_HSPR_PayNotice_LSRelate values(newid(),@id,@RLamount,getdate(),@User,@ReceID,@DrReceive,0)      
                        ";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql,
                        new SqlParameter("@id", id),
                        new SqlParameter("@RLamount", RLamount),
                        new SqlParameter("@User", Bp.LoginUserCode),
                        new SqlParameter("@ReceID", ReceID),
                        new SqlParameter("@DrReceive", DrReceive));

                    // Adds the claim to the notice, with a null RLamount counted as 0. For
                    // example, 30 already claimed plus 20 gives 50.
                    strSql = @"
                        UPDATE Tb_HSPR_PayNotice_LS SET RLamount=(isnull(RLamount,0) + @RLamount) WHERE id=@id       
                    ";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql,
                        new SqlParameter("@RLamount", RLamount),
                        new SqlParameter("@id", id));

                    #region 重新计算是否完成和备注

                    // Runs after the addition so the updated RLAmount is compared. With amount 50
                    // and RLAmount now 50, the notice becomes 是 and its memo is cleared.
                    strSql = @"UPDATE dbo.Tb_HSPR_PayNotice_LS
SET 
    memo = NULL,
    Is_Completed = '是'
WHERE 
    id = @id  
    AND isnull(amount,0) = isnull(RLAmount,0)";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql, new SqlParameter("@id", id));
                    #endregion
                }
                // "true" is returned only after every row is processed, including when the table
                // has no rows.
                str = "true";
            }

            return str;
        }

        /// <summary>
        /// 手工认领 历史账-备注修改
        /// </summary>
        private string PayNoticeLSMemo(DataTable Data)
        {
            string str = "false";
            DataRow r = Data.Rows[0];
            string id = r["id"].ToString();
            string memo = r["memo"].ToString();
            // Is_Completed is stored as given, whatever the claimed amount, so a notice can be
            // closed or reopened by hand.
            string Is_Completed= r["Is_Completed"].ToString();
            // The column reads above are outside the try, so a missing column throws. Only
            // database errors turn into "false".
            try
            {
                string strSql = @"
                UPDATE Tb_HSPR_PayNotice_LS SET memo=@memo,Is_Completed=@Is_Completed WHERE id=@id       
            ";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql,
                    new SqlParameter("@memo", memo),
                    new SqlParameter("@Is_Completed", Is_Completed),
                    new SqlParameter("@id", id));
                str = "true";
            }
            catch (Exception)
            {

                str = "false";
            }
            return str;
        }
        /// <summary>
        /// 手工认领 历史账-取消
        /// </summary>
        private string LSRelateCancel(DataTable Data)
        {
            string str = "false";
            DataRow r = Data.Rows[0];

            string ReceID = r["ReceID"].ToString();
            try
            {
                // Each claim row of the receipt is undone on its notice before the claim rows are
                // deleted. The CASE sees RLAmount before the subtraction. For example, amount 50,
                // RLAmount 50 and a claim of 20 give RLAmount 30 and 否. A notice set to 是 by hand
                // while only partly claimed keeps 是.
                string strSql = @"
                select * from Tb_HSPR_PayNotice_LSRelate where rl_rece=@ReceID";
                // 认领行按核销时的列序写入：第 3 列为本收据认领的金额；扣回后原先认领完成的历史账重新为未完成
                foreach (DataRow d in new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql, new SqlParameter("@ReceID", ReceID)).Tables[0].Rows)
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(@"
                UPDATE Tb_HSPR_PayNotice_LS SET RLAmount = isnull(RLAmount,0) - @RLamount, Is_Completed = CASE WHEN isnull(amount,0) = isnull(RLAmount,0) THEN '否' ELSE Is_Completed END WHERE id=@id",
                        new SqlParameter("@RLamount", d[2]), new SqlParameter("@id", d["rlid"]));
                // Deleting after the loop keeps the claim rows until every notice has been
                // adjusted. No transaction wraps these steps, so a failure after some subtractions
                // keeps them and returns "false".
                strSql = @"
                delete from Tb_HSPR_PayNotice_LSRelate where rl_rece=@ReceID";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql, new SqlParameter("@ReceID", ReceID));
                str = "true";
            }
            catch (Exception)
            {
                str = "false";
            }
            return str;
        }
        /// <summary>
        /// A separate BasePage used by AllinpayPayAccount and PayNoticeLSSearchNew for login
        /// values. The other handlers read Bp.
        /// </summary>
        private BasePage bp = new BasePage();

        /// <summary>
        /// Doubles single quotes so the text stays inside a quoted SQL literal: it's becomes it''s.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with the current culture and writes an invariant yyyy-MM-dd HH:mm:ss string, so
        /// lower bounds keep their time of day. Unparseable input throws FormatException.
        /// </summary>
        private static string ToSqlDate(object value)
        {
            return Convert.ToDateTime(value.ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses as decimal with the current culture and writes it with the invariant culture, so
        /// the SQL always gets a dot decimal separator.
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            return Convert.ToDecimal(value.ToString().Trim()).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null input throws. An entry outside the Int64 range throws OverflowException, and an
        /// entry of only spaces throws FormatException.
        /// </summary>
        private static string ToSqlIdList(string ids)
        {
            return string.Join(",", ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => Convert.ToInt64(s.Trim()).ToString(CultureInfo.InvariantCulture)));
        }
       
    }
}
