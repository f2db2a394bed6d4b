/*
 * Maintains the list of merge steps in Tb_Sys_ComMerge, and starts and lists merge runs. Operate
 * routes by OpType and passes the first row of the table to the chosen method. Add, edit and
 * delete return "true" when at least one row was affected and "false" otherwise. The run lists are
 * paged through BaseGetData.GetList and returned as EasyUI grid JSON, and every method connects
 * with the login connection string.
 */
using System;
using System.Linq;
using System.Data;
using Dapper;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Common;
using System.Web;

namespace Libraries
{
    public class ComMerge : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            // An empty table throws here, before dispatch; an unrecognised OpType returns an empty
            // string.
            DataRow row = Data.Rows[0];
            switch (OpType)
            {
                case "GetList":
                    result = GetList(row);
                    break;
                case "Add":
                    result = Add(row);
                    break;
                case "Edit":
                    result = Edit(row);
                    break;
                case "Del":
                    result = Del(row);
                    break;
                case "GetRunList":
                    result = GetRunList(row);
                    break;
                 case "GetRunDetailList":
                    result = GetRunDetailList(row);
                    break;
                  case "StartMerge":
                    result = StartMerge(row);
                    break;

            }
            return result;


        }

        private string GetList(DataRow row)
        {
            // Returns every row of the table ordered by SortNum, with no company filter, as JSON.
            string strsql = "select *from Tb_Sys_ComMerge order by SortNum";
            DataTable rtable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strsql).Tables[0];
            return JSONHelper.FromDataTable(rtable);
        }

        private string Add(DataRow row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // New rows take CorpID from the login rather than from the input row; the other
                // four values are passed as the row's text.
                int i = conn.Execute("insert into Tb_Sys_ComMerge(CorpID,IsActive,SortNum,Describle,ProcName) values (@CorpID,@IsActive,@SortNum,@Describle,@ProcName)", new { CorpID = Bp.LoginCorpID, IsActive = row["IsActive"].ToString(), SortNum = row["SortNum"].ToString(), Describle = row["Describle"].ToString(), ProcName = row["ProcName"].ToString() });
                if (i > 0)
                {
                    return "true";
                }
            }
            return "false";
        }
        private string Edit(DataRow row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // Only the ID column selects the row to update. CorpID is not part of the
                // statement, so a step keeps the company it was created with.
                int i = conn.Execute("update Tb_Sys_ComMerge set IsActive=@IsActive,SortNum=@SortNum,Describle=@Describle,ProcName=@ProcName where ID=@ID", new { CorpID = Bp.LoginCorpID, IsActive = row["IsActive"].ToString(), SortNum = row["SortNum"].ToString(), Describle = row["Describle"].ToString(), ProcName = row["ProcName"].ToString(), ID = row["ID"].ToString() });
                if (i > 0)
                {
                    return "true";
                }
            }
            return "false";
        }
        private string Del(DataRow row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int i = conn.Execute("delete from Tb_Sys_ComMerge where ID=@ID", new { ID = row["ID"].ToString() });
                if (i > 0)
                {
                    return "true";
                }
            }
            return "false";
        }

        private string GetRunList(DataRow row)
        {
            int pageCount, recordCount;
            string tempSqlWhere = "";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, tempSqlWhere.ToString(), System.Convert.ToInt32(row["page"]), System.Convert.ToInt32(row["rows"].ToString()), "ID", 1, "view_Sys_ComMergeRun_Filter", "ID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        private string GetRunDetailList(DataRow row)
        {
            int pageCount, recordCount;
            // MergeID is converted to a long and rendered back, so the clause carries only the
            // number that conversion produces; for example "42" gives " and MergeID=42".
            string tempSqlWhere = " and MergeID=" + AppGlobal.StrToLong(row["MergeID"].ToString()).ToString();
            // The detail list differs from the run list only in the MergeID filter and in passing
            // 0 instead of 1 for the flag argument.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, tempSqlWhere.ToString(), System.Convert.ToInt32(row["page"]), System.Convert.ToInt32(row["rows"].ToString()), "ID", 0, "view_Sys_ComMergeRunDetail_Filter", "ID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        private string StartMerge(DataRow row)
        {
            try
            {
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    var dynParm = new DynamicParameters();
                    dynParm.Add("@OldCommID", row["OldCommID"].ToString());
                    dynParm.Add("@NowCommID", row["NowCommID"].ToString());
                    dynParm.Add("@CorpID", Bp.LoginCorpID);
                    dynParm.Add("@UserCode", Bp.LoginUserCode);
                    // A command timeout of 0 lets the procedure run without a time limit. The
                    // affected-row count is ignored, so any completion without an exception
                    // returns "true".
                    int i = conn.Execute("Proc_ComMergeRunCreate", dynParm, null, 0, CommandType.StoredProcedure);
                    return "true";
                }
            }
            catch (Exception ex)
            {
                // Failures return the exception message itself, so callers must treat anything
                // other than "true" as error text.
                return ex.Message;
            }
        }
    }
}
