/*
 * Handles period entries for voucher settings through the login connection string, with list,
 * delete by IID, and add branches selected by OpType and read from the first row of Data. Operate
 * resolves the community ID from the request's CommID, or from Bp.LoginCommID when that yields 0,
 * and keeps it in the CommID field. Add and List read that field. Unlike the sibling voucher
 * setting classes, the organisation code here comes from Bp.LoginOrganCode, both when saving and
 * when scoping the list. List filters by community, organisation and an optional GPeriodName and
 * returns a page of the period view as EasyUI grid JSON. Other OpType values return an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

using Newtonsoft.Json.Converters;

using System.Security.Cryptography; 
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// UFJDGPeriod 的摘要说明
    /// </summary>
    public class UFJDGPeriod : PubInfo
    {
         /// <summary>
         /// Supplies the connection string, organisation code and fallback community ID.
         /// </summary>
         private BasePage Bp = new BasePage();
         private string ContionString = "";
        /// <summary>
        /// Community ID set by Operate and read by add and List afterwards in the same call.
        /// </summary>
        private int CommID = 0;

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";

            DataSet objDataSet = new DataSet();
            // Only the first row is used; an empty table throws here.
            DataRow dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            string CommID_S = "";
            if (Data.Columns.Contains("CommID")) { CommID_S = dr["CommID"].ToString(); }

            // A missing CommID column or a value converting to 0 falls back to the login
            // community.
            this.CommID = AppGlobal.StrToInt(CommID_S);
            if (this.CommID == 0) { this.CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            ContionString = Bp.LoginSQLConnStr;//获取数据连接

            string IID_S = "";
            if (Data.Columns.Contains("IID")) { IID_S = dr["IID"].ToString(); }
            // An absent IID becomes 0, which delete rejects and add passes to insert unchanged.
            long IID = AppGlobal.StrToLong(IID_S);

            switch (OpType)
            {
                case "List":        //列表
                    {
                        Result = List(Data);
                        break;
                    }
                case "delete":      //删除
                    {
                        // Zero or negative IDs return the no-data message.
                        if (IID > 0)
                        {
                           
                            // No outcome check and no catch: an exception from the delete reaches
                            // the caller.
                            new VelneRo(ContionString).RALLETORVoucher_GPeriod_Delete(IID);

                            Result = "true|删除成功";
                        }
                        else
                        {
                            Result = "false|没有要删除的数据!";
                        }
                        break;
                    }
                case "add":      //添加
                    {
                        try
                        {
                            //获取要保存的数据
                            string OrganCode = Bp.LoginOrganCode;
                            string GPeriodCode = "";
                            if (Data.Columns.Contains("GPeriodCode")) { GPeriodCode = dr["GPeriodCode"].ToString(); }
                            string GPeriodName = "";
                            if (Data.Columns.Contains("GPeriodName")) { GPeriodName = dr["GPeriodName"].ToString(); }
                            string GPeriodID = "";
                            if (Data.Columns.Contains("GPeriodID")) { GPeriodID = dr["GPeriodID"].ToString(); }
                            // The organisation comes from LoginOrganCode, matching the list filter
                            // below. Exceptions are swallowed into the bare result false.
                            new VelneRo(ContionString).RALLETORVoucher_GPeriod_Insert(
                                IID, OrganCode,this.CommID,
                                GPeriodCode,GPeriodName,GPeriodID);
                            Result =  "true";
                        }
                        catch
                        {
                            Result = "false";
                        }
                        break;
                    }
            }
            return Result;
        }

        /// <summary>
        /// 列表数据
        /// </summary>
        private string List(DataTable Data)
        {
           DataRow dr= Data.Rows[0];
            //[条件]------------------------------------------------
            string GPeriodName = "";
            if (Data.Columns.Contains("GPeriodName")) { GPeriodName = dr["GPeriodName"].ToString(); }
           
            string ConditionStr = " ";
            string OrganCode = Bp.LoginOrganCode;
            int CommID_I = this.CommID;
            if (CommID_I > 0)
            {
                // For ID 4 and organisation code C1 this appends and isnull(CommID,0) = 4 and
                // isnull(OrganCode,'') = 'C1', with the code inserted as is.
                ConditionStr = ConditionStr + " and isnull(CommID,0) = " + CommID_I.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            else
            {
                // Zero or negative IDs match CommID = 0 directly, so rows with NULL CommID are not
                // returned here.
                ConditionStr = ConditionStr + " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            // Unlike the other voucher setting lists, the name is not quote-doubled after
            // AppGlobal.ToWildcard.
            if (GPeriodName.ToString().Trim() != "") { ConditionStr = ConditionStr + " And GPeriodName like '%" + AppGlobal.ToWildcard(GPeriodName.ToString().Trim()) + "%'"; }
           
            int total;
            int page;
            // page and rows must be present integers, or the indexer or Convert.ToInt32 throws.
            DataSet ds = BaseGetData.GetList(ContionString, out page, out total, ConditionStr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_GPeriod_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
    }
}
