/*
 * Backs the lease contract change screens (变更/终止/退租). Each public method reads named columns from
 * a request DataRow, runs SQL or a stored procedure through DbHelperSQLP, and returns a JSON
 * string, mostly an ExecResult carrying result, msg and data. Most methods catch their own
 * exceptions and report them in that JSON. ContractChangeAddValidate reports whether a new change
 * may be started, and ContractChangeFeesCalc refuses to run until the change row has been saved.
 * Values placed inside SQL text go through SqlSafe, which doubles their single quotes; the other
 * inputs are passed as typed SqlParameter arrays.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ELBELIA.DBUtility;

using Model.SystemBase;

using Common.SystemBase;

using Libraries.SystemBase;

namespace Libraries
{
  	/// <summary>
    /// 租赁合同(变更/终止/退租)-Libraries
    /// </summary>
    public class Renting_ContractChange : BaseClass
    	{

        /// <summary>
        /// Sets the table, filter view and key column used by the inherited BaseClass members;
        /// GetListSqlWhere reads TableView from here.
        /// </summary>
        public Renting_ContractChange()
        {
            TableName = "Tb_Renting_ContractChange";
            TableView = "View_Tb_Renting_ContractChangeFilter";
            Key = "ID";
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            // The where clause comes from GetListSqlWhere, so list filtering is changed there. dr
            // must also carry SortField and SortOrder columns, or the DataRow indexer throws;
            // nothing in this method catches that.
            ExportModel Export = GetListSqlWhere(dr);
            return GetList(dr, Export.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            // Limits rows to undeleted changes of one community and one contract, both taken from
            // dr and quote-escaped. The ExportModel bundles that clause with the field list, the
            // view and the login connection string.
            ExportModel Export = new ExportModel();
            //本页查询条件
            string strWhere = string.Format(" AND ISNULL(IsDelete,0)=0 AND CommID='{0}' AND ContractID='{1}' ", SqlSafe(dr["CommID"]), SqlSafe(dr["ContractID"]));
            Export.Field = " *";
            Export.SqlWhere = strWhere;
            Export.View = TableView;
            Export.BaseConfig = LoginSQLConnStr;
            return Export;
        }
        
        /// <summary>
        /// 判断是否能添加租赁合同变更
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractChangeAddValidate(DataRow dr)
        {
            ExecResult info = new ExecResult();

            try
            {
                // Two checks run in order, and the first failure returns at once with result false
                // and its message. result becomes true only when both queries find no rows; an
                // exception's message is put into msg.
                string strContractID = dr["ContractID"].ToString();
                
                //判断当前合同下，已经存在用户修改中的情况，那么就不允许操作
                string sqlSelect = "SELECT * FROM dbo.Tb_Renting_ContractChange WHERE ISNULL(IsDelete,0)=0 AND ContractID='" + SqlSafe(strContractID) + "' AND ISNULL(AuditStatus,'') not in('已审核','审核不通过') ";
                // A change counts as still open when it is not deleted and its AuditStatus is
                // anything except 已审核 or 审核不通过. So an empty status, or 已驳回 as set by
                // Renting_ContractChangeCallBack.Reject, still blocks a new change.
                DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr)).
                    Query(sqlSelect).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    info.msg = "只允许同时存在一条正在变更的数据";
                    return info.ToJson();
                }

                //判断租赁合同的状态，已终止，或者退租的就不能再操作了
                string sqlSelect2 = "SELECT * FROM dbo.Tb_Renting_Contract WHERE ISNULL(IsDelete,0)=0 AND ID='" + SqlSafe(strContractID) +"' AND (ISNULL(ContractChangeType,'')='退租' OR ISNULL(IsRentOut,'')='是' )";
                // The contract itself blocks the change when its ContractChangeType is 退租 or
                // IsRentOut is 是. An ID that matches no contract returns no rows, so it passes
                // this check.
                DataTable dt2 = (new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr)).
                    Query(sqlSelect2).Tables[0];
                if (dt2.Rows.Count > 0)
                {
                    info.msg = "租赁合同已终止/已退租，不允许操作";
                    return info.ToJson();
                }
                info.result = true;
            }
            catch (Exception ex)
            {
                info.msg = ex.Message.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 删除租赁合同变更
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelContractChange(DataRow dr)
        {
            ExecResult info = new ExecResult();
            string sqlDel = "";
            try
            {
                // idList is compared with = against a single ID, so it must hold one change ID;
                // the contract ID scopes the hard deletes that follow.
                string strIdList = SqlSafe(dr["idList"]);
                string strContractID = SqlSafe(dr["ContractID"]);

                // One batch soft-deletes the change row, stamping the login user and the time. It
                // then physically deletes all change-fee, change-room, change-setting and
                // contract-fee detail rows keyed by the contract ID.
                sqlDel = " UPDATE Tb_Renting_ContractChange SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID ='" + strIdList + "'; DELETE Tb_Renting_ContractChangeFeesDetail WHERE ContractID ='" + strContractID + "'; DELETE Tb_Renting_ContractChangeRoom  WHERE ISNULL(IsDelete,0)=0 AND ContractID ='" + strContractID + "'; DELETE Tb_Renting_ContractChangeSetting WHERE  ContractID ='" + strContractID + "'; DELETE Tb_Renting_ContractFeesDetail WHERE ContractID ='" + strContractID + "';";
                
                // result is true when ExecuteSql reports any affected rows. A failure lands in the
                // catch, which puts the full exception text into data.
                info.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sqlDel) > 0;
                
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 更换用客
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractChangeUpdateCustID(DataRow dr)
        {
            ExecResult info = new ExecResult();
            try
            {
                string strContractID = dr["ContractID"].ToString();
                string strNewCustID = dr["NewCustID"].ToString();
                string strOldCustID = dr["OldCustID"].ToString();

                // All three IDs are bound as VarChar(50). The procedure runs on
                // PubConstant.PrivateConnectionString rather than the login connection, and its
                // first returned table is sent back as JSON in data.
                SqlParameter[] sqlParams = new SqlParameter[] {
                                                    new SqlParameter("@ContractID", SqlDbType.VarChar, 50),  
                                                    new SqlParameter("@NewCustID", SqlDbType.VarChar, 50),  
                                                    new SqlParameter("@OldCustID", SqlDbType.VarChar, 50)
                                            };
                sqlParams[0].Value = strContractID;
                sqlParams[1].Value = strNewCustID;
                sqlParams[2].Value = strOldCustID;
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Renting_ContractChangeUpdateCustID", sqlParams, "RetDataSet").Tables[0];

                info.data = JSONHelper.FromDataTable(dt);
                info.result = true;
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 计算合同费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractChangeFeesCalc(DataRow dr)
        {
            ExecResult info = new ExecResult();
            try
            {
                string strContID = dr["ContID"].ToString();
                string strContractID = dr["ContractID"].ToString();
                string strID = dr["ID"].ToString();

                // The change row must exist and not be deleted before fees are worked out. With no
                // match, the method stops with a message asking the user to save the change first.
                string sqlHandleDetail = "SELECT * FROM dbo.Tb_Renting_ContractChange t WHERE ISNULL(t.IsDelete,0)=0 AND ID='" + SqlSafe(strID) + "'";
                DataTable dtHandleDetail = (new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr)).Query(sqlHandleDetail).Tables[0];
                if (dtHandleDetail.Rows.Count < 1)
                {
                    info.msg = "没有有效合同，请先保存租赁变更合同!";
                    return info.ToJson();
                }

                #region 房租计算部分

                //参数赋值
                SqlParameter[] sqlParams = new SqlParameter[]{
                        new SqlParameter("@ID",SqlDbType.VarChar,50),
                        new SqlParameter("@ContractID",SqlDbType.VarChar,50),                                            
                        new SqlParameter("@ContID",SqlDbType.BigInt),
                    };
                // ContID is bound as BigInt, so a value that cannot convert to a number throws on
                // execution and is reported as 计算失败. The procedure's result set is not read, so
                // success only means the call did not throw.
                sqlParams[0].Value = strID;
                sqlParams[1].Value = strContractID;               
                sqlParams[2].Value = strContID;                
                
                //执行存储过程
                new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Renting_ContractChange_Calc", sqlParams, "RetDataSet");
                info.result = true;
                info.msg = "租赁合同变更费用计算成功";

                #endregion

            }
            catch (Exception e)
            {
                info.msg = "计算失败!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 合同费用减免
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>        
        public string ContractChangeDeleteOneFees(DataRow dr)
        {
            ExecResult info = new ExecResult();
            string sqlSelect = "";
            try
            {
                string strCommID = dr["CommID"].ToString();
                string strContID = SqlSafe(dr["ContID"]);
                string strID = SqlSafe(dr["ID"]);
                // Deletes one fee from both detail tables in one batch, within the given ContID.
                // Tb_Renting_ContractFeesDetail is matched on its own ID, and
                // Tb_Renting_ContractChangeFeesDetail on FeesID converted to varchar for the
                // string compare.
                sqlSelect = " DELETE Tb_Renting_ContractFeesDetail WHERE ContID='" + strContID + "' AND ID ='" + strID + "' " +
                   " DELETE Tb_Renting_ContractChangeFeesDetail WHERE ContID='" + strContID + "' AND CONVERT(varchar(100),FeesID) ='" + strID + "'";                                         
                info.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sqlSelect) > 0;
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 合同费用减免
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>        
        public string ContractChangeDeleteFees(DataRow dr)
        {
            ExecResult info = new ExecResult();
            string sqlSelect = "";
            try
            {
                string strCommID = dr["CommID"].ToString();
                string strContID = SqlSafe(dr["ContID"]);
                string strIdList = SqlSafe(dr["IdList"]);

                // Runs the same two deletes for a comma-separated IdList, which dbo.funSplitTabel
                // splits into its ColName column. For example, IdList 101,102 removes fees 101 and
                // 102 from both tables.
                sqlSelect = " DELETE Tb_Renting_ContractFeesDetail WHERE ContID='" + strContID + "' AND ID IN (SELECT ColName FROM dbo.funSplitTabel('" + strIdList + "', ',')) " +
                   " DELETE Tb_Renting_ContractChangeFeesDetail WHERE ContID='" + strContID + "' AND CONVERT(varchar(100),FeesID) IN (SELECT ColName FROM dbo.funSplitTabel('" + strIdList + "', ','))";

                info.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sqlSelect) > 0;
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }


        /// <summary>
        /// 合同费用分拆
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ContractSplitAfterFees(DataRow Row)
        {       
            ExecResult info = new ExecResult();
            string strContractID = "",strCommID="",strContID="";
            try
            {
                strContractID = Row["ContractID"].ToString();
                strContID = Row["ContID"].ToString();
                strCommID = Row["CommID"].ToString();
                                
                // Runs the fee-split procedure on the login connection with the contract ID, the
                // numeric ContID and the login user code. result is true whenever the call does
                // not throw.
                SqlParameter[] sqlParams   = new SqlParameter[] {
                    new SqlParameter("@ContractID",SqlDbType.VarChar,50),
                    new SqlParameter("@ContID",SqlDbType.BigInt),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50)                    
                                        };
                sqlParams[0].Value = strContractID;
                sqlParams[1].Value = strContID;
                sqlParams[2].Value = LoginUserCode;

                new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).
                                RunProcedure("Proc_Tb_Renting_Contract_FeesSplit", sqlParams, "RetDataSet");
                info.result = true;

            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 合同费用分拆删除
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ContractDeleteAfterFees(DataRow Row)
        {
            ExecResult info = new ExecResult();
            string strContractID = "";
            try
            {
                strContractID = Row["ContractID"].ToString();
                string strContID = Row["ContID"].ToString();               

                SqlParameter[] sqlParams   = new SqlParameter[] {
                    new SqlParameter("@ContractID",SqlDbType.VarChar,50),
                    new SqlParameter("@ContID",SqlDbType.BigInt),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50)                    
                                        };
                sqlParams[0].Value = strContractID;
                sqlParams[1].Value = strContID;
                sqlParams[2].Value = LoginUserCode;

                // Takes the same three parameters as ContractSplitAfterFees but runs on
                // PubConstant.PrivateConnectionString.
                new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).
                                RunProcedure("Proc_Tb_Renting_Contract_FeesDel", sqlParams, "RetDataSet");
                info.result = true;
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 获取租赁合同变更金额列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractChangeFeesList(DataRow Row)
        {
            try
            {
                string strContractID = Row["ContID"].ToString();
                string strCommID = Row["CommID"].ToString();
                string istMerge = Row["IsMerge"].ToString();//是否合并费用项目
                string istAuditStatus = Row["AuditStatus"].ToString();//审核状态，如果没有审核完成和审核不通过，那么就不允许编辑已经存存的数据
                // strContractID holds the ContID column here. An empty value returns an empty
                // EasyUI grid without touching the database.
                if (strContractID == "")
                {
                    return "{\"total\":0,\"rows\":[] }";
                }
                // IsMerge is bound as Int, so it must be numeric text. Success returns EasyUI grid
                // JSON while failure returns ExecResult JSON, so callers receive two different
                // shapes.
                SqlParameter[] sqlParams   = new SqlParameter[] {
                                new SqlParameter("@ContID",SqlDbType.VarChar,50),
                                new SqlParameter("@IsMerge",SqlDbType.Int),
                                new SqlParameter("@AuditStatus",SqlDbType.VarChar,50)
                };
                sqlParams[0].Value = strContractID;
                sqlParams[1].Value = istMerge;
                sqlParams[2].Value = istAuditStatus;
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_ContractChangeFeesMerge", sqlParams, "dt").Tables[0];
                
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (Exception ex)
            {
                ExecResult re = new ExecResult();
                re.msg = "程序异常!";
                re.data = ex.ToString();
                return re.ToJson();
            }
        }

        /// <summary>
        /// 校验房间租赁有效性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ValidateContractRoom(DataRow dr)
        {
            ExecResult info = new ExecResult();
            try
            {
                string strID = dr["ID"].ToString();
                string strContractID = dr["ContractID"].ToString();
                string strRentalContractID = dr["RentalContractID"].ToString();
                string strRoomData = dr["RoomData"].ToString();
                // An exact [] payload means there are no rooms, and it passes at once. Any other
                // JSON becomes a table whose rows need CommID, RoomID, RentBeginTime, RentEndTime
                // and RoomSign columns.
                if (strRoomData == "[]")
                {
                    info.result = true;
                    return info.ToJson();
                }
                DataTable dtRoomData = JSONHelper.JsonToDataTable(strRoomData);
                
                string strSqlWhere = "";
                // Each room adds three IF EXISTS checks. The first check that finds a conflict
                // selects its message and RETURNs, so one conflict is reported per call. This
                // first check covers rental agreements that are 已审核 or 审核中, not formally signed,
                // and other than RentalContractID. With day numbers, asking for days 10–20 against
                // an existing 15–30 conflicts because 10 ≤ 30 and 20 ≥ 15. A shared end day also
                // conflicts, while 31–40 does not.
                foreach (DataRow drRoomRow in dtRoomData.Rows)
                {
                    // Two ranges overlap when each one starts no later than the other ends.
                    strSqlWhere +=  $@"     IF EXISTS
                                                  (SELECT *
                                                   FROM dbo.Tb_Renting_RentalContractRoom t
                                                        LEFT JOIN dbo.Tb_Renting_RentalContract c
                                                           ON t.RentalContractID = c.ID
                                                   WHERE     ISNULL (t.IsDelete, 0) = 0
                                                         AND ISNULL (c.IsDelete, 0) = 0
                                                         AND ISNULL (c.AuditStatus, '') IN ('已审核', '审核中')
                                                         AND t.RentBeginTime IS NOT NULL
                                                         AND t.RentEndTime IS NOT NULL
                                                         AND t.CommID = '{SqlSafe(drRoomRow["CommID"])}'
                                                         AND ISNULL(c.IsFormalSignUp,'否') = '否'
                                                         AND t.RoomID = '{SqlSafe(drRoomRow["RoomID"])}'
                                                         AND c.ID <> '{SqlSafe(strRentalContractID)}'
                                                         AND ('{SqlSafe(drRoomRow["RentBeginTime"])}' <= t.RentEndTime
                                                              AND '{SqlSafe(drRoomRow["RentEndTime"])}' >= t.RentBeginTime))
                                               BEGIN
                                                  SELECT '房屋【{SqlSafe(drRoomRow["RoomSign"])}】的租赁开始时间、结束时间和已生效的认租协议存在冲突，请确认!' AS ErorrMessage;
                                                  RETURN;
                                               END ";
                    // The second check covers other contracts that are 已审核 or 审核中 and not rented
                    // out, excluding the contract being changed.
                    strSqlWhere += $@" IF EXISTS
                                              (SELECT *
                                               FROM dbo.Tb_Renting_ContractRoom t
                                                    LEFT JOIN dbo.Tb_Renting_Contract c ON t.ContractID = c.ID
                                               WHERE     ISNULL (t.IsDelete, 0) = 0
                                                     AND ISNULL (c.IsDelete, 0) = 0
                                                     AND ISNULL (c.AuditStatus, '') IN ('已审核', '审核中')   
                                                     AND ISNULL (c.IsRentOut,'否')='否'
                                                     AND c.ID <> '{SqlSafe(strContractID)}'
                                                     AND t.CommID =  '{SqlSafe(drRoomRow["CommID"])}'
                                                     AND t.RoomID =  '{SqlSafe(drRoomRow["RoomID"])}'
                                                     AND ('{SqlSafe(drRoomRow["RentBeginTime"])}' <= t.RentEndTime
                                                          AND '{SqlSafe(drRoomRow["RentEndTime"])}' >= t.RentBeginTime))
                                           BEGIN
                                              SELECT '房屋【{SqlSafe(drRoomRow["RoomSign"])}】的租赁开始时间、结束时间和已生效的合同存在冲突，请确认!' AS ErorrMessage;
                                              RETURN;
                                           END ";

                    // The third check covers changes of other contracts that are still 审核中, joined
                    // on contract ID; changes in any other status are ignored.
                    strSqlWhere += $@" IF EXISTS
                                              (SELECT *
                                               FROM dbo.Tb_Renting_ContractChangeRoom t
                                                    LEFT JOIN dbo.Tb_Renting_ContractChange c
                                                       ON t.ContractID = c.ContractID
                                               WHERE     ISNULL (t.IsDelete, 0) = 0
                                                     AND ISNULL (c.IsDelete, 0) = 0
                                                     AND ISNULL (c.AuditStatus, '') = '审核中'
                                                     AND c.ContractID <> '{SqlSafe(strContractID)}'
                                                     AND t.CommID = '{SqlSafe(drRoomRow["CommID"])}'
                                                     AND t.RoomID = '{SqlSafe(drRoomRow["RoomID"])}'
                                                     AND ('{SqlSafe(drRoomRow["RentBeginTime"])}' <= t.RentEndTime
                                                          AND '{SqlSafe(drRoomRow["RentEndTime"])}' >= t.RentBeginTime))
                                           BEGIN
                                              SELECT '房屋【{SqlSafe(drRoomRow["RoomSign"])}】的租赁开始时间、结束时间和正在审核的合同变更存在冲突，请确认!' AS ErorrMessage;
                                              RETURN;
                                           END ";
                }
                // Wraps the checks in a named transaction with TRY/CATCH. A SQL error is rolled
                // back and re-raised with RAISERROR, which reaches Query as an exception and ends
                // in the catch below.
                strSqlWhere = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + strSqlWhere + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                DataSet dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(strSqlWhere);
                // No result set means no check fired, so the rooms are accepted. A result set
                // carries the conflict text in its ErorrMessage column and leaves result false.
                if (dt.Tables.Count > 0)
                {
                    if (dt.Tables[0].Rows.Count > 0)
                    {
                        info.msg = dt.Tables[0].Rows[0]["ErorrMessage"].ToString();
                        info.result = false;
                    }
                }
                else
                {
                    info.result = true;
                }

            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(object value)
        {
            // Converts the value to a string, with null giving an empty string. Every single quote
            // is then doubled so the value stays inside a quoted literal; for example, a'b becomes
            // a''b.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
