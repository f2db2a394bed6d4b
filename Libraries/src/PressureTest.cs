/*
 * Handles two pressure-test operations chosen by OpType, both reading the first row of the
 * incoming DataTable. searchcustomercontain turns each optional filter column in the row into an "
 * and ..." SQL fragment. It then pages view_HSPR_Customer_Filter through BaseGetData.GetList on
 * the pressure-test connection and returns EasyUI grid JSON. IncidentNewAccept copies the row's
 * incident fields into Dapper parameters, runs the Proc_HSPR_IncidentAccept_Insert stored
 * procedure and then returns "true". Any other OpType returns an empty string.
 */
using System;
using System.Text;
using Model;
using System.Data;
using System.Configuration;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 压力测试
    /// </summary>
    public class PressureTest : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string rtnStr = "";
            DataSet ds = new DataSet();
            // An empty table throws here, before the switch, so both operations need at least one
            // row.
            DataRow row = Data.Rows[0];
            StringBuilder sb = new StringBuilder("");
            int pageCount, recordCount;
            string tablename = "";
            int intCommID = 0;

            switch (OpType)
            {
                case "searchcustomercontain": //核实查询
                    intCommID = 0;
                    sb = new StringBuilder("");
                    // The CommID filter applies only to a value that is not empty and not "0".
                    // Otherwise SType "1" limits results to CommID 0, and with neither there is no
                    // community filter. DBNull fails the check because its ToString is empty.
                    if (Data.Columns.Contains("CommID") && row["CommID"] != null && row["CommID"].ToString() != "" && row["CommID"].ToString() != "0")
                    {
                        // Convert.ToInt64 throws on non-numeric text, so only a number reaches the
                        // SQL text.
                        sb.Append(" and CommID = " + Convert.ToInt64(row["CommID"].ToString()) + " ");
                        // The old-name subquery below reuses this value. When no CommID was given
                        // it stays 0, so the subquery then searches rename rows of every CommID.
                        intCommID = AppGlobal.StrToInt(row["CommID"].ToString());
                    }
                    else if (Data.Columns.Contains("SType") && row["SType"] != null && row["SType"].ToString() != "" && row["SType"].ToString() == "1")
                    {
                        sb.Append(" and CommID = 0 ");
                    }

                    if (Data.Columns.Contains("CustTypeID") && row["CustTypeID"] != null && row["CustTypeID"].ToString() != "")
                    {
                        // CustTypeID is also converted to Int64 first, so a non-numeric value
                        // throws instead of being added to the query.
                        sb.Append(" and CustTypeID = " + Convert.ToInt64(row["CustTypeID"].ToString()) + " ");
                    }

                    if (Data.Columns.Contains("CustName") && row["CustName"] != null && row["CustName"].ToString() != "")
                    {
                        // Text filters are wrapped in %...% so they match anywhere in the column.
                        // For example, CustName Li gives and CustName like '%Li%' after passing
                        // through AppGlobal.ChkStr.
                        sb.Append(" and CustName like '%" + AppGlobal.ChkStr(row["CustName"].ToString()) + "%' ");
                    }

                    //增加旧客户名查询
                    if (Data.Columns.Contains("OldCustName") && row["OldCustName"] != null && row["OldCustName"].ToString() != "")
                    {
                        // Example: CommID 12 and OldCustName Li append and CustID in (select
                        // CustID from Tb_HSPR_CustomerChangeName where CommID = 12 and  CustName
                        // like '%Li%'). Customers therefore match on names held in that table, not
                        // only on their current CustName.
                        sb.Append(" and CustID in (select CustID from Tb_HSPR_CustomerChangeName where " + (intCommID != 0 ? "CommID = " + intCommID + " and " : "") + " CustName like '%" + AppGlobal.ChkStr(row["OldCustName"].ToString()) + "%') ");
                    }

                    if (Data.Columns.Contains("RoomSign") && row["RoomSign"] != null && row["RoomSign"].ToString() != "")
                    {
                        // RoomSign goes through AppGlobal.ToWildcard instead of ChkStr and is
                        // matched against the RoomSigns column.
                        sb.Append(" and RoomSigns like '%" + AppGlobal.ToWildcard(row["RoomSign"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("PaperCode") && row["PaperCode"] != null && row["PaperCode"].ToString() != "")
                    {
                        sb.Append(" and PaperCode like '%" + AppGlobal.ChkStr(row["PaperCode"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("FixedTel") && row["FixedTel"] != null && row["FixedTel"].ToString() != "")
                    {
                        sb.Append(" and FixedTel like '%" + AppGlobal.ChkStr(row["FixedTel"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("MobilePhone") && row["MobilePhone"] != null && row["MobilePhone"].ToString() != "")
                    {
                        sb.Append(" and MobilePhone like '%" + AppGlobal.ChkStr(row["MobilePhone"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("DrJob") && row["DrJob"] != null && row["DrJob"].ToString() != "")
                    {
                        // DrJob and intrest are escaped by doubling single quotes rather than
                        // through ChkStr; DrJob must equal Job exactly, while intrest is a
                        // contains-match on CustInterests.
                        sb.Append(" and Job = '" + row["DrJob"].ToString().Replace("'", "''") + "' ");
                    }
                    if (Data.Columns.Contains("intrest") && row["intrest"] != null && row["intrest"].ToString() != "")
                    {
                        sb.Append(" and CustInterests like '%" + row["intrest"].ToString().Replace("'", "''") + "%' ");
                    }

                    // The text 全部 adds no filter. Values 1, 2 and 3 select column LiveType1,
                    // LiveType2 or LiveType3 and compare it with that same digit, so 2 gives and
                    // LiveType2 = '2'; any other value adds nothing.
                    if (Data.Columns.Contains("LiveType") && row["LiveType"] != null && row["LiveType"].ToString() != "" && row["LiveType"].ToString() != "全部")
                    {
                        if (row["LiveType"].ToString() == "1")
                        {
                            sb.Append(" and LiveType1 = '" + row["LiveType"].ToString() + "' ");
                        }
                        if (row["LiveType"].ToString() == "2")
                        {
                            sb.Append(" and LiveType2 = '" + row["LiveType"].ToString() + "' ");
                        }
                        if (row["LiveType"].ToString() == "3")
                        {
                            sb.Append(" and LiveType3 = '" + row["LiveType"].ToString() + "' ");
                        }


                    }

                    if (Data.Columns.Contains("IsDelete") && row["IsDelete"] != null && row["IsDelete"].ToString() != "")
                    {
                        // IsDelete is compared as quoted text, with its single quotes doubled.
                        sb.Append(" and IsDelete = '" + row["IsDelete"].ToString().Replace("'", "''") + "' ");
                    }

                    BasePage page = new BasePage();
                    page.LoginExcelSQL = sb.ToString();

                    // The view is paged and ordered by CustID. The row must carry numeric "page"
                    // and "rows" columns or the conversions throw. pageCount and recordCount are
                    // filled, but only the DataSet is turned into grid JSON.
                    tablename = "view_HSPR_Customer_Filter";

                    //分页取数据
                    ds = BaseGetData.GetList(Bp.PressureTestConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CustID", 0, tablename, "CustID");
                    rtnStr = JSONHelper.ToEasyUiGrid(ds);

                    break;

                case "IncidentNewAccept":
                    // Only the first row's fields are inserted.
                    rtnStr=IncidentNewAccept(row);
                    break;
            }
            return rtnStr;
        }
        /// <summary>
        /// 重保压力测试 回单
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string IncidentNewAccept(DataRow dr)
        {
            // The connection string comes straight from the PressureTestConnection app setting,
            // not from Bp.PressureTestConnStr as in the search. A missing setting makes ToString
            // throw, and Dapper opens the closed connection for the call.
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(ConfigurationManager.AppSettings["PressureTestConnection"].ToString());
            DynamicParameters parameter = new DynamicParameters();
            // Every column named below must exist in the row, or the indexer throws before the
            // procedure runs.
            parameter.Add("@IncidentID", dr["IncidentID"]);
            parameter.Add("@CommID", dr["CommID"]);
            parameter.Add("@CustID", dr["CustID"]);
            parameter.Add("@RoomID", dr["RoomID"]);
            parameter.Add("@TypeID", dr["TypeID"]);
            parameter.Add("@IncidentNum", dr["IncidentNum"]);
            parameter.Add("@IncidentPlace", dr["IncidentPlace"]);
            parameter.Add("@IncidentMan", dr["IncidentMan"]);
            parameter.Add("@IncidentDate", dr["IncidentDate"]);
            parameter.Add("@IncidentMode", dr["IncidentMode"]);
            parameter.Add("@DealLimit", dr["DealLimit"]);
            parameter.Add("@IncidentContent", dr["IncidentContent"]);
            parameter.Add("@ReserveDate", dr["ReserveDate"]);
            parameter.Add("@ReserveLimit", dr["ReserveLimit"]);
            parameter.Add("@Phone", dr["Phone"]);
            parameter.Add("@AdmiMan", dr["AdmiMan"]);
            parameter.Add("@AdmiDate", dr["AdmiDate"]);
            parameter.Add("@IsDelete", dr["IsDelete"]);
            parameter.Add("@RegionalID", dr["RegionalID"]);
            parameter.Add("@DeviceID", dr["DeviceID"]);
            parameter.Add("@LocationID", dr["LocationID"]);
            parameter.Add("@IncidentImgs", dr["IncidentImgs"]);
            parameter.Add("@CallIncidentType", dr["CallIncidentType"]);//3.14.10-机房日常维护工作自动抽单
            // An error from the stored procedure propagates out of Operate; on success the method
            // returns "true" whatever count Execute returns.
            int Result = conn.Execute("Proc_HSPR_IncidentAccept_Insert", parameter, null, null, System.Data.CommandType.StoredProcedure);

         

            return "true";
        }
    }
}
