/*
 * Maintains the department list stored under Bp.LoginSQLK3MidConnStr, with list, delete, add and
 * init branches selected by OpType and fed from the first row of Data. Add first filters the mid
 * table on the exact FNumber and inserts only when no row matches. Init copies non-deleted
 * departments from the login database into the mid table without that check. Operate sets
 * ContionString before branching, and List depends on it to page the filter view by an optional
 * FName and return EasyUI grid JSON. An unmatched OpType returns an empty string.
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
using DBComTables.Sys;

namespace Libraries
{    
    /// <summary>
    /// Mid_BD_Department 的摘要说明
    /// </summary>
    public class Mid_BD_Department: PubInfo
    {
        /// <summary>
        /// Provides the mid connection string and the login one used by init.
        /// </summary>
        private BasePage Bp = new BasePage();
        private string ContionString = "";

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            DataSet objDataSet = new DataSet();
            // An empty Data table throws here before any branch is chosen.
            DataRow dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();

            ContionString = Bp.LoginSQLK3MidConnStr;//获取数据连接

           
            // Missing FNumber becomes an empty string; delete then reports nothing to delete.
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
                            // Success is assumed when this returns; exceptions are not caught in
                            // this branch.
                            new VelneRo(ContionString).Mid_BD_Department_Delete(FNumber);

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
   

                            // The number is compared exactly with quotes doubled, for example O'K
                            // becomes and FNumber = 'O''K'. An empty FNumber is not rejected, so
                            // it is checked and inserted like any other value.
                            string ConditionStr = " and FNumber = '" + FNumber.Replace("'", "''") + "' ";

                            DataTable CheckData = new VelneRo(ContionString).Mid_BD_Department_Filter(ConditionStr);
                            // Insert happens only when the filter finds zero rows; one or more
                            // matches return the duplicate message instead.
                            if (CheckData.Rows.Count == 0)
                            {
                                new VelneRo(ContionString).Mid_BD_Department_Insert(
                                FNumber, FName);
                                Result = "true|添加成功";
                            }
                            else
                            {
                                //有相同数据返回错误。
                                Result = "false|重复，不能添加";
                            }
                            CheckData.Dispose();

                        }
                        catch (Exception Ex)
                        {
                            // Unlike the customer and assistant add branches, the exception text
                            // is returned after false| so the caller sees the reason.
                            Result = "false|" + Ex.Message.ToString();
                        }
                        break;
                    }
                case "init":      //初始化数据
                    {
                       TbSysDepartment Filter = new TbSysDepartment();

                        // Keeps departments whose IsDelete is NULL or 0.
                        Filter.SQLEx = " and isnull(IsDelete,0) = 0 ";
                        // Reads through Bp.LoginSQLConnStr, so rows are copied from the login
                        // database into the mid one.
                        DataTable ds = new VelneRo(Bp.LoginSQLConnStr).Sys_Department_Base_Filter(ref Filter);
                        if (ds.Rows.Count > 0)
                        {
                            foreach (DataRow Row in ds.Rows)
                            {                         
                                // DepCode and DepName map to FNumber and FName. These inserts skip
                                // the duplicate check used by add and have no catch, so a failure
                                // stops the loop and leaves earlier rows inserted.
                                string FNum = Row["DepCode"].ToString();
                                string FN = Row["DepName"].ToString();

                                new VelneRo(ContionString).Mid_BD_Department_Insert(
                               FNum, FN);
                            }
                        }
                       
                        ds.Dispose();
                        // Returned even when the source has no rows.
                        Result = "true|初始化成功";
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
            string FName = ""; if (Data.Columns.Contains("FName")) { FName = dr["FName"].ToString(); }

            string ConditionStr = " ";

            // Only FName filters the list; without it the condition is a single space.
            if (FName.ToString().Trim() != "") { ConditionStr = ConditionStr + " And FName like '%" + AppGlobal.ToWildcard(FName.ToString().Trim()) + "%'"; }
        



            // page and rows must be present integers, otherwise the row indexer or Convert.ToInt32
            // throws.
            DataSet ds = BaseGetData.GetList(ContionString, out page, out total, ConditionStr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FNumber", 0, "view_Mid_BD_Department_Filter", "FNumber");
            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }
    }
}
