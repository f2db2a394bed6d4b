/*
 * Serves realty project records of the logged-in organization: Operate maps an operation name to
 * listing, grant, delete or insert code and returns a status string or grid JSON. Operate must run
 * first, since it stores the connection string in ContionString for List and Grant to read. Grant,
 * delete and insert hand row values to VelneRo methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using DBComTables;
using BusinessRule;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 预算行政总部-房地产工程-管理（主体工程）
    /// </summary>
    public class RALLETORRealtyProjectCorp : PubInfo
    {
        string ContionString = "";
        /// <summary>
        /// Not assigned anywhere in this class, so it keeps 0; add stores it and List picks its
        /// filter branch by it.
        /// </summary>
        int CommID = 0;
        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = "";
            // Only the first row is read, and an empty table throws here before any dispatch.
            DataRow myRow = Data.Rows[0];
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            ContionString = Bp.LoginSQLConnStr;

            string strID = "";
            if (Data.Columns.Contains("IID"))
                strID = myRow["IID"].ToString();
            long IID = AppGlobal.StrToLong(strID);

            // An OpType matching no case leaves strReturn empty, so the caller gets an empty
            // string.
            switch (OpType)
            { 
                case "List"://列表
                    strReturn = List(Data);
                    break;
                case "Grant"://授权一次只允许授权一个区域
                    strReturn = Grant(myRow);
                    break;
                case "delete"://删除
                    // Delete has no try block, so a failure in the VelneRo call reaches the caller
                    // instead of a false reply.
                    if (IID > 0)
                    {
                        VelneRo MyRule1 = new VelneRo(ContionString);
                        MyRule1.RALLETORVoucher_RealtyProject_Delete(IID);
                        strReturn = "true|删除成功";
                    }
                    else
                    {
                        strReturn = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // Missing columns fall back to empty strings, and any exception here becomes
                    // the plain reply "false" with its details dropped.
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;

                        string RealtyProjectCode = "";
                        if (Data.Columns.Contains("RealtyProjectCode"))
                            RealtyProjectCode = myRow["RealtyProjectCode"].ToString();

                        string RealtyProjectName = "";
                        if (Data.Columns.Contains("RealtyProjectName"))
                            RealtyProjectName = myRow["RealtyProjectName"].ToString();

                        string RealtyProjectID = "";
                        if (Data.Columns.Contains("RealtyProjectID"))
                            RealtyProjectID = myRow["RealtyProjectID"].ToString();

                        VelneRo MyRule1 = new VelneRo(ContionString);
                        MyRule1.RALLETORVoucher_RealtyProject_Insert(IID, OrganCode, CommID,
                            RealtyProjectCode, RealtyProjectName, RealtyProjectID);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
            }
            return strReturn;
        }
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            // The page and rows columns are read further down without a check, so a request
            // lacking them throws.
            DataRow myRow = Data.Rows[0];

            string where = "";
            if (Data.Columns.Contains("RealtyProjectName"))
                where = myRow["RealtyProjectName"].ToString();

            string strSQL = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = CommID = this.CommID;
            // With a positive CommID, isnull turns a NULL CommID into 0 before comparing; the
            // other branch tests CommID = 0 directly, which skips NULL rows because NULL = 0 is
            // not true in SQL.
            if (CommID > 0)
            {
                strSQL += " and isnull(CommID,0) = " + CommID.ToString() + 
                    " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            else
            {
                strSQL += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }

            if (where.ToString().Trim() != "")
            {
                // Doubling single quotes keeps the text inside the SQL literal, so O'Neil becomes
                // O''Neil; a blank or all-space filter adds no condition.
                strSQL += " And RealtyProjectName like '%" + AppGlobal.ToWildcard(where.ToString().Trim()).Replace("'", "''") + "%'";
            }

            int pageCount, recordCount;
            // The fragment is a run of "and" clauses passed as is, together with the page number,
            // the page size and the view name.
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                strSQL.ToString(), System.Convert.ToInt32(myRow["page"]),
                System.Convert.ToInt32(myRow["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_RealtyProject_Filter", "IID");
            string strReturn = JSONHelper.ToEasyUiGrid(ds);
            return strReturn;
        }
        /// <summary>
        /// 授权一次只允许授权一个区域
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Grant(DataRow Row)
        {
            try
            {
                string CommIDs = string.Empty;
                // CommIDs stays empty when the column is missing or blank, and that empty string
                // is still passed on.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }

                VelneRo rule = new VelneRo(ContionString);
                rule.RALLETORVoucher_RealtyProject_Transfer(CommIDs);

                return "true";
            }
            catch (Exception)
            {
                // Any failure, including one from the transfer call, is reported only as "false".
                return "false";
            }
        }
    }
}
