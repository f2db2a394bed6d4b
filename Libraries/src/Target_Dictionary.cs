/*
 * Manages entries of Tb_Target_Dictionary on top of BaseClass. The constructor sets the table,
 * view and key that BaseClass works with. The list methods build a WHERE fragment from search
 * fields and pass it to BaseClass's GetList overloads. Save inserts or updates an entry from a
 * request row, and Del soft-deletes entries. Before deleting, GetIsDel counts live template and
 * plan-detail rows whose Category matches, and any such reference blocks the whole delete.
 */
using ELBELIA.DBUtility;
using Model.SystemBase;
using Libraries.Old;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public class Target_Dictionary : BaseClass
    {
        public Target_Dictionary()
        {
            TableName = "Tb_Target_Dictionary";
            TableView = "Tb_Target_Dictionary";
            Key = "ID";
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListDataTable(DataRow dr)
        {
            // Filters on exact DType and hides soft-deleted rows, then calls the BaseClass
            // overload with empty extra arguments.
            string SqlWhere = Common.SqlHelper.GetSearchSql(dr, new string[,]
            {
                                {"DType","=" }
            });
            SqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(SqlWhere, "", "");
        }

        public string GetList(DataRow dr)
        {
            string SqlWhere = Common.SqlHelper.GetSearchSql(dr, new string[,]
            {
                                {"DType","=" },
                                {"Name","like" },
            });
            SqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            // Stores the same WHERE fragment on bp.LoginExcelSQL before the paged query runs.
            bp.LoginExcelSQL = SqlWhere;
            return GetList(dr, SqlWhere, "", "Sort", 0, "", "");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            ExecResult r = new ExecResult();
            string strSql = string.Empty;
            try
            {
                ELBELIA.Model.Target.Tb_Target_Dictionary model = new ELBELIA.Model.Target.Tb_Target_Dictionary();
                Common.Helper.DataRowToModel(model, dr);
                // Only an OpType of exactly "Add" inserts, using a fresh GUID as ID. Any other
                // value updates the row whose ID came from the request.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    strSql = Common.SqlHelper.GetInsertSql(model);
                }
                else
                {
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    strSql = Common.SqlHelper.GetUpdateSql(model, null);
                }
                r.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(strSql) > 0;
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult r = new ExecResult();
            string str = "";
            try
            {
                string idList = dr["idList"].ToString();
                // Here idList is split on a plain comma. For example, "a,b" becomes a','b, which
                // sits inside IN ('...') as two values.
                idList = string.Join("','", idList.Split(',').Select(id => id.Replace("'", "''")));
                // If even one live template or plan detail references any ID, no ID is deleted and
                // the message is returned.
                if (GetIsDel(idList, new string[] { "Tb_Target_Template", "Tb_Target_PlanDetail" }, new string[] { "Category", "Category" }) > 0)
                {
                    r.msg = "当前数据已经被业务引用,禁止删除!";
                    r.result = false;
                    return JsonConvert.SerializeObject(r);
                }
                // The UPDATE has no IsDelete filter, so IDs that are already deleted are marked
                // again and count toward result.
                str = @" UPDATE Tb_Target_Dictionary SET IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                r.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(str) > 0;
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }

        /// <summary>
        /// 获取数据被业务引用的数量
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tableName"></param>
        /// <param name="whereField"></param>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            // Builds one batch that adds each table's count of live matching rows into @Count,
            // pairing tableName[i] with whereField[i], so both arrays must be the same length. id
            // is placed inside IN ('...') as given, so it must already be escaped and joined. For
            // example, two tables with 1 and 2 matches return 3.
            string strSql = "DECLARE @Count INT=0;";
            for (int i = 0; i < tableName.Length; i++)
            {
                strSql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " IN ('" + id + "');";
            }
            strSql += "SELECT @Count;";
            // GetSingle returns the final SELECT @Count, which is parsed back to an int.
            return int.Parse(new DbHelperSQLP(bp.LoginSQLConnStr).GetSingle(strSql).ToString());
        }
    }
}
