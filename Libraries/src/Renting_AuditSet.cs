/*
 * Lists, saves and deletes rows of Tb_Renting_AuditSet. Each method reads its inputs from one
 * DataRow and returns a JSON string. GetList gets its filter from GetListSqlWhere and hands it,
 * with the row's sort field and order, to the inherited GetList. Save copies the row into a model
 * and runs an insert or an update depending on OpType. Del wraps the inherited delete. The table,
 * view and key set in the constructor are the state these inherited calls share, so the
 * constructor must run before any of them.
 */
using System;
using Model.SystemBase;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.Renting;
using Common.SystemBase;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 审核设置
    /// </summary>
    public class Renting_AuditSet : Libraries.SystemBase.BaseClass
    {
        /// <summary>
        /// Table and view are the same table here. Key names the ID column, which Save fills with a
        /// new GUID when adding.
        /// </summary>
        public Renting_AuditSet()
        {
            TableName = "Tb_Renting_AuditSet";
            TableView = "Tb_Renting_AuditSet";
            Key = "ID";
        }
        #region 获取数据(挂在当前用户下的所有数据)
        /// <summary>
        /// 获取数据(挂在当前用户下的所有数据)
        /// </summary>
        /// <param name="dr"></param>默认含 UserCode（当前登录用户号）CommID（团体号）
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            ExportModel em = GetListSqlWhere(dr);

            // The view argument is empty here, where the other classes pass a view name. SortField
            // and SortOrder must exist as columns in dr, or the indexer throws before any query
            // runs.
            return GetList(dr, em.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        /// <summary>
        /// 获取数据(挂在当前用户下的所有数据)
        /// </summary>
        /// <param name="dr">需要的字段相关信息</param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            

            ExportModel em = new ExportModel();


            // Only the five listed columns become filter conditions: the two names match with like
            // and the three type columns match exactly. The soft-delete clause is appended
            // afterwards, so rows whose IsDelete is null or 0 both count as live.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "ContractTypeName", "like" }, { "WorkFlowName", "like" }, { "ChangeType", "=" }, { "RentOutType", "=" }, { "AuditType", "=" } });
            strWhere += " AND ISNULL(IsDelete,0)=0 ";


            // The ExportModel carries the field list, view and connection string along with the
            // filter, so a caller other than GetList can run the same query.
            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = TableView;
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
        #endregion
        #region 保存一行数据
        /// <summary>
        /// 保存一行数据
        /// </summary>
        /// <param name="dr">需要的字段相关信息</param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            Tb_Renting_AuditSet model = new Tb_Renting_AuditSet();
            ExecResult result = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // The row is copied into the model before the OpType branch, so the audit fields
                // set in the add branch replace whatever values the row carried.
                Utils.DataRowToModel<Tb_Renting_AuditSet>(model, dr);
                string opType = dr["OpType"].ToString();
                // Any OpType other than the exact string add, including an empty one, takes the
                // update branch.
                if (opType == "add")
                {
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;

                    // A new GUID string becomes the key on insert, so any ID sent with a new row
                    // is replaced.
                    model.ID = Guid.NewGuid().ToString();

                    strSql = UtilsSqlHelper.GetInsertSql<Tb_Renting_AuditSet>(model);
                }
                else 
                {
                    #region 校验时间戳
                    // The timestamp check runs only on updates. If it leaves result.result false,
                    // that result is returned as JSON and nothing is written.
                    IsCheckTimeStamp(dr, ref result, "", "");
                    if (!result.result)
                        return result.ToJson();
                    // The flag is reset after a passed check so that success is reported only when
                    // the update below actually affects a row.
                    result.result = false;
                    #endregion
                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;

                    strSql = UtilsSqlHelper.GetUpdateSql<Tb_Renting_AuditSet>(model);
                }

                // Success means a row count above zero. An update whose ID matches no row yields
                // false with no message.
                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(strSql)>0; 
            }
            catch (Exception ex)
            {
                // Any exception, including a missing OpType column, ends up here and is returned
                // in the JSON with the full exception text in data.
                result.result =false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
               
            }
            return result.ToJson();
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult p_Result = new ExecResult();
            string backResultStr = string.Empty;
            try
            {
               
              // The deletion itself is the inherited Del. This override only turns an exception
              // into a JSON failure result instead of letting it escape.
              backResultStr = base.Del( dr);
            }
            catch (Exception ex)
            {
                p_Result.result = false;
                p_Result.msg = "程序异常!";
                p_Result.data = ex.ToString();
                backResultStr = p_Result.ToJson();
            }

            return backResultStr;
        }
        #endregion
    }
}
