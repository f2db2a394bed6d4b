/*
 * Manages target templates: rows are written to Tb_Target_Template and listed through
 * View_Tb_Target_Template via BaseClass. It provides a next-sort lookup for new entries, a
 * filtered and paged list, and a Save that inserts a new template with a GUID key or updates an
 * existing one.
 */
using ELBELIA.DBUtility;
using Model.SystemBase;
using Libraries.Old;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class Target_Template: BaseClass
    {
        public Target_Template()
        {
            TableName = "Tb_Target_Template";
            TableView = "View_Tb_Target_Template";
            Key = "ID";
        }
        public string GetMaxSort(DataRow dr) 
        {
            try
            {
                // The next sort number is the highest Sort plus one across all rows, including
                // soft-deleted ones; an empty table gives 1.
                string SqlWhere = "SELECT ISNULL(MAX(Sort),0)+1 Sort FROM Tb_Target_Template";
                DataTable ds = new DbHelperSQLP(bp.LoginSQLConnStr).Query(SqlWhere).Tables[0];
                // Trimming the brackets turns the one-row array into a single JSON object, e.g.
                // [{"Sort":5}] becomes {"Sort":5}.
                return JsonConvert.SerializeObject(ds).TrimStart('[').TrimEnd(']');
            }
            catch (System.Exception ex)
            {
                ExecResult r = new ExecResult();
                r.msg = "程序异常!";
                r.data = ex.ToString();
                return JsonConvert.SerializeObject(r);
            }
        }
        public string GetList(DataRow dr)
        {
            // The display-name and text fields use "like" matching, while Sort must match exactly.
            string SqlWhere = Common.SqlHelper.GetSearchSql(dr, new string[,]
            {
                                {"DictionaryName","like" },
                                {"Name","like" },
                                {"TimeRange","like" },
                                {"ManageLevel","like" },
                                {"TargetGenerationModeName","like" },
                                {"CompleteGenerationModeName","like" },
                                {"IsEnableName","like" },
                                {"Sort","=" },
            });
            SqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            bp.LoginExcelSQL = SqlWhere;
            // Results are sorted by Category and then by Sort.
            return GetList(dr, SqlWhere, "", "Category,Sort", 1, "", "");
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
                ELBELIA.Model.Target.Tb_Target_Template model = new ELBELIA.Model.Target.Tb_Target_Template();
                Common.Helper.DataRowToModel(model, dr);
                // Only an OpType of exactly "Add" inserts, with a new GUID as ID. Any other value
                // updates by the posted ID, stamping the updater and time.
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
    }
}
