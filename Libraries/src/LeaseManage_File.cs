/*
 * Stores and lists contract file records in Tb_Lease_File through the inherited base-class
 * helpers. The list methods add a not-deleted filter to the caller's search conditions. Save
 * inserts one row and returns the outcome as JSON.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json;
using Common;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using ELBELIA.Model.Lease;
using Model.SystemBase;

namespace Libraries
{
    /// <summary>
    /// 合同文件信息
    /// </summary>
    public class LeaseManage_File : Old.BaseClass
    {
        public  LeaseManage_File()
        {
            TableName = "Tb_Lease_File";
            // The view name is the table itself, so reads and writes both go straight to
            // Tb_Lease_File.
            TableView = "Tb_Lease_File";
            Key = "ID";
        }

        public string GetList(DataRow dr)
        {
            string ConTion;
            ConTion = SqlHelper.GetSearchSql(dr, new string[,] { { "KeyID", "=" } });
            // Rows whose IsDelete is NULL count as live, since ISNULL maps them to 0.
            ConTion += "  AND ISNULL(IsDelete,0)=0 "; 
            return GetList(dr, ConTion, "", "", 0, "", "");
        }


        public string GetListDataTable(DataRow dr)
        {
            string ConTion = SqlHelper.GetSearchSql(dr, new string[,] {{ "KeyID", "=" }, { "Type_Name", "repeatstring=" } });
            ConTion += "  AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(ConTion, "", "");
        }






        /// <summary>
        /// 合同文件新增
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            ExecResult rs = new ExecResult();
            string strSql = string.Empty;
            try
            {
                Tb_Lease_File model = new Tb_Lease_File();
                Common.Helper.DataRowToModel<Tb_Lease_File>(model, dr);

                
                // The ID is always generated here, so any ID already in dr is replaced.
                model.ID = System.Guid.NewGuid().ToString();
                model.AddUserId = bp.LoginUserCode;
                model.AddTime = DateTime.Now;

                strSql = SqlHelper.GetInsertSql<Tb_Lease_File>(model);
                // result is true only when at least one row is inserted. On an exception result
                // keeps its default and data holds the exception text instead of the new ID.
                rs.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(strSql) > 0 ? true : false;
                rs.data = model.ID;//将插入数据标示返给页面
            }
            catch (Exception ex)
            {
                rs.msg = "程序异常!";
                rs.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(rs);
        }
        

    



    }
}
