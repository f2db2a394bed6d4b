/*
 * Handles follow-up records for potential customers. It lists the current user's own follow-ups,
 * lists all follow-ups in the community, and lists the potential customers assigned to the current
 * user. Save and Del first check that the affected records belong to the logged-in user. Save then
 * writes the record, copies its stage to the parent potential customer and replaces its
 * attachments in one SQL transaction. Del hands approved deletions to the base class.
 */
using System;
using Dapper;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.Renting;
using Model.SystemBase;
using Common.SystemBase;
using ELBELIA.DBUtility;
namespace Libraries
{
    //潜在客户跟进
    public class Renting_PotentialCustomers_FollowUp : SystemBase.BaseClass
    {
        public Renting_PotentialCustomers_FollowUp()
        {
            TableName = "Tb_Renting_PotentialCustomers_FollowUp";//查询表默认根据这个表名操作
            // TableView is the follow-up filter view that both list builders return as their
            // export view.
            TableView = "View_Tb_Renting_PotentialCustomers_FollowUpFilter";
            Key = "ID";
        }

        #region 获取列表
        //获取列表
        public string GetList(DataRow dr)
        {
            ExportModel exportModel = GetListSqlWhere(dr);

            return GetList(dr, exportModel.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        //获取列表
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            // Filters on customer data, follow-up stage, a follow-up time range and meeting
            // contact fields.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
            {"CustTypeID","stringin"},
            {"CustName","like"},
            {"FollowUpStageID","stringin"},
            {"FollowUpTimeStart","date>="},
            {"FollowUpTimeEnd","date<="},
            {"CustMeetPeople","like"},
            {"CustMeetPeoplePosition","like"},
            {"CustMeetPeopleTel","like"},
            {"FollowUpUserName","like"},
        });
            // Restricts rows to follow-ups whose current follow-up user is the logged-in user. A
            // NULL CurrentFollowUpUserCode compares as '' and so never matches a user.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='" + LoginUserCode + "' AND CurrentCommID='" + LoginCommID + "' ";
            exportModel.Field = " *";
            exportModel.SqlWhere = SqlWhere;
            exportModel.View = TableView;
            exportModel.BaseConfig = LoginSQLConnStr;
            return exportModel;
        }
        #endregion

        #region 获取列表
        //获取列表
        public string GetListSearch(DataRow dr)
        {

            ExportModel exportModel = GetListSqlWhereSearch(dr);

            return GetList(dr, exportModel.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        public ExportModel GetListSqlWhereSearch(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
            {"CustTypeID","stringin"},
            {"CustName","like"},
            {"FollowUpStageID","stringin"},
            {"FollowUpTimeStart","date>="},
            {"FollowUpTimeEnd","date<="},
            {"CustMeetPeople","like"},
            {"CustMeetPeoplePosition","like"},
            {"CustMeetPeopleTel","like"},
            {"FollowUpUserName","like"},
        });
            // Same filters as GetListSqlWhere but without the user restriction, so it covers every
            // non-deleted follow-up in the community.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CurrentCommID='" + LoginCommID + "' ";
            exportModel.Field = " *";
            exportModel.SqlWhere = SqlWhere;
            exportModel.View = TableView;
            exportModel.BaseConfig = LoginSQLConnStr;
            return exportModel;
        }

        #endregion

