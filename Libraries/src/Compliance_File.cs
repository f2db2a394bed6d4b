/*
 * Stores file records in Tb_HSPR_ComplianceFile, each tied to an owning record through KeyID.
 * Operate routes the first request row by OpType to listing, insert or soft delete, and GetList
 * and Save are also public for direct calls. Save always creates a new record and returns its
 * generated ID in the result data.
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
    /// Summary description for Compliance_File 合规文件
    /// </summary>
    public class Compliance_File : PubInfo
    {
        //后台请求入口
        public override string Operate(string OpType, DataTable Data)
        {
            string resultMsg = "";

            // Rows[0] requires a non-empty table, and an unmatched OpType yields "".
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
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetList(DataRow Row)
        {
            try
            {
                string sql_Where = "";
                // Without a KeyID the list covers every non-deleted file. With one, its quotes are
                // doubled and only that owner's files are returned.
                if (Row.Table.Columns.Contains("KeyID") && Row["KeyID"].ToString() != "")
                {
                    sql_Where = " and KeyID ='" + Row["KeyID"].ToString().Replace("'", "''") + "'";
                }
                // Unpaged, newest first by AddTime.
                string sql = " select * from dbo.Tb_HSPR_ComplianceFile where ISNULL(IsDelete,0)=0" + sql_Where + " order by AddTime desc ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                // The table is converted with JSONHelper.DataTableToEasyUiJson rather than the
                // paged grid helper used elsewhere.
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (Exception ex)
            {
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
        public string Save(DataRow dr)
        {
            //定义业务执行返回结果实体
            ExecResult ceEntity = new ExecResult();
            string sql = string.Empty; //定义通用sql
            try
            {
                //生成Model
                Tb_HSPR_ComplianceFile model = new Tb_HSPR_ComplianceFile();
                AppGlobal.FillModel(dr, model);//数据填充至对象
                // There is no update path: every call inserts, and a fresh GUID replaces any ID
                // filled from the request.
                model.ID = Guid.NewGuid().ToString();
                // The login user code is stored in AddUserId, the audit column this table uses.
                model.AddUserId = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                sql = SqlBuilderHelper.GetInsertSql<Tb_HSPR_ComplianceFile>(model, "");
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
                // The new ID is returned in data so the caller can keep it. On an exception, data
                // holds the error text instead.
                ceEntity.data = model.ID;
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
                // Matches one file ID exactly after doubling quotes, and only the file row itself
                // is flagged.
                string idList = dr["idList"].ToString().Replace("'", "''");
                sql = " UPDATE Tb_HSPR_ComplianceFile SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID ='" + idList + "'";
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
