/*
 * Serves as the data layer for potential-customer records scoped to the logged-in community. It
 * builds filtered list queries, saves a record after duplicate checks as one transactional SQL
 * batch, deletes through a stored procedure, and lists assignment and follow-up history for a
 * single potential customer. The constructor fills the inherited TableName, TableView and Key
 * fields, and GetListSqlWhere hands TableView back as the view to query. Save and Del report every
 * outcome, including caught exceptions, as the JSON of an ExecResult rather than throwing.
 */
using System;
using System.Linq;
using Common.SystemBase;
using Common;
using System.Data;
using System.Data.SqlClient;
using Model.SystemBase;
using ELBELIA.Model.Renting;
using ELBELIA.DBUtility;

//代码生成器 V3.2017.3.3
namespace Libraries

{
    /// <summary>
    /// 潜在客户[ZJ专用]数据层
    /// </summary>
    public class Renting_PotentialCustomers_ZJ : SystemBase.BaseClass
    {

        /// <summary>
        /// 类_Tb_Renting_PotentialCustomers_ZJ的构造函数
        /// </summary>
        public Renting_PotentialCustomers_ZJ()
        {
            // TableName and Key are inherited fields set for the base class, and TableView is the
            // view that GetListSqlWhere returns for listing and export.
            TableName = "Tb_Renting_PotentialCustomers";
            TableView = "View_Tb_Renting_PotentialCustomersFilter_ZJ";
            Key = "ID";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal, so
            // O'Neil becomes O''Neil. Convert.ToString turns a null object into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 获取潜在客户[ZJ专用]列表
        /// <summary>
        /// 获取潜在客户[ZJ专用]列表
        /// </summary>
        /// <param name="dr">搜索条件实体</param>
        /// <returns></returns>
        public string GetList(System.Data.DataRow dr)
        {
           // The list uses the same filter that GetListSqlWhere builds for export. dr must carry
           // SortField and SortOrder columns, or the DataRow indexer throws.
           ExportModel dm= GetListSqlWhere(dr);
           return GetList(dr, dm.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 获取潜在客户[ZJ专用]列表SqlWhere
        /// </summary>
        /// <param name="dr">搜索条件实体</param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(System.Data.DataRow dr)
        {
            ExportModel resummodel = new ExportModel();
            // Each pair names a field in dr and the comparison kind that
            // UtilsSqlHelper.GetSearchSql applies to it ("like", "stringin", "date>=", "date<=",
            // "="). AssignTimeStart and AssignTimeEnd bound one date range.
            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr,
                    new string[,]{  {"CustTypeID","stringin"}
                                                ,{"CustName","like"}
                                                ,{"PaperCode","like"}
                                                ,{"DistributorLevel_ZJ","stringin"}
                                                ,{"BusinessBrand_ZJ","stringin"}
                                                ,{"BrandAgentLevel_ZJ","stringin"}
                                                ,{"MainCarType_ZJ","stringin"}
                                                ,{"MainBussinessAddress_ZJ","stringin"}
                                                ,{"LegalRepr","like"}
                                                ,{"LegalReprTel","like"}
                                                ,{"ActualChargePeople_ZJ","like"}
                                                ,{"ActualChargePeopleTel_ZJ","like"}
                                                ,{"ConnectPeople","like"}
                                                ,{"ConnectPeopleTel","like"}
                                                ,{"FollowUpUserName","like"}
                                                ,{"AssignUserName","like"}
                                                ,{"AssignTimeStart","date>="}
                                                ,{"AssignTimeEnd","date<="}
                                                ,{"FollowUpStageID","stringin"}
                                                ,{"IsOnContract_ZJ","="}
                    });
            // Every list is limited to non-deleted rows, with a NULL IsDelete counted as 0, in the
            // login community. The CASE below keeps rows without an organisation, and keeps rows
            // with one only when IsActive is '是'. A row with an organisation and a NULL IsActive
            // maps to '' and is dropped.
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0" + " AND CommID='" + LoginCommID + "' ";
            //有地面管理组织机构的必须有效
            sqlWhere += " AND (CASE WHEN PotentialCustomers_OrganID IS NOT NULL AND ISNULL(IsActive,'')='是' THEN 1 WHEN PotentialCustomers_OrganID IS NULL THEN 1 ELSE 0  END) >0 ";
            // The model carries the select-all field list, the filter, the view and the connection
            // string, so an export path can rerun exactly the query that GetList shows.
            resummodel.Field = " *";
            resummodel.SqlWhere = sqlWhere;
            resummodel.View = TableView;
            resummodel.BaseConfig = LoginSQLConnStr;
            return resummodel;
        }
        #endregion

        #region 新增/修改潜在客户[ZJ专用]
        /// <summary>
        /// 新增/修改潜在客户[ZJ专用]
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(System.Data.DataRow dr)
        {
            // Maps dr onto the entity, then runs up to three count checks. Any failing check
            // returns early with its message and writes nothing. After that, the method appends
            // every write to one SQL string and executes it once inside a transaction.
            ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers m = new ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers();
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                Utils.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers>(m, dr);
                //判断选择的正式客户，是否在潜在客户中存在
                string checkSql = string.Format(@"SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomersConnect WHERE CommID='{0}' AND  CustID='{1}' AND PotentialCustomersID <>'{2}'  ", LoginCommID, m.CustID, EscapeSql(m.ID));
                if (m.CustID > 0)
                {
                    // Each check parses the scalar count with int.Parse. Any exception here falls
                    // through to the catch block at the end of the method.
                    if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(checkSql).ToString()) > 0)
                    {
                        result.msg = "当前选择的正式客户已在潜在客户中存在,请确认! ";
                        return result.ToJson();
                    }
                }

                //判断 证件号码是否在潜在客户中存在
                checkSql = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers WHERE CommID='" + LoginCommID + "' AND  PaperCode='" + EscapeSql(m.PaperCode) + "' AND ID <>'" + EscapeSql(m.ID) + "'  ";
                if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(checkSql).ToString()) > 0)
                {
                    result.msg = "证件号码在潜在客户中存在,请确认! ";
                    return result.ToJson();
                }

