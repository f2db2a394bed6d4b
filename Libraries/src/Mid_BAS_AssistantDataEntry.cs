/*
 * Handles list, delete and add requests for assistant data entries through the connection string
 * held in Bp.LoginSQLK3MidConnStr, choosing the branch by OpType and reading every input from the
 * first row of Data. Operate stores that connection string in ContionString before branching, and
 * List reads the field, so List only works when reached through Operate. Listing builds an SQL
 * condition fragment from the optional FType, FNumber and FName values and passes it, with the
 * paging values, to BaseGetData.GetList. The resulting DataSet is returned as EasyUI grid JSON. An
 * OpType matching no case falls through and returns an empty string.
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
using ThoughtWorks.QRCode.Codec; 
using ELBELIA.DBUtility; 

namespace Libraries
{    
    /// <summary>
    /// Mid_BAS_AssistantDataEntry 的摘要说明
    /// </summary>
    public class Mid_BAS_AssistantDataEntry: PubInfo
    {
        /// <summary>
        /// Supplies the login connection string for each request.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Set at the start of every Operate call and read by List, so it always reflects the
        /// latest call.
        /// </summary>
        private string ContionString = "";

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            DataSet objDataSet = new DataSet();
            // Only the first row is read. An empty table throws here, before any branch runs.
            DataRow dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();

            ContionString = Bp.LoginSQLK3MidConnStr;//获取数据连接

            // A missing column leaves the value empty, and the delete branch treats an empty
            // FNumber as nothing to delete.
            string FType = ""; if (Data.Columns.Contains("FType")) { FType = dr["FType"].ToString(); }
            string FNumber = ""; if (Data.Columns.Contains("FNumber")) { FNumber = dr["FNumber"].ToString(); }
     

            switch (OpType)
            {
                case "List":        //列表
                    {
                        Result = List(Data);
                        break;
                    }
                case "delete":      //删除
                    {
                        if (FNumber != "")
                        {
                            // Nothing returned by the delete call is checked: success is reported
                            // whenever it returns without throwing, and an exception from it is
                            // not caught here.
                            new VelneRo(ContionString).Mid_BAS_AssistantDataEntry_Delete(FNumber);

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
                           
                            string FName = ""; if (Data.Columns.Contains("FName")) { FName = dr["FName"].ToString(); }
                      

                            // Any exception from the insert is swallowed and reported as the bare
                            // string false, with no message, unlike the pipe-separated results of
                            // delete.
                            new VelneRo(ContionString).Mid_BAS_AssistantDataEntry_Insert(
                                FNumber,FName,FType);
                            Result = "true";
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
            int total;
            int page;
            DataRow dr = Data.Rows[0];
            //[条件]------------------------------------------------
            string FType = ""; if (Data.Columns.Contains("FType")) { FType = dr["FType"].ToString(); }
            string FNumber = ""; if (Data.Columns.Contains("FNumber")) { FNumber = dr["FNumber"].ToString(); }
            string FName = ""; if (Data.Columns.Contains("FName")) { FName = dr["FName"].ToString(); }

            // The fragment starts with a space and every clause starts with And, so clauses chain
            // onto it; with no filters it stays a single space.
            string ConditionStr = " ";
            // FType is matched exactly, with single quotes doubled: for example A'B becomes And
            // FType = 'A''B'. FNumber and FName below are matched with LIKE and % on both sides
            // after AppGlobal.ToWildcard.
            if (FType.ToString().Trim() != "") { ConditionStr = ConditionStr + " And FType = '" + FType.ToString().Trim().Replace("'", "''") + "'"; }
            if (FNumber.ToString().Trim() != "") { ConditionStr = ConditionStr + " And FNumber like '%" + AppGlobal.ToWildcard(FNumber.ToString().Trim()) + "%'"; }
            if (FName.ToString().Trim() != "") { ConditionStr = ConditionStr + " And FName like '%" + AppGlobal.ToWildcard(FName.ToString().Trim()) + "%'"; }
       


            // page and rows must be present and numeric. A missing column throws from the row
            // indexer, and a DBNull or non-numeric value throws from Convert.ToInt32.
            DataSet ds = BaseGetData.GetList(ContionString, out page, out total, ConditionStr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FNumber", 0, "view_Mid_BAS_AssistantDataEntry_Filter", "FNumber");
            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

    }
}