        #region 保存数据行
        public string Save(DataRow dr)
        {
            //传入的数据行对应的实体
            Tb_Renting_PotentialCustomers_FollowUp model = new Tb_Renting_PotentialCustomers_FollowUp();
            ExecResult exec = new ExecResult();
            string strSql = string.Empty;
            try
            {
                Utils.DataRowToModel(model, dr);

                //检查是否本人跟进
                string sqlstr = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp WHERE ID='" + SqlSafe(model.ID) + "' AND FollowUpUserCode <>'" + LoginUserCode + "'  ";

                int rowsa = int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(sqlstr).ToString());
                if (rowsa > 0)
                {
                    exec.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return exec.ToJson();
                }
                string OpType = dr["OpType"].ToString();//获取操作类型，是修改还是增加
                if (OpType == "add")    //增加模式
                {

                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    strSql = strSql + UtilsSqlHelper.GetInsertSql(model);

                }
                else//修改模式
                {
                    // The timestamp check sets exec.result. It is reset afterwards so that the
                    // final result reflects only the batch execution.
                    IsCheckTimeStamp(dr, ref exec);
                    if (!exec.result) return exec.ToJson();
                    exec.result = false;

                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // On edit, PotentialCustomersID, FollowUpUserCode and the add/delete audit
                    // columns are passed to GetUpdateSql as a separate list from the ID key.
                    strSql = strSql + UtilsSqlHelper.GetUpdateSql(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,AddUserId,AddTime,DelUserId,DelTime,IsDelete")
                         + ";";
                }

                //更新潜在客户跟进阶段信息
                strSql += "UPDATE a SET a.FollowUpStageID='" + SqlSafe(model.FollowUpStageID) + "'" +
                    ",UpdateUserId='" + LoginUserCode + "',UpdateTime=GETDATE() FROM dbo.Tb_Renting_PotentialCustomers a WHERE a.ID='" + SqlSafe(model.PotentialCustomersID) + "'; ";

                //附件处理,采用先删除后增加
                strSql = strSql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";

                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {

                    DataTable dtqq = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drq in dtqq.Rows)
                    {
                        Tb_Renting_FileAnnex ModelD = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel(ModelD, drq);
                        ModelD.ID = Guid.NewGuid().ToString();
                        ModelD.AttachedID = model.ID;
                        ModelD.AddUserId = LoginUserCode;
                        ModelD.AddTime = DateTime.Now;
                        ModelD.IsDelete = 0;
                        strSql = strSql + UtilsSqlHelper.GetInsertSql(ModelD) + ";";
                    }
                }

                // All statements commit together or roll back together. A failure is re-raised and
                // reaches the catch below as an exception.
                strSql = "BEGIN TRAN  ADD_Tran  "
           + " BEGIN TRY  " + strSql + " COMMIT TRAN; END TRY BEGIN CATCH  "
            + " ROLLBACK TRAN; "
             + " DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);"
               + "SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();"
       + "RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); "
        + "END CATCH  ";

                exec.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(strSql) > 0;
            }
            catch (System.Exception ex)
            {
                exec.result = false;
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }

        #endregion

        #region 删除数据行
        /// <summary>
        /// Performs the ownership check for every listed ID before delegating to the base Del.
        /// </summary>
        public override string Del(DataRow dr)
        {

            ExecResult exec = new ExecResult();
            string strSql = string.Empty;
            try
            {
                string ID = dr["idList"].ToString();

                //检查是否本人跟进
                string sqlstr = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp WHERE ID IN ('" + string.Join("','", Array.ConvertAll(ID.Split(','), s => SqlSafe(s.Trim()))) + "') AND FollowUpUserCode <>'" + LoginUserCode + "'  ";

                int rowsa = int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(sqlstr).ToString());
                // One record owned by another user blocks the whole delete; nothing is removed.
                if (rowsa > 0)
                {
                    exec.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return exec.ToJson();
                }

                return base.Del(dr);



            }
            catch (System.Exception ex)
            {
                exec.result = false;
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        #endregion



        // 我的潜在客户列表

        public string GetMinePotentialCustomerList(DataRow dr)
        {

            ExportModel exportModel = GetMinePotentialCustomerListSqlWhere(dr);

            return GetList(dr, exportModel.SqlWhere, exportModel.View, dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        // 我的潜在客户列表

        public ExportModel GetMinePotentialCustomerListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
            {"CustTypeID","stringin"},
            {"CustName","like"},
            {"PaperCode","like"},
            {"LegalRepr","like"},
            {"LegalReprTel","like"},
            {"ConnectPeople","like"},
            {"ConnectPeopleTel","like"},
            {"TradeStateID","stringin"},
            {"BusinessBrand","like"},
            {"BusinessLevel","like"},
            {"FollowUpUserName","like"},
            {"AssignUserName","like"},
            {"AssignTimeStart","date>="},
            {"AssignTimeEnd","date<="},
            {"FollowUpStageID","stringin"},
        });
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND ISNULL(FollowUpUserCode,'')='" + LoginUserCode + "' AND CommID='" + LoginCommID + "' ";
            exportModel.Field = " *";
            exportModel.SqlWhere = SqlWhere;
            exportModel.View = "View_Tb_Renting_PotentialCustomersFilter";
            exportModel.BaseConfig = LoginSQLConnStr;
            return exportModel;
        }

        // SQL 字符串值转义
        private static string SqlSafe(object value)
        {
            // Null becomes an empty string, and each ' becomes '' for use inside a quoted SQL
            // literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
