/*
 * Manages key-area records. GetList turns DataRow search fields into a SQL filter over non-deleted
 * rows and passes it to the inherited list query. Save builds one Tb_Key_Area model from the same
 * row and either inserts or updates it, depending on OpType, returning a serialized ExecResult.
 */
using DapperExtensions;
using ELBELIA.Model;
using Newtonsoft.Json;
using System;
using System.Data;

namespace Libraries
{
    public class Key_Area : Libraries.Old.BaseClass
    {
        public Key_Area()
        {
            TableName = "Tb_Key_Area";
            TableView = "View_Key_Area";
            Key = "ID";
        }

        public string GetList(DataRow dr)
        {
            string srrchsql = Common.SqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "RoleName", "like" }, { "UserName", "like" }, { "Tel", "like" }
                 });
            // Soft-deleted rows (IsDelete = 1) are excluded, and a NULL IsDelete counts as not
            // deleted.
            srrchsql += "  AND ISNULL(IsDelete,0)=0 ";
            // Keeps the finished filter on bp so other code reading LoginExcelSQL reuses the same
            // conditions.
            bp.LoginExcelSQL = srrchsql;
            return GetList(dr, srrchsql, "", "", 0, "", "");
        }

        public string Save(DataRow dr)
        {
            var result = new Model.SystemBase.ExecResult();

            string sql = string.Empty;
            try
            {
                var model = new ELBELIA.Model.Tb_Key_Area();
                Common.Helper.DataRowToModel(model, dr);
                // Only the exact value "Add" inserts with a new GUID and creator stamp; any other
                // OpType is treated as an update.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = Common.SqlHelper.GetInsertSql(model);
                }
                else
                {
                    // If the inherited timestamp check leaves result.result false, the update is
                    // abandoned before any SQL runs.
                    this.IsCheckTimeStamp(model, ref result, "", "");
                    if (!result.result)
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    sql = Common.SqlHelper.GetUpdateSql(model, null);
                }
                // The result is true only when the statement reports at least one affected row.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                // Exceptions are not rethrown; the caller gets a generic message with the full
                // exception text in data.
                result.msg = "程序异常!";
                result.data = e.ToString();

            }
            return JsonConvert.SerializeObject(result);

        }



    }
}
