/*
 * Manages merchant records and the data attached to them. Lists and exports read the merchant
 * view, contract listings go through the contract link table, and fee listings call a stored
 * procedure. Saving writes the merchant, copies its fields onto linked customer rows on edit, and
 * then replaces its attachment rows. Deletion is refused while follow-up rows or contract links
 * still refer to a merchant, and Audit applies one audit state to many merchants at once.
 */
using System;
using System.Collections.Generic;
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
    /// 客商档案
    /// </summary>
    public class DivfManage_Merchants : DivfManage.BaseClass
    {
        /// <summary>
        /// TableName is the target of Save, Del and Audit, while GetListSqlWhere hands out
        /// TableView as the view to read.
        /// </summary>
        public DivfManage_Merchants()
        {
            TableName = "Tb_DivfManage_Merchants";
            TableView = "View_Tb_DivfManage_Merchants";
            this.Key = "ID";
        }

        /// <summary>
        /// A row matches when name, certificate number and IsDelete are equal and ID differs, so
        /// the record being edited is not matched against itself. GetTopOne receives the condition.
        /// </summary>
        public string CheckData(DataRow dr)
        {
            var sqlwhere = SqlHelper.GetSearchSql(dr
                 , new string[,] {
                    {"MerchantsName","="},{"CertificatesNo","="},{ "IsDelete","="},{"ID","<>" }
                 });
            return GetTopOne(sqlwhere, "", "");
        }

        /// <summary>
        /// CommID filtering applies only when the login's community code is neither empty nor "0".
        /// Rows with IsDelete set are dropped, and a null IsDelete counts as not deleted.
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
        /// The condition covers nearly every searchable field. OrganCode uses the stringin
        /// operator, and when the request has no non-blank search value, the login's OrganCode is
        /// added as a further equality filter on top. Field holds the export columns with their
        /// captions, including the audit state and blacklist flag.
        /// </summary>
        public Model.SystemBase.ExportModel GetListSqlWhere(DataRow dr)
        {
            Model.SystemBase.ExportModel model = new Model.SystemBase.ExportModel();
            var sqlwhere = SqlHelper.GetSearchSql(dr
                , new string[,] { 
                  {"OrganCode","stringin"}                  
                    ,{ "MerchantsCategoryID","="}
                    ,{ "MerchantsType","="}
                    ,{ "MerchantsName","like"}
                    ,{ "CertificatesID","="}
                    ,{ "CertificatesNo","like"}
                    ,{ "ContactAddress","like"}
                    ,{ "LegalPerson","like"}
                    ,{ "LegalPersonCertificatesNo","like"}
                    ,{ "ContactPeople","like"}
                    ,{ "ContactPhoneNo","like"}
                    ,{ "ZipCode","like"}
                    ,{ "Email","like"}
                    ,{ "BindPhoneName","like"}
                    ,{ "BindPhoneNo","like"}
                    ,{ "ChargePeople","like"}
                    ,{ "ChargePeoplePhoneNo","like"}
                    ,{ "TradeStateID","="}
                    ,{ "Range","like"}
                    ,{ "Brand","like"}
                    ,{ "Level","like"}
                    ,{ "WithholdBankName","like"}
                    ,{ "WithholdBankAccount","like"}
                    ,{ "WithholdBankAccountNo","like"}
                    ,{ "WithholdAgreementNo","like"}
                    ,{ "WithholdRemark","like"}
                    ,{ "TicketBankName","like"}
                    ,{ "TicketBankAccountNo","like"}
                    ,{ "TicketAddress","like"}
                    ,{ "TicketPhoneNo","like"}
                    ,{ "TicketPayTaxesName","like"}
                    ,{ "TicketPayTaxesDiscernNo","like"}
                    ,{ "TicketPeople","like"}
                    ,{ "TicketEmail","like"}
                    ,{ "TicketRemark","like"}
                    ,{ "AuditState","="}
                    ,{ "IsDelete","="}
                    ,{ "IsBlackList","=" }
                });
            if (!dr.Table.Columns.Contains("search") || string.IsNullOrWhiteSpace(dr["search"].ToString()))
            {
                sqlwhere += " AND OrganCode = '" + bp.LoginOrganCode + "' ";
            }
            model.Field = @"  MerchantsUnit 管理单位, Sort 序号, MerchantsCategoryName 客商类别, MerchantsType '单位/个人客商', MerchantsName 客户名称, CertificatesName 证件名称, CertificatesNo 证件号码, "
                + @"LegalPerson 法定代表人, LegalPersonCertificatesNo 法定代表人证件号码, ContactPeople 联系人, ContactPhoneNo 联系人电话, ContactAddress 联系地址, ZipCode 邮政编码, Email 电子邮箱, "
                + @"BindPhoneName 绑定手机户名, BindPhoneNo 绑定手机号码, ChargePeople 负责人, ChargePeoplePhoneNo 负责人电话, TradeStateName 客商经营业态, Range 客商经营范围, Brand 客商经营品牌, "
                + @"Level 客商经营级别, WithholdBankName 银行代扣银行名称, WithholdBankAccount 银行代扣银行户名, WithholdBankAccountNo 银行代扣银行账号, WithholdAgreementNo 银行代扣代扣协议编号, "
                + @"WithholdRemark 银行代扣备注, TicketBankName 客商开票开户银行, TicketBankAccountNo 客商开票银行账号, TicketAddress 客商开票地址, TicketPhoneNo 客商开票联系电话, TicketPayTaxesName 客商开票纳税人名称, "
                + @"TicketPayTaxesDiscernNo 客商开票纳税人识别号, TicketPeople 客商开票联系人, TicketEmail 客商开票电子邮箱, TicketRemark 客商开票备注, AuditState 审核状态, IsBlackList 是否黑名单 ";
            model.SqlWhere = sqlwhere;
            model.View = TableView;
            return model;
        }
        
        /// <summary>
        /// The row must contain SortField and SortOrder columns; the DataRow indexer throws if
        /// either is missing.
        /// </summary>
        public string GetList(DataRow dr)
        {
            ExportModel entity = GetListSqlWhere(dr);
            return GetList(dr, entity.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Selects contracts whose buyer is one of the customers linked to the merchant in
        /// Tb_DivfManage_ContractMerchants. MerchantsID has its single quotes doubled before it is
        /// placed in the subquery.
        /// </summary>
        public string GetListContract(DataRow dr)
        {
            string sqlwhere = SqlHelper.GetSearchSql(dr
                , new string[,] {
                    {"IsDelete","="}
               });
            sqlwhere += string.Format(" AND BuyerCustID IN (SELECT CustID  FROM Tb_DivfManage_ContractMerchants WHERE MerchantsID='{0}') ", dr["MerchantsID"].ToString().Replace("'", "''"));

            bp.LoginExcelSQL = sqlwhere;
            // The call names the contract filter view instead of TableView. The condition is also
            // kept in the shared bp.LoginExcelSQL value.
            return GetList(dr, sqlwhere, "View_Tb_DivfManage_ContractFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Paging is left to the stored procedure. The merchant ID, the page size from rows and the
        /// page number from page go in, and PageCount and Counts are declared as output parameters.
        /// The returned DataSet is converted by JSONHelper.ToEasyUiGrid.
        /// </summary>
        public string GetListContractFees(DataRow dr)
        {
            var RetailTenancyContractCode = dr["MerchantsID"].ToString();
            SqlParameter[] parms =
            {
                new SqlParameter("@MerchantsID",SqlDbType.VarChar,50),
                new SqlParameter("@PageSize",SqlDbType.Int),
                new SqlParameter("@PageIndex",SqlDbType.Int),
                new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null),
				new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null)
            };

            parms[0].Value = RetailTenancyContractCode;
            parms[1].Value = dr["rows"];
            parms[2].Value = dr["page"].ToString();

            DataSet ds= new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Tb_DivfManage_MerchantsFeesList", parms, "ds");

            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// OrganCode and CommID always come from the login. A new merchant gets a GUID, the adding
        /// user and time, and the not-audited state. An edit gets the updating user and time.
        /// </summary>
        public string Save(DataRow dr)
        {
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_Merchants model = new ELBELIA.Model.DivfManage.Tb_DivfManage_Merchants();
                Common.Helper.DataRowToModel<ELBELIA.Model.DivfManage.Tb_DivfManage_Merchants>(model, dr);
                model.OrganCode = bp.LoginOrganCode;
                model.CommID = bp.LoginCommID;
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.AuditState = "未审核";
                    sqlwhere = Common.SqlHelper.GetInsertSql(model);
                }
                else
                {
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // On edit, the update is followed in the same batch by a statement that copies
                    // the merchant's name, certificate, legal person, contacts, bank and address
                    // fields to every Tb_HSPR_Customer row linked to it through
                    // Tb_DivfManage_ContractMerchants. IsUnit becomes 1 only when MerchantsType
                    // equals the unit value.
                    sqlwhere = Common.SqlHelper.GetUpdateSql(model);
                    //同步系统客商信息
                    sqlwhere += @";UPDATE a SET a.CustName = c.MerchantsName, a.MobilePhone = c.ContactPhoneNo, a.EMail = c.Email, a.PaperName = c.CertificatesID, 
a.PaperCode = c.CertificatesNo, a.LegalRepr = c.LegalPerson, a.LegalReprTel = c.ContactPhoneNo, a.Charge = c.ChargePeople, 
a.ChargeTel = c.ChargePeoplePhoneNo, a.Linkman = c.BindPhoneName, a.LinkmanTel = c.BindPhoneNo, a.BankName = c.WithholdBankName, 
a.BankIDs = c.WithholdBankAccount, a.BankAccount = c.WithholdBankAccountNo, a.BankAgreement = c.WithholdAgreementNo, a.Memo = c.WithholdRemark, 
a.IsUnit =(CASE WHEN c.MerchantsType = '单位' THEN 1 ELSE 0 END), a.[Address] = c.ContactAddress, a.PostCode = c.ZipCode, a.Recipient = c.ContactPeople 
FROM Tb_HSPR_Customer a, Tb_DivfManage_ContractMerchants b, Tb_DivfManage_Merchants c 
WHERE b.MerchantsID = c.ID AND a.CustID = b.CustID AND b.MerchantsID = '" + (model.ID ?? "").Replace("'", "''") + "';";
                }
                // Attachments are replaced, not merged. Existing rows for this merchant are
                // hard-deleted in the same batch, so saving with an empty file list leaves none.
                // On Add, the new GUID matches no existing rows. The result reflects the rows
                // touched by the whole batch.
                sqlwhere += ";DELETE Tb_DivfManage_FileAnnex WHERE AttachedID='" + (model.ID ?? "").Replace("'", "''") + "'";
                entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
                //附件
                sqlwhere = "SELECT * FROM Tb_DivfManage_FileAnnex WHERE 1<>1";
                DataTable dtInto = new DbHelperSQLP(BaseConfig).Query(sqlwhere).Tables[0];
                DataRow drInto;
                // FileData must hold a JSON array of attachment objects. Each one becomes a row
                // with a new ID, this merchant as AttachedID, and Sort "0", so IDs sent by the
                // client are never reused.
                List<ELBELIA.Model.DivfManage.Tb_DivfManage_FileAnnex> datalist = JsonConvert.DeserializeObject<List<ELBELIA.Model.DivfManage.Tb_DivfManage_FileAnnex>>(dr["FileData"].ToString());
                foreach (var row in datalist)
                {
                    drInto = dtInto.NewRow();
                    drInto["ID"] = Guid.NewGuid().ToString();
                    drInto["AttachedID"] = model.ID;
                    drInto["FileName"] = row.FileName;
                    drInto["FileSize"] = row.FileSize;
                    drInto["FullPath"] = row.FullPath;
                    drInto["FileRemark"] = row.FileRemark;
                    drInto["Sort"] = "0";
                    dtInto.Rows.Add(drInto);
                }

                // The bulk insert runs only when there is at least one row, and it runs after
                // entity.result has already been set from the first batch.
                if (dtInto.Rows.Count > 0)
                {
                    Common.BatchOperate.InsertSingleTable(BaseConfig, dtInto, "Tb_DivfManage_FileAnnex");
                }
            }
            catch (Exception ex)
            {
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }

        public override string Del(DataRow dr)
        {
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = "";
            try
            {
                // Single quotes are doubled and the comma list is joined so that GetIsDel and the
                // UPDATE can both wrap it as IN('a','b').
                var idstr = dr["idList"].ToString();
                idstr = string.Join("','", idstr.Replace("'", "''").Split(','));
                // Non-deleted follow-up rows, plus the contract links that GetIsDel always adds,
                // block deletion of the whole batch.
                if (GetIsDel(idstr, new string[] { "Tb_DivfManage_MerchantsFollowUp" }, new string[] { "MerchantsID" }) > 0)
                {
                    entity.msg = "当前数据已经被业务引用,禁止删除!";
                    return Common.UtilsExtension.ToJson(entity);
                }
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
            // Besides the parallel table and field arrays, every call also counts
            // Tb_DivfManage_ContractMerchants rows for the IDs without any delete-flag filter, so
            // any link row counts. All counts add into @Count, and the last SELECT returns the
            // total.
            var sql = "DECLARE @Count INT=0;";
            for (var i = 0; i < tableName.Length; i++)
            {
                sql += " SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " IN('" + id + "');";
            }

            sql += " SELECT @Count+= COUNT(1) FROM Tb_DivfManage_ContractMerchants WHERE 1=1 AND MerchantsID IN('" + id + "');";

            sql += "SELECT @Count;";
            return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString());
        }

        /// <summary>
        /// Sets the posted AuditState on every merchant in the comma-separated idList; for example,
        /// "a,b" becomes IN('a','b'). The current state is not checked, so any state can be applied
        /// to any listed record.
        /// </summary>
        public string Audit(DataRow dr)
        {
            Model.SystemBase.ExecResult entity = new Model.SystemBase.ExecResult();
            string sqlwhere = "";
            try
            {
                var idstr = dr["idList"].ToString();
                idstr = "'" + string.Join("','", idstr.Replace("'", "''").Split(',')) + "'";
                sqlwhere = string.Format(" UPDATE {0} SET AuditState='{1}' WHERE ID IN({2})", TableName, dr["AuditState"].ToString().Replace("'", "''"), idstr);
                entity.result = (new DbHelperSQLP(BaseConfig).ExecuteSql(sqlwhere) > 0);
            }
            catch (Exception ex)
            {
                entity.msg = "程序异常!";
                entity.data = ex.ToString();
            }
            return Common.UtilsExtension.ToJson(entity);
        }
    }
}
