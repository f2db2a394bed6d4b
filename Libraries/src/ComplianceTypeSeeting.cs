/*
 * Maintains the tree of compliance project categories in Tb_HSPR_ComplianceTypeSeeting, where rows
 * link to their parent through ParentID. Operate routes the first request row by OpType to tree
 * listing, save or guarded soft delete. Save inserts when the ID is an empty string and updates
 * otherwise. Delete refuses while a category still has live children or is used by a live
 * compliance project as its TypeSetLevelOne or TypesetlevelTwo.
 */
using System;
using System.Data;
using System.Text;
using ELBELIA.BLL.Cp;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Model.Data;
using Model.SystemBase;
using Newtonsoft.Json;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
namespace Libraries
{
    /// <summary>
    /// Summary description for ComplianceTypeSeeting 合规项目类别设定
    /// </summary>
    public class ComplianceTypeSeeting : PubInfo
    {
        //后台请求入口
        public override string Operate(string OpType, DataTable Data)
        {
            string resultMsg = "";

            // Rows[0] throws on an empty table, and an unmatched OpType returns "".
            DataRow drow = Data.Rows[0];

            DataSet DataSetTemp = new DataSet();

            //获取参数
            string ID = string.Empty; //数据ID
            StringBuilder SqlWhere = new StringBuilder();//SQL条件字符串

            switch (OpType)
            {
                case "GetList":
                    resultMsg = GetList(drow);
                    break;
                case "Save":
                    resultMsg = Save(drow);
                    break;
                case "Del":
                    resultMsg = Del(drow);
                    break;
            }

            return resultMsg;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetList(DataRow dr)
        {
            try
            {
                // All live rows are fetched unpaged and ordered by Sort, so that order is what the
                // tree builder receives.
                string sql = " select * from dbo.Tb_HSPR_ComplianceTypeSeeting where ISNULL(IsDelete,0)=0 order by Sort ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                EasyUiTree easyUiTree = new EasyUiTree();
                // Passes ID, TypeName and ParentID plus a column list to
                // EasyUiTree.GetTreeJsonByTable, and its output is returned unchanged.
                string jsonResult = easyUiTree.GetTreeJsonByTable(dt, "ID", "TypeName", "ParentID", "", "ID,ParentID,Sort,TypeName");
                return jsonResult;
            }
            catch (Exception ex)
            {
                // On failure the reply is a serialized ExecResult rather than tree JSON, so the
                // caller receives a different shape.
                ExecResult ceEntity = new ExecResult();
                ceEntity.msg = "程序异常!";
                ceEntity.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Save(DataRow dr)
        {
            //定义业务执行返回结果实体
            ExecResult ceEntity = new ExecResult();
            string sql = string.Empty; //定义通用sql
            try
            {
                //生成Model
                Tb_HSPR_ComplianceTypeSeeting model = new Tb_HSPR_ComplianceTypeSeeting();
                AppGlobal.FillModel(dr, model);//数据填充至对象
                
                // Only an empty-string ID selects the insert branch, which generates a new GUID
                // string as the ID instead of using one from the request.
                if (model.ID == "")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserCode = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql<Tb_HSPR_ComplianceTypeSeeting>(model, "");
                }
                else
                {
                    model.UpdateUserCode = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // Excludes the delete fields and the Add* fields, including AddUserId, from
                    // the update statement.
                    sql = SqlBuilderHelper.GetUpdateSql<Tb_HSPR_ComplianceTypeSeeting>(model, "", "ID", "IsDelete,AddUserId,AddUserCode,AddTime,DelUserCode,DelTime", "");
                }
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                ceEntity.msg = "程序异常!";
                ceEntity.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Del(DataRow dr)
        {
            ExecResult ceEntity = new ExecResult();
            string sql = "";
            try
            {
                // idList is treated as a single category ID with its quotes doubled.
                string idList = dr["idList"].ToString().Replace("'", "''");
                int count = 0;
                    // The child check runs first. Any non-deleted row whose ParentID equals this
                    // ID blocks the delete and returns early with result false.
                    sql = "select count(*) from Tb_HSPR_ComplianceTypeSeeting where ISNULL(IsDelete,0)=0 AND ParentID='" + idList + "'";
                    count = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sql).ToString());
                    if (count > 0)
                    {
                        ceEntity.msg = "当前类别存在下级，不允许删除!";
                        ceEntity.result = false;
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
                    }

                    // Next, any non-deleted project using this ID as its first- or second-level
                    // type blocks the delete. ISNULL turns null columns into '' before comparing.
                    sql = "select count(*) from Tb_HSPR_ComplianceProjectManage where ISNULL(IsDelete,0)=0 AND (ISNULL(TypeSetLevelOne,'')='" + idList + "' or ISNULL(TypesetlevelTwo,'')='" + idList + "' )";
                    count = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sql).ToString());
                    if (count > 0)
                    {
                        ceEntity.msg = "当前类别已被引用，不允许删除!";
                        ceEntity.result = false;
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
                    }
                // Reached only when both counts are zero, and the row is soft-deleted rather than
                // removed.
                sql = " UPDATE Tb_HSPR_ComplianceTypeSeeting SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID ='" + idList + "'";
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                ceEntity.msg = "程序异常!";
                ceEntity.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);

        }
    }
}
