/*
 * Maintains key dictionary entries, all scoped to the logged-in user's community through
 * bp.LoginCommID. The two list methods filter by DType (and Name) plus community and non-deleted
 * state. Save stamps community and creator or updater before writing. Del soft-deletes a
 * comma-separated set of IDs, but first asks GetIsDel whether any live Tb_Key_KeyInfo row still
 * uses one of them as KeyTypeID and refuses if so. Save and Del report exceptions inside the
 * serialized ExecResult instead of throwing.
 */
using Common;
using DapperExtensions;
using ELBELIA.Model;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;

namespace Libraries
{
    public class Key_Dictionary : Libraries.Old.BaseClass
    {
        public Key_Dictionary()
        {
            TableName = "Tb_Key_Dictionary";
            TableView = "Tb_Key_Dictionary";
            Key = "ID";
        }

        public string GetListDataTable(DataRow dr)
        {
            string srrchsql = SqlHelper.GetSearchSql(dr, new string[,] { { "DType", "=" } });
            // Rows from other communities are never returned, whatever DType the caller sends.
            srrchsql = srrchsql + " AND CommID='" + this.bp.LoginCommID + "'  AND ISNULL(IsDelete,0)=0 ";
            return this.GetListDataTable(srrchsql, "", "");
        }

        public string GetList(DataRow dr)
        {
            string srrchsql = SqlHelper.GetSearchSql(dr, new string[,] { { "DType", "=" }, { "Name", "like" } });
            srrchsql = srrchsql + "  AND CommID='" + this.bp.LoginCommID + "' AND ISNULL(IsDelete,0)=0 ";
            this.bp.LoginExcelSQL = srrchsql;
            // Unlike Key_Area.GetList, the fourth argument here is "Sort" rather than empty.
            return this.GetList(dr, srrchsql, "", "Sort", 0, "", "");
        }

        public string Save(DataRow dr)
        {
            var result = new Model.SystemBase.ExecResult();
            var sql = string.Empty;
            try
            {
                var model = new Tb_Key_Dictionary();
                Helper.DataRowToModel(model, dr);
                // The community comes from the session, overriding any CommID value in the
                // incoming row.
                model.CommID = bp.LoginCommID;
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlHelper.GetInsertSql(model);
                }
                else
                {
                    // Updates here skip the IsCheckTimeStamp step that Key_Area.Save performs.
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    sql = SqlHelper.GetUpdateSql(model, null);
                }
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;

            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();

            }
            return JsonConvert.SerializeObject(result);
        }

        public override string Del(DataRow dr)
        {
            var result = new Model.SystemBase.ExecResult();
            var sql = "";
            try
            {
                var idList = dr["idList"].ToString();
                // Doubles quotes, then joins the pieces with "','" so the outer IN('...') yields
                // one literal per ID, e.g. "a,b" becomes "a','b" and then IN('a','b').
                idList = string.Join("','", idList.Replace("'", "''").Split(','));
                // Blocks deletion while any non-deleted key in this community has one of these IDs
                // as its KeyTypeID.
                if (this.GetIsDel(idList, new string[] { "Tb_Key_KeyInfo" }, new string[] { "KeyTypeID" }) > 0)
                {
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    result.result = false;
                    return JsonConvert.SerializeObject(result);
                }
                // Soft delete: rows stay in the table with IsDelete=1 plus who deleted them and
                // when.
                sql = " UPDATE Tb_Key_Dictionary SET IsDelete=1,DelUserId='" + this.bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }

            return JsonConvert.SerializeObject(result);
        }

        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            string sql = "DECLARE @Count INT=0;";
            for (int i = 0; i < tableName.Length; i++)
            {
                sql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND CommID='" + bp.LoginCommID + "' AND " + whereField[i] + " IN('" + id + "');";
            }
            sql += "SELECT @Count;";
            return int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).GetSingle(sql).ToString());
        }
    }
}
