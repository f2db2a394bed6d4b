/*
 * Stores attachment rows that point at an owning record through AttachedID. It lists one owner's
 * attachments, inserts a new attachment, and soft-deletes attachments by ID. Reads and writes use
 * the same table, list filters drop rows flagged as deleted, and each write reports through an
 * ExecResult serialized to JSON.
 */
using System;
using System.Data;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Common;

namespace Libraries
{
    /// <summary>
    /// 其他附件
    /// </summary>
    public class DivfManage_FileAnnex : DivfManage.BaseClass
    {
        public DivfManage_FileAnnex()
        {
            TableName = "Tb_DivfManage_FileAnnex";
            TableView = "Tb_DivfManage_FileAnnex";
            this.Key = "ID";
        }

        #region----------接口形式数据显示-----------------
        /// <summary>
        /// Only AttachedID narrows the query, plus the fixed not-deleted filter. No organisation or
        /// community condition is added, so the owner ID alone scopes the result.
        /// </summary>
        public string GetListDataTable(DataRow dr)
        {
            var sqlwhere = SqlHelper.GetSearchSql(dr
                  , new string[,] {
                      {"AttachedID","="}                     
                  });
            sqlwhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(sqlwhere, "", "");
        }

        public string GetList(DataRow dr)
        {
            var sqlwhere = SqlHelper.GetSearchSql(dr
                  , new string[,] {
                      {"AttachedID","="}
                  });
            sqlwhere += " AND ISNULL(IsDelete,0)=0 ";
            // The condition is stored in the shared bp.LoginExcelSQL value, and each call replaces
            // it. Sorting is fixed to the Sort column.
            bp.LoginExcelSQL = sqlwhere;
            return GetList(dr, sqlwhere, "", "Sort", "0", "", "");
        }
       
        /// <summary>
        /// 主表信息 修改和新增主表信息
        /// </summary>
        public string Save(DataRow dr)
        {
            // Save only inserts. There is no OpType check, so every call creates a new row.
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_FileAnnex model = new ELBELIA.Model.DivfManage.Tb_DivfManage_FileAnnex();
                Common.Helper.DataRowToModel<ELBELIA.Model.DivfManage.Tb_DivfManage_FileAnnex>(model, dr);
                // The GUID is always regenerated, so any ID posted in the row is replaced.
                model.ID = Guid.NewGuid().ToString();
                model.AddUserId = bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                sqlwhere = Common.SqlHelper.GetInsertSql(model);

                // The result is true when the insert affected at least one row. On an exception,
                // msg and data carry the failure instead.
                entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);                
            }
            catch (Exception ex)
            {
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }
        #endregion


        #region-----------------删除数据-------------------
        /// <summary>
        /// 主表删除按钮 
        /// </summary>
        public override string Del(DataRow dr)
        {
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = "";
            try
            {
                // No reference check runs before this soft delete. Single quotes are doubled, and
                // "x,y" becomes IN('x','y'). Each match gets IsDelete=1 plus the deleting user and
                // time.
                var idstr = dr["idList"].ToString();
                idstr = string.Join("','", idstr.Replace("'", "''").Split(','));
                //软删
                sqlwhere = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idstr + "')";

                entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
            }
            catch (Exception ex)
            {
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }


        /// <summary>
        /// SQL删除判断
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tableName">关联表名</param>
        /// <param name="whereField">关联字段</param>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            var sql = "DECLARE @Count INT=0;";
            for (var i = 0; i < tableName.Length; i++)
            {
                sql += " SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " = '" + id + "';";
            }
            sql += "SELECT @Count;";
            return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString());
        }
        #endregion
    }
}
