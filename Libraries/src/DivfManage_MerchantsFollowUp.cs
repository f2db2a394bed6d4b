/*
 * Keeps follow-up entries recorded against merchants. List and export queries read the follow-up
 * view, while saves and soft deletes write to the table. GetList takes its condition from
 * GetListSqlWhere, which also supplies the export column captions, so a filter changed there
 * affects both the grid and the export. Merchant deletion in this code is refused while
 * non-deleted follow-up rows with that MerchantsID exist, so soft-deleting entries here can
 * unblock it.
 */
using System;
using System.Data;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Common;
using Model.SystemBase;

namespace Libraries
{
    /// <summary>
    /// 客商档案,客户跟进
    /// </summary>
    public class DivfManage_MerchantsFollowUp : DivfManage.BaseClass
    {
        /// <summary>
        /// Reads use the view through GetListSqlWhere, while writes use the table.
        /// </summary>
        public DivfManage_MerchantsFollowUp()
        {
            TableName = "Tb_DivfManage_MerchantsFollowUp";
            TableView = "View_Tb_DivfManage_MerchantsFollowUp";
            this.Key = "ID";
        }

        #region----------接口形式数据显示-----------------
        /// <summary>
        /// 获取dataTable 
		/// dr,方法单提供
        /// </summary>
        public string GetListDataTable(DataRow dr)
        {
            // Besides the Sort filter, rows are limited to the login's CommID when it is set and
            // not "0". Soft-deleted rows are dropped, and a null IsDelete counts as not deleted.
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
        /// 调用表为TableView属性值
        /// dr,方法单提供
        /// </summary>
        public string GetList(DataRow dr)
        {
            // The sort column and direction come from the request row, which must contain
            // SortField and SortOrder.
            ExportModel entity = GetListSqlWhere(dr);
            return GetList(dr, entity.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }
        /// <summary>
        /// 导出使用，并且参数凡是页面上要导出要打印都在dr里面获取
        /// 只生成sqlwhere条件  与TableView
        /// </summary>
        public Model.SystemBase.ExportModel GetListSqlWhere(DataRow dr)
        {
            Model.SystemBase.ExportModel model = new Model.SystemBase.ExportModel();
            // StartFollowUpTime and EndFollowUpTime use the datetime>= and datetime<= operators,
            // giving a range that includes both ends. Text fields such as Content and Propose use
            // like.
            var sqlwhere = SqlHelper.GetSearchSql(dr
                , new string[,] { 
                   {"OrganCode","stringin"}
                    ,{ "Sort","="}
                    ,{ "MerchantsID","="}
                    ,{ "FollowUpStageID","="}
                    ,{ "StartFollowUpTime","datetime>="}
                    ,{ "EndFollowUpTime","datetime<="}
                    ,{ "ConnectPeople","like"}
                    ,{ "ConnectPost","like"}
                    ,{ "ConnectPhone","like"}
                    ,{ "Content","like"}
                    ,{ "Propose","like"}
                    ,{ "IsDelete","="}
                });
            // When the request has no non-blank search value, the login's OrganCode is appended,
            // narrowing the results beyond any OrganCode list passed in. A search value lifts only
            // this extra filter.
            if (!dr.Table.Columns.Contains("search") || string.IsNullOrWhiteSpace(dr["search"].ToString()))
            {
                sqlwhere += " AND OrganCode = '" + bp.LoginOrganCode + "' ";
            }
            //导出数据列信息
            model.Field = @" MerchantsUnit 客商单位, MerchantsCategoryName 客商类别, MerchantsName 客户名称, FollowUpStageName 跟进阶段, FollowUpTime 跟进时间, "
                + @"ConnectPeople 客户对接人, ConnectPost 对接人职位, ConnectPhone 对接人电话, AddUserName 跟进人, Content 跟进内容, Propose 后续建议 ";
            model.SqlWhere = sqlwhere;
            model.View = TableView;
            return model;
        }

        /// <summary>
        /// 主表信息 修改和新增主表信息
        /// </summary>
        public string Save(DataRow dr)
        {
            // Unlike the merchant save, no organisation or community is stamped from the login, so
            // those columns keep whatever the posted row maps in.
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_MerchantsFollowUp model = new ELBELIA.Model.DivfManage.Tb_DivfManage_MerchantsFollowUp();
                Common.Helper.DataRowToModel<ELBELIA.Model.DivfManage.Tb_DivfManage_MerchantsFollowUp>(model, dr);
                // Only the exact OpType "Add" inserts, with a new GUID and the adding user. Any
                // other value builds an update stamped with the editing user and time, keyed on
                // the ID mapped from the row.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sqlwhere = Common.SqlHelper.GetInsertSql(model);
                }
                else
                {
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    sqlwhere = Common.SqlHelper.GetUpdateSql(model);
                }
                // The result is true when at least one row was affected. Exceptions are caught
                // below into msg and data.
                entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
            }
            catch (Exception ex)
            {
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }
        #endregion


        #region-----------------删除数据-------------------
        /// <summary>
        /// 主表删除按钮 
        /// </summary>
        public override string Del(DataRow dr)
        {
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = "";
            try
            {
                // No reference check runs before deletion. After single quotes are doubled, a list
                // such as "a,b" is quoted into IN('a','b'), and each match gets IsDelete=1 plus
                // the deleting user and time.
                var idstr = dr["idList"].ToString();
                idstr = string.Join("','", idstr.Replace("'", "''").Split(','));
                //软删
                sqlwhere = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idstr + "')";

                entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
            }
            catch (Exception ex)
            {
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }


        /// <summary>
        /// SQL删除判断
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tableName">关联表名</param>
        /// <param name="whereField">关联字段</param>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            var sql = "DECLARE @Count INT=0;";
            for (var i = 0; i < tableName.Length; i++)
            {
                sql += " SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " = '" + id + "';";
            }
            sql += "SELECT @Count;";
            return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString());
        }
        #endregion
    }
}
