/*
 * Handles the merchant blacklist. Queries read the blacklist view, while saves write to the table.
 * Every public method builds SQL text from fields of the incoming DataRow, adds filters from the
 * login context held in bp, and passes the query to inherited helpers or runs it through
 * DbHelperSQLP. Save does two jobs: adding a merchant writes a pair of rows, and any other OpType
 * soft-deletes the listed IDs as a removal entry.
 */
using System;
using System.Data;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Common;

namespace Libraries
{
    /// <summary>
    /// 客商黑名单
    /// </summary>
    public class DivfManage_BlackList : DivfManage.BaseClass
    {
        /// <summary>
        /// TableName is the table that Save's INSERT and UPDATE statements target. TableView is the
        /// view that GetListSqlWhere hands out for reading.
        /// </summary>
        public DivfManage_BlackList()
        {
            TableName = "Tb_DivfManage_BlackList";
            TableView = "View_Tb_DivfManage_BlackList";
            this.Key = "ID";
        }

        /// <summary>
        /// A row matches when MerchantsName, CertificatesNo and IsDelete are equal and ID differs,
        /// so a record being edited is never matched against itself. The built condition goes to
        /// GetTopOne.
        /// </summary>
        public string CheckData(DataRow dr)
        {
            var sqlwhere = SqlHelper.GetSearchSql(dr
                 , new string[,] {
                    {"MerchantsName","="},{ "CertificatesNo","="},{ "IsDelete","="},{"ID","<>" }
                 });
            return GetTopOne(sqlwhere, "", "");
        }

        /// <summary>
        /// The CommID filter is added only when the login's community code is neither empty nor
        /// "0". Soft-deleted rows are always excluded, and a null IsDelete counts as not deleted.
        /// </summary>
        public string GetListDataTable(DataRow dr)
        {
            var sqlwhere = SqlHelper.GetSearchSql(dr
                 , new string[,] {
                    {"Sort","="}
                 });
            if (!string.IsNullOrEmpty(bp.LoginCommID) && bp.LoginCommID != "0")
            {
                sqlwhere += " AND CommID = '" + bp.LoginCommID + "' ";
            }
            sqlwhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(sqlwhere, "", "");
        }

        /// <summary>
        /// Sorting comes straight from the request, so the row must have SortField and SortOrder
        /// columns; the DataRow indexer throws if either is missing.
        /// </summary>
        public string GetList(DataRow dr)
        {
            Model.SystemBase.ExportModel entity = GetListSqlWhere(dr);
            return GetList(dr, entity.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(),"","");
        }

        /// <summary>
        /// GetList and the export path share this condition. The login's OrganCode is forced unless
        /// the request has a search column with a non-blank value. Field lists the export columns
        /// with their display captions.
        /// </summary>
        public Model.SystemBase.ExportModel GetListSqlWhere(DataRow dr)
        {
            Model.SystemBase.ExportModel model = new Model.SystemBase.ExportModel();
            var sqlwhere = SqlHelper.GetSearchSql(dr
                , new string[,] {
                    {"IsHistory","="}
                    ,{"MerchantsCategoryID","="}
                    ,{"MerchantsID","="}
                    ,{"StartHandleTime","datetime>="}
                    ,{"EndHandleTime","datetime<="}
                    ,{"AddUserName","like"}
                    ,{"Reason","like"}
                    ,{"Remark","like"}
                    ,{"Type","="}
                    ,{"IsDelete","="}
                });

            if (!dr.Table.Columns.Contains("search") || string.IsNullOrWhiteSpace(dr["search"].ToString()))
            {
                sqlwhere += " AND OrganCode = '" + bp.LoginOrganCode + "' ";
            }
            model.Field = @"  [Type] 办理类型, MerchantsUnit 管理单位, MerchantsCategoryName 客商类别, MerchantsName 客户名称, HandleTime 办理时间, HandleUserName 经办人, Reason 办理原因, Remark 备注  ";
            model.SqlWhere = sqlwhere;
            model.View = TableView;
            return model;
        }
        
        public string Save(DataRow dr)
        {
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_BlackList model = new ELBELIA.Model.DivfManage.Tb_DivfManage_BlackList();
                Common.Helper.DataRowToModel<ELBELIA.Model.DivfManage.Tb_DivfManage_BlackList>(model, dr);
                // Adding writes two rows from the same model in one ExecuteSql call. The first has
                // a fresh GUID and IsHistory set to no; the second gets another GUID and IsHistory
                // set to yes. The result is true when the batch touched at least one row.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.HandleUserID = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsHistory = "否";
                    model.HandleTime = DateTime.Now;
                    sqlwhere = Common.SqlHelper.GetInsertSql(model);

                    model.ID = Guid.NewGuid().ToString();
                    model.IsHistory = "是";
                    sqlwhere += Common.SqlHelper.GetInsertSql(model);                  

                    entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
                }
                else
                {                    
                    // Any other OpType is a removal. ID may hold several comma-separated IDs:
                    // single quotes are doubled first, then "a,b" becomes 'a','b' for the IN list.
                    // Each matched row is soft-deleted, marked as history and stamped with the
                    // removing user, time, reason and remark.
                    var idstr = dr["ID"].ToString();
                    //软删
                    idstr = "'" + string.Join("','", idstr.Replace("'", "''").Split(',')) + "'";
                    sqlwhere = " UPDATE " + TableName + " SET IsDelete=1,IsHistory='是',DelUserId='" + bp.LoginUserCode + "',DelTime=GETDATE(),HandleUserID='" + bp.LoginUserCode + "',HandleTime=GETDATE(),Reason='" + (model.Reason ?? "").Replace("'", "''") + "',Remark='" + (model.Remark ?? "").Replace("'", "''") + "',Type='移除黑名单' WHERE ID IN(" + idstr + ")";

                    entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
                    sqlwhere = Common.SqlHelper.GetUpdateSql(model);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. msg and data receive a fixed message and the
                // exception text, and the caller gets them in the JSON reply.
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }
        
    }
}
