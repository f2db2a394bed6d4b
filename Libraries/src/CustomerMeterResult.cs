/*
 * Backs customer meter screens with a uniqueness check, owner and meter lookups for a room, a
 * per-user meter result list, list filtering, saving and deletion. Most methods take a DataRow of
 * request fields and turn chosen columns into either a SQL condition fragment through
 * UtilsSqlHelper.GetSearchSql or stored procedure parameters. They run these through DbHelperSQLP
 * on BaseConfig and return JSON. In GetListCustomerMeterResultSingle, the optional procedure call
 * has to come before the view read, because the read is filtered by the same login UserCode that
 * the procedure receives.
 */
using Common.SystemBase;
using DapperExtensions;
using ELBELIA.DBUtility;
using Libraries.SystemBase;
using ELBELIA.Model;
using Model.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class CustomerMeterResult:BaseClass
    {
        public CustomerMeterResult() : base()
        {
            TableName = "Tb_HSPR_CustomerMeterResult";
            TableView = "View_Tb_HSPR_CustomerMeterResult";
            Key = "RestID";
        }
        #region 唯一性判断
        /*
证件编号,作业单号
如果这些值有一个重复则提示保存失败
         */
        public string CheckData(DataRow dr)
        {
            // The <> on ID keeps the record being edited from matching itself, so only another
            // non-matching row with the same CertificateNO and JobNo under the given IsDelete
            // value is returned by GetTopOne.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                {"CertificateNO","=" },
                 {"JobNo", "=" },
                  {"IsDelete", "=" },
                   {"ID","<>" }
            });
          
          return GetTopOne(SqlWhere);
        }
        #endregion

        #region 关联用户
        public string GetTableCustomer(DataRow dr)
        {
            SqlParameter[] parameters = {
            new SqlParameter("@RoomID",dr["RoomID"].ToString()),
            };
            // Only the first table of the procedure's DataSet, the owners and customers linked to
            // the RoomID, is serialized.
            var dt = new DbHelperSQLP(BaseConfig).RunProcedure("Proc_HSPR_Room_OwnerCustFilter", parameters, "ds").Tables[0];
             return dt.ToJson();
        }
        #endregion
        #region 关联表的信息
        /// <summary>
        /// 按房间获取对应表的信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetTableCustomerMeter(DataRow dr)
        {
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                {"RoomID","=" }
                });
            // WHERE 1=1 AND IsDelete=0 gives the generated RoomID fragment a fixed prefix to
            // append to, and only MeterID and MeterName are selected.
            string sqlStr = @"SELECT MeterID,MeterName FROM Tb_HSPR_CustomerMeter WHERE 1=1 AND IsDelete=0 " + SqlWhere + ";";

            try
            {
                var dt = new DbHelperSQLP(BaseConfig).Query(sqlStr).Tables[0];
                return dt.ToJson();
            }
            catch (Exception e)
            {
                ExecResult result = new ExecResult();
                result.errType = ErrType.exception;
                result.msg = "程序异常!";
                result.data = e.ToString();
                return result.ToJson();
            }
        }
        #endregion
        #region  需要的查询 
        /// <summary>
        /// 基础资料-条码清单
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListCustomerMeterResultSingle(DataRow dr)
        {
            //最新获取方式(采用后台代码产生数据)
            if (dr["IsActiveQuery"].ToString() == "是")
            {
                // When IsActiveQuery is 是 ("yes"), this procedure runs first with the meter list,
                // meter date, customer and login user code, so the view query below sees whatever
                // rows it produced.
                SqlParameter[] parameters = {
            new SqlParameter("@ListMeterID",dr["MeterID"].ToString()),
             new SqlParameter("@MeterDate",dr["MeterDate"].ToString()),
            new SqlParameter("@UserCode",LoginUserCode),
            new SqlParameter("@CustID",dr["CustID"].ToString()),
            };
                var ds = new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Welnetro_ForMeterSingle", parameters, "ds");
            }
            //后台过滤数据
            string SqlWhere = @" AND UserCode='"+ LoginUserCode + "'";
         
            // Rows come from the Single view restricted to the login user's UserCode, sorted by
            // the field and order given in dr.
            return GetList(dr, SqlWhere, "View_Tb_HSPR_CustomerMeterResultSingle", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        /// <summary>
        /// 基础单据-条码生成(参数储值)
        /// </summary>
        /// <returns></returns>
        public string SaveCustomerMeterResultSingle(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string SqlWhere = string.Empty;
            try
            {
                //执行存储过程
                int RetVal=0;
                SqlParameter[] parameters = {
            new SqlParameter("@UserCode",LoginUserCode),
            };
                // RetVal receives the procedure's return value, and any positive value counts as
                // success, so 0 or a negative value yields result false with no message.
                var ds = new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Welnetro_ForMeterResultSingle", parameters,out RetVal);

                
                result.result = RetVal > 0;
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();

        }
        #endregion
        #region 列表数据
        public string GetList(DataRow dr)
        {
            ExportModel exportModel = GetListSqlWhere(dr);
            // The view argument is left empty and the condition comes from GetListSqlWhere, while
            // the sort field and order come from dr.
            return GetList(dr, exportModel.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            // Each pair maps a dr column to an operator keyword for GetSearchSql, and Start/End
            // pairs bound ranges, for example StartBirthDate with date>= and EndBirthDate with
            // date<=.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                {"RoomID","=" },
                {"Sex","stringin" },
                {"CertificateID","stringin" },
                {"CertificateNO","like" },
                {"StartBirthDate","date>=" },
                {"EndBirthDate","date<=" },
                {"Age","=" },
                {"NationID","stringin" },
                {"PoliticalStatusID","stringin" },
                {"MaritalStatus","stringin" },
                {"EducationID","stringin" },
                {"IsMilitaryService","stringin" },
                {"InterestsID","stringin" },
                {"StartWorkDate","date>=" },
                {"EndWorkDate","date<=" },
                {"ArchivesPerson","like" },
                {"","date=" },
                {"StartArchivesDate","date>=" },
                {"EndArchivesDate","date<=" },
                {"AccountNatureID","stringin" },
                {"Phone","like" },
                {"JobNo","like" },
                {"BankAccountNo","like" },
                {"EmployeeTypeCode","stringin" },
                {"EmploymentSourceCode","stringin=" },
                {"IsOccupiedOrNot","stringin=" }

            });

            // Soft-deleted rows are excluded whatever filters dr supplied.
            SqlWhere += " AND IsDelete=0 ";
            // Field selects the Name column aliased as 姓名 ("name").
            exportModel.Field = " Name 姓名";
            exportModel.SqlWhere = SqlWhere;
            exportModel.View = TableView;
            exportModel.BaseConfig = BaseConfig;
            return exportModel;
        }

        #endregion

        #region 保存表
        public string Save(DataRow dr)
        {
            Tb_HSPR_CustomerMeter model = new Tb_HSPR_CustomerMeter();
            ExecResult result = new ExecResult();
            string SqlCmd = string.Empty;
            try
            {
                Utils.DataRowToModel(model, dr);
                // The meter type is folded into the thousands place of MeterSign, so MeterType 2
                // with MeterSign 15 becomes 2015.
                model.MeterSign = model.MeterType * 1000 + model.MeterSign;

                string OptType = dr["OptType"].ToString();

                result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(SqlCmd) > 0;
              
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string SqlCmd = string.Empty;

            try
            {
                // Deletion is delegated to BaseClass.Del, and only an exception thrown there
                // reaches the catch and becomes a failed ExecResult carrying the exception text.
                return base.Del(dr);
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

        #endregion

        /// <summary>
        /// 判断当前选中的用户是否被使用
        /// </summary>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            // Builds one batch that adds up, table by table, the non-deleted rows whose
            // whereField[i] is in id, and returns the total; with two tables holding 3 and 1
            // matches the result is 4.
            string strSql = @"DECLARE @Count INT=0;";

            for (int i = 0; i < tableName.Length; i++)
            {
                // tableName and whereField are paired by index, so whereField needs at least as
                // many entries, and id is placed into IN(...) as-is, so it must already be a
                // comma-separated SQL list.
                strSql += @"SELECT @Count+= COUNT(1) FROM " + tableName[i] + @" WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + @" IN(" + id + ");";
            }

            strSql += "SELECT @Count;";
            //获取当前存在的关联的条数之和

            return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(strSql).ToString());
        }

    }
}