                //判断 编辑的。证件号码是否在正式客户中存在 
                //添加的。证件号码是否在正式客户中存在 在正式客户中没有连接
                if (m.CustID > 0)
                {
                    // For a linked record, the paper code may match only the linked formal
                    // customer itself.
                    checkSql = string.Format(@"SELECT COUNT(1) FROM dbo.Tb_HSPR_Customer WHERE CommID='{0}' AND  PaperCode='{1}' AND CustID <>'{2}' ", LoginCommID, EscapeSql(m.PaperCode), m.CustID);
                    if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(checkSql).ToString()) > 0)
                    {
                        result.msg = "证件号码在正式客户中存在,请确认! ";
                        return result.ToJson();
                    }
                }
                else
                {
                    // For an unlinked record, any formal customer with the same paper code blocks
                    // the save, unless that customer is already connected to this ID in
                    // Tb_Renting_PotentialCustomersConnect.
                    checkSql = @"SELECT COUNT(1) FROM dbo.Tb_HSPR_Customer WHERE CommID='" + LoginCommID + "' AND  PaperCode='" + EscapeSql(m.PaperCode) + "' AND CustID NOT IN (SELECT CustID FROM dbo.Tb_Renting_PotentialCustomersConnect WHERE PotentialCustomersID='" + EscapeSql(m.ID) + "' ) ";
                    if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(checkSql).ToString()) > 0)
                    {
                        result.msg = "证件号码在正式客户中存在,请确认! ";
                        return result.ToJson();
                    }
                }


                #region  //提交处理
                // Only the exact value "add" takes the insert path; any other value, including an
                // empty one, is treated as an edit.
                string opType = dr["OpType"].ToString();
                if (opType == "add")
                {
                    // m.ID is never generated here, so it must arrive in dr. The assignment,
                    // connection and attachment rows all key on it.
                    m.AddUserId = LoginUserCode;
                    m.AddTime = System.DateTime.Now;
                    m.IsDelete = 0;
                    m.CommID = AppGlobal.StrToInt(LoginCommID);
                    //添加的时候 跟进人信息不为空 重新移交操作记录
                    if (!string.IsNullOrEmpty(m.FollowUpUserCode))
                    {
                        // When a follow-up user is given at creation, the record is stamped as
                        // assigned by the current user, and a matching history row is queued.
                        m.AssignUserCode = LoginUserCode;
                        m.AssignTime = System.DateTime.Now;

                        Tb_Renting_PotentialCustomers_Assign ass = new Tb_Renting_PotentialCustomers_Assign();
                        ass.AddUserId = LoginUserCode;
                        ass.AddTime = System.DateTime.Now;
                        ass.IsDelete = 0;
                        ass.ID = System.Guid.NewGuid().ToString();
                        ass.AssignUserCode = LoginUserCode;
                        ass.AssignTime = System.DateTime.Now;
                        ass.FollowUpUserCode = m.FollowUpUserCode;
                        ass.AssignRemark = m.AssignRemark;
                        ass.PotentialCustomersID = m.ID;
                        ass.DistributorLevel_ZJ = m.DistributorLevel_ZJ;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_Assign>(ass);

                    }

                    // The connection row linking the potential customer to a formal customer is
                    // added only when CustID is positive.
                    if (m.CustID > 0)
                    {
                        Tb_Renting_PotentialCustomersConnect Connect = new Tb_Renting_PotentialCustomersConnect();
                        Connect.ID = System.Guid.NewGuid().ToString();
                        Connect.CommID = AppGlobal.StrToLong(LoginCommID);
                        Connect.CustID = m.CustID;
                        Connect.PotentialCustomersID = m.ID;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomersConnect>(Connect);
                    }

                    // The assignment, connection and main inserts all run in the single
                    // transaction built below. A failure in any of them rolls back the others.
                    sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers>(m);
                }
                else
                {
                    //编辑 判断时间戳
                    IsCheckTimeStamp(dr, ref result);
                    // IsCheckTimeStamp reports through result; when it leaves result false, the
                    // method returns at once with whatever message it set.
                    if (!result.result) { return result.ToJson(); }
                    // Reset to false so that only the final ExecuteSql can mark the save
                    // successful.
                    result.result = false;

                    m.UpdateUserId = LoginUserCode;
                    m.UpdateTime = System.DateTime.Now;
                    // The column list passed here covers the community, link, assignment,
                    // creation, deletion, organisation and active-flag fields. AssignUserCode and
                    // AssignTime are written instead by the narrower update below, and only when
                    // the follow-up user changes.
                    sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers>(m, "ID", "", "PotentialCustomers_OrganID,IsActive,CommID,CustID,AssignUserCode,AssignTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete,PotentialCustomers_OrganID,IsActive", "") + ";";

                    //编辑的时候 跟进人信息不为空而且与以前的值不一样变更过 重新移交操作记录
                    if (!string.IsNullOrEmpty(m.FollowUpUserCode))
                    {
                        // The count runs before the batch executes, so it compares against the
                        // stored value, with NULL read as ''. A stored NULL and a new "U01" give a
                        // count of 1 and add a history row; an unchanged user gives 0 and adds
                        // nothing.
                        checkSql = "SELECT COUNT(*) FROM dbo.Tb_Renting_PotentialCustomers WHERE ID='" + EscapeSql(m.ID) + "' AND ISNULL(FollowUpUserCode,'')<>'" + EscapeSql(m.FollowUpUserCode) + "' ";
                        if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(checkSql).ToString()) > 0)
                        {
                            Tb_Renting_PotentialCustomers_Assign ass = new Tb_Renting_PotentialCustomers_Assign();
                            ass.AddUserId = LoginUserCode;
                            ass.AddTime = System.DateTime.Now;
                            ass.IsDelete = 0;
                            ass.ID = System.Guid.NewGuid().ToString();
                            ass.AssignUserCode = LoginUserCode;
                            ass.AssignTime = System.DateTime.Now;
                            ass.FollowUpUserCode = m.FollowUpUserCode;
                            ass.AssignRemark = m.AssignRemark;
                            ass.PotentialCustomersID = m.ID;
                            ass.DistributorLevel_ZJ = m.DistributorLevel_ZJ;
                            sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_Assign>(ass) + ";";

                            // This second update writes only the assignment and update-stamp
                            // columns, so it does not overwrite the fields set by the first
                            // update.
                            m.AssignUserCode = LoginUserCode;
                            m.AssignTime = System.DateTime.Now;
                            sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers>(m, "ID", "", "", "AssignUserCode,AssignTime,UpdateUserId,UpdateTime") + ";";
                        }
                    }
                }

                //编辑 修改潜在客户 就修改绑定的正式客户
                if (m.CustID > 0)
                {
                    // Runs on both add and edit, after the insert or update in the same batch, so
                    // it reads the values just written. IsUnit becomes 1 only when UnitType is
                    // '单位'. The inner join on the paper dictionary means nothing is copied when
                    // PaperNameID has no dictionary match.
                    sql = sql + @" UPDATE a
SET a.IsUnit =(CASE WHEN b.UnitType = '单位' THEN 1 ELSE 0 END),
	a.CustName = b.CustName,
	a.CustTypeID = b.CustTypeID,
	a.PaperName = p.DictionaryName,
	a.PaperCode = b.PaperCode,
	a.[Address] = b.Address,
	a.LegalRepr = b.LegalRepr,
	a.LegalReprTel = b.LegalReprTel,
	a.Recipient = b.ConnectPeople,
	a.MobilePhone = b.ConnectPeopleTel,
	a.PostCode = b.PostCode,
	a.EMail = b.EMail
FROM dbo.Tb_HSPR_Customer a
INNER JOIN dbo.Tb_Renting_PotentialCustomers b ON a.CommID=b.CommID AND a.CustID=b.CustID 
INNER JOIN dbo.Tb_Dictionary_PaperName p ON b.PaperNameID=p.DictionaryCode " + string.Format(" WHERE a.CommID = {0} AND a.CustID = {1} AND b.ID='{2}' ;", LoginCommID, m.CustID, EscapeSql(m.ID));

                }

                //编辑附件 删除重新添加
                sql = sql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + EscapeSql(m.ID) + "'; ";
                // The delete above is always queued, so an empty or "[]" FileData clears every
                // attachment of the record. dr must contain a FileData column.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dt = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow row in dt.Rows)
                    {
                        Tb_Renting_FileAnnex fileModel = new Tb_Renting_FileAnnex();
                        // Each uploaded row is mapped, then given a fresh ID, this record's ID as
                        // AttachedID, and new audit stamps, so any ID sent by the client is
                        // replaced.
                        Utils.DataRowToModel<Tb_Renting_FileAnnex>(fileModel, row);
                        fileModel.ID = System.Guid.NewGuid().ToString();
                        fileModel.AttachedID = m.ID;
                        fileModel.AddUserId = LoginUserCode;
                        fileModel.AddTime = System.DateTime.Now;
                        fileModel.IsDelete = 0;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_FileAnnex>(fileModel) + ";";
                    }
                }

                //执行操作
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  "
                    + sql
                    + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                #endregion
                // The TRY/CATCH wrapper rolls back the whole batch on any SQL error and re-raises
                // it with RAISERROR, which reaches the catch below as an exception. Success means
                // ExecuteSql reported more than zero affected rows.
                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                // Exceptions become a false result with a generic message, and the full exception
                // text is placed in data.
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }
        #endregion

        #region 潜在客户[ZJ专用]删除操作
        /// <summary>
        /// 潜在客户[ZJ专用]删除操作
        /// </summary>
        /// <param name="dr">对象</param>
        public override string Del(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {

                // idList goes to the procedure as one varchar(max) value together with the current
                // user code. Any splitting of the list happens inside
                // Proc_Tb_Renting_PotentialCustomersDel.
                string DataID = dr["idList"].ToString();
                SqlParameter[] paras ={
                                         new SqlParameter("@idList",SqlDbType.VarChar,-1),
                                         new SqlParameter("@UserCode",SqlDbType.VarChar,50)
                                     };
                paras[0].Value = DataID;
                paras[1].Value = LoginUserCode;
                DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_PotentialCustomersDel", paras, "ds");
                // The procedure's returned table is read as an error report, and its first row's
                // ErrorMessage becomes msg with result left unset. With no table returned, the
                // delete counts as successful. A returned table with no rows would make Rows[0]
                // throw and land in the catch.
                if (ds.Tables.Count > 0)
                {
                    result.msg = ds.Tables[0].Rows[0]["ErrorMessage"].ToString();

                }
                else
                {
                    result.result = true;
                }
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

        #region 获取潜在客户[ZJ专用]客户移交记录
        /// <summary>
        /// Restricts to non-deleted assignment history for one potential customer, ordered by
        /// AddTime. A missing or empty PotentialCustomersID adds " AND 1=0", so the list comes back
        /// empty rather than returning every record.
        /// </summary>
        public string GetCustomerAssignList(System.Data.DataRow dr)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            { sqlWhere += string.Format(" AND PotentialCustomersID='{0}'", EscapeSql(dr["PotentialCustomersID"])); }
            else { sqlWhere += " AND 1=0"; }
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_AssignFilter", "AddTime", "1", "", "");
        }
        #endregion

        #region [意向客户阶段]获取潜在客户[ZJ专用]客户跟进记录
        /// <summary>
        /// Uses the same one-customer filter as the assignment list, here over the intention-stage
        /// follow-up view, ordered by FollowUpTime. No ID means no rows.
        /// </summary>
        public string GetCustomerFollowUpList_YXKH(System.Data.DataRow dr)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            { sqlWhere += string.Format(" AND PotentialCustomersID='{0}'", EscapeSql(dr["PotentialCustomersID"])); }
            else { sqlWhere += " AND 1=0"; }
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUpFilter", "FollowUpTime", "1", "", "");
        }
        #endregion


        #region [跟进阶段(A类潜在客户)]客户跟进记录
        /// <summary>
        /// Same filter shape as the lists above, applied to the follow-up view for A-class
        /// customers in the follow-up stage.
        /// </summary>
        public string GetCustomerFollowUpList_OnA(System.Data.DataRow dr)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            { sqlWhere += string.Format(" AND PotentialCustomersID='{0}'", EscapeSql(dr["PotentialCustomersID"])); }
            else { sqlWhere += " AND 1=0"; }
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter", "FollowUpTime", "1", "", "");
        }
        #endregion


        #region [跟进阶段(非A类潜在客户)]客户跟进记录
        /// <summary>
        /// Same filter shape as the lists above, applied to the follow-up view for non-A-class
        /// customers in the follow-up stage.
        /// </summary>
        public string GetCustomerFollowUpList_NotOnA(System.Data.DataRow dr)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            { sqlWhere += string.Format(" AND PotentialCustomersID='{0}'", EscapeSql(dr["PotentialCustomersID"])); }
            else { sqlWhere += " AND 1=0"; }
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter", "FollowUpTime", "1", "", "");
        }
        #endregion

        #region [出租阶段]客户跟进记录
        /// <summary>
        /// Same filter shape as the lists above, applied to the follow-up view for the rent-out
        /// stage. An empty ID still yields no rows.
        /// </summary>
        public string GetCustomerFollowUpList_RentOut(System.Data.DataRow dr)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            { sqlWhere += string.Format(" AND PotentialCustomersID='{0}'", EscapeSql(dr["PotentialCustomersID"])); }
            else { sqlWhere += " AND 1=0"; }
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter", "FollowUpTime", "1", "", "");
        }
        #endregion


        #region [接洽阶段]客户跟进记录
        /// <summary>
        /// Same filter shape as the lists above, applied to the follow-up view for the contact
        /// stage and ordered by FollowUpTime.
        /// </summary>
        public string GetCustomerFollowUpList_On(System.Data.DataRow dr)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            { sqlWhere += string.Format(" AND PotentialCustomersID='{0}'", EscapeSql(dr["PotentialCustomersID"])); }
            else { sqlWhere += " AND 1=0"; }
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter", "FollowUpTime", "1", "", "");
        }
        #endregion

    }
}
