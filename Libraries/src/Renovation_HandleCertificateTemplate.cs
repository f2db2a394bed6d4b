/*
 * Reads, saves and soft-deletes rows of the certificate template table through the base class
 * helpers. Both list methods filter by CommID and leave out rows flagged IsDelete=1. Save inserts
 * or updates depending on OpType, and Del flags a comma-separated list of IDs as deleted. Save and
 * Del return an ExecResult as JSON, with the exception text in data when an exception is caught.
 */
using System;
using System.Data;
using Common;
using Newtonsoft.Json;
using ELBELIA.DBUtility;
using Model.SystemBase;
using ELBELIA.Model.Reno;

namespace Libraries
{
    public class Renovation_HandleCertificateTemplate : Libraries.Old.BaseClass
    {
        public Renovation_HandleCertificateTemplate()
        {

            TableName = "Tb_Reno_HandleCertificateTemplate";
            TableView = "Tb_Reno_HandleCertificateTemplate";
            Key = "ID";
        }

        public string GetListDataTable(DataRow dr)
        {
            string where = SqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" } });
            where += " AND ISNULL(IsDelete,0)=0";

            return GetListDataTable(where, "", "");
        }

        public string GetList(DataRow dr)
        {
            string where = SqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" } });

            where += "  AND ISNULL(IsDelete,0)=0 ";
            bp.LoginExcelSQL = where;

            return GetList(dr, where, "", "", 0, "", "");
        }

        public string Save(DataRow dr)
        {
            ExecResult result = new ExecResult();

            string sqlText = string.Empty;

            try
            {
                Tb_Reno_HandleCertificateTemplate model = new Tb_Reno_HandleCertificateTemplate();
                Helper.DataRowToModel(model, dr);

                //新增
                if (dr["OpType"].ToString() == "Add")
                {
                    // New rows take their ID, community and author from a fresh Guid and the
                    // login, overriding whatever the DataRow carried for them.
                    model.ID = Guid.NewGuid().ToString();
                    model.CommID = bp.LoginCommID;
                    model.AddUserID = bp.LoginUserCode;
                    model.AddDate = DateTime.Now;

                    sqlText = SqlHelper.GetInsertSql(model);
                }
                else//修改
                {
                    model.EditUserID = bp.LoginUserCode;
                    model.EditDate = DateTime.Now;

                    // Only Title and Content are listed as update columns, so CommID and the Add
                    // fields set at creation are not in that list.
                    sqlText = SqlHelper.GetUpdateSql(model, new string[] { "Title", "Content" });
                }
                // The result is true when at least one row was affected.
                result.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sqlText) > 0;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                //多笔
                string Ids = dr["idList"].ToString().TrimEnd(',');
                // Quotes are doubled before joining, so "a,b," becomes a','b after trimming and is
                // wrapped as IN('a','b') below.
                Ids = string.Join("','", Ids.Replace("'", "''").Split(','));
                string userCode = (bp.LoginUserCode ?? "").Replace("'", "''");

                //1为逻辑删除，0为物理删除
                sqlText = " UPDATE " + TableName + " SET IsDelete=1,DelUserID='" + userCode + "',DelDate=GETDATE() WHERE " + Key + " IN('" + Ids + "')";

                result.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sqlText) > 0;

            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
    }
}
