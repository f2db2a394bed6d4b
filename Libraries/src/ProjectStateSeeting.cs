/*
 * Maintains the project-state category rows in Tb_HSPR_ProjectStateSeeting and returns every
 * answer as a string. Operate takes the first row of the incoming table and sends it to GetList,
 * Save or Del according to the operation name. Any other name returns an empty string. GetList
 * gives tree JSON built from rows that are not deleted. Save inserts a row when ID is empty and
 * updates it otherwise. Del marks a row as deleted, but only when it has no live children. Errors
 * are caught and returned as a serialized ExecResult that carries the exception text.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

using Newtonsoft.Json;
using ELBELIA.Model;
using Model.SystemBase;

namespace Libraries
{
    /// <summary>
    /// 项目状态设置
    /// </summary>
    public class ProjectStateSeeting : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because Rows[0] throws on an empty table before any
        /// operation is chosen.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            //包含完整信息的 DataRow 对象。
            DataRow dr = Data.Rows[0];//[0]中包含了参数的名称 值 等信息   用于获取参数的值
            DataSet ds = new DataSet();
            string sqlWhere = string.Empty;
            StringBuilder Str = new StringBuilder();
            // The match is exact and case-sensitive, so "getlist" falls through and returns "".
            switch (OpType)
            {
                case "GetList":
                    result = GetList(dr);
                    break;
                case "Save":
                    result = Save(dr);
                    break;
                case "Del":
                    result = Del(dr);
                    break;
            }

            return result;
        }

        private string GetList(DataRow dr)
        {
            try
            {
                // ISNULL(IsDelete,0)=0 counts a row with a null IsDelete as live, and the rows are
                // read in Sort order.
                string sql = " select * from dbo.Tb_HSPR_ProjectStateSeeting where ISNULL(IsDelete,0)=0 order by Sort ";
                DbHelperSQLP dbSql = new DbHelperSQLP(Bp.LoginSQLConnStr);
                DataTable dt = dbSql.Query(sql).Tables[0];
                EasyUiTree tree = new EasyUiTree();
                // On success the tree JSON is returned as it is, not wrapped in an ExecResult, so
                // callers get a tree on success and an ExecResult object on error.
                string trees = tree.GetTreeJsonByTable(dt, "ID", "TypeName", "ParentID", "", "ID,ParentID,Sort,TypeName");
                return trees;
            }
            catch (Exception ex)
            {

                // The msg is a fixed text and data holds the full exception string, so the caller
                // can tell the two shapes apart.
                ExecResult res = new ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();

                return JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 新增修改类别
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Save(DataRow dr)
        {
            ExecResult resModel = new ExecResult();
            string sql = string.Empty;
            try
            {
                ELBELIA.Model.HSPR.Tb_HSPR_ProjectStateSeeting model = new ELBELIA.Model.HSPR.Tb_HSPR_ProjectStateSeeting();
                AppGlobal.FillModel(dr, model);
                // Only an empty string means a new record; a null ID is not equal to "" and takes
                // the update branch.
                if (model.ID == "")
                {
                    // The new GUID becomes the key, and only the add audit fields are stamped; the
                    // update audit fields stay as the row supplied them.
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserCode = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(model, "");
                }
                else
                {
                    model.UpdateUserCode = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // ID is the key column, and the list names the deletion flag and the creation
                    // and deletion audit columns, none of which this branch sets.
                    sql = SqlBuilderHelper.GetUpdateSql(model, "", "ID", "IsDelete,AddUserId,AddUserCode,AddTime,DelUserCode,DelTime", "");
                }
                // The result is true only when at least one row was affected. An update whose ID
                // matches nothing returns false with no message.
                resModel.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                resModel.msg = "程序异常!";
                resModel.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(resModel);
        }

        /// <summary>
        /// 删除类别
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Del(DataRow dr)
        {
            ExecResult resModel = new ExecResult();
            string sql = "";
            try
            {
                // idList is used as one single ID, both as ParentID in the child count and as ID
                // in the update.
                string id = dr["idList"].ToString();
                int count = 0;
                string sqlC = "select count(*) from Tb_HSPR_ProjectStateSeeting where ISNULL(IsDelete,0)=0 AND ParentID=@ParentID";
                // count(*) always returns one value, so the parse gets a number even when there
                // are no children.
                count = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sqlC, new SqlParameter("@ParentID", id)).ToString());
                // Any live child blocks the delete, so a subtree has to be removed from the leaves
                // upward.
                if (count > 0)
                {
                    resModel.msg = "当前类别存在下级，不允许删除!";
                    resModel.result = false;
                    return JsonConvert.SerializeObject(resModel);
                }
                // This is a soft delete: the row stays in the table with IsDelete=1, and DelTime
                // comes from the database clock.
                sql = " UPDATE Tb_HSPR_ProjectStateSeeting SET IsDelete=1,DelUserCode=@DelUserCode,DelTime=GETDATE() WHERE ID =@ID";
                // A null LoginUserCode is sent as DBNull.Value, because an SqlParameter whose
                // Value is null is not sent at all and the statement would fail.
                resModel.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql,
                    new SqlParameter("@DelUserCode", (object)Bp.LoginUserCode ?? DBNull.Value),
                    new SqlParameter("@ID", id)) > 0;

            }
            catch (Exception ex)
            {
                resModel.msg = "程序异常!";
                resModel.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(resModel);
        }

    }
}
