/*
 * Moves a contract change record in Tb_HSPR_ContractChangeManage through its audit states as the
 * OACallBack hooks are called. Start marks it under audit, and CheckNoPass and Reject mark it
 * failed or rejected. Complete copies the change's This* values onto the contract and removes
 * linked fees that are still untouched. It then runs the change-complete procedure, turns each
 * undeleted fee detail row into a new fee linked to the contract, and finally marks the change
 * audited. The state methods return "false" when their UPDATE matches no row and "true" otherwise;
 * the user, login connection and corp come from the shared Bp object.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Libraries.核心;

namespace Libraries
{
    public class FeesContractChangeCallBack : OACallBack
    {
        /// <summary>
        /// Supplies LoginUserCode, LoginSQLConnStr and LoginCorpID to every method here; one
        /// instance is created per callback object.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in the SQL built
        /// below, e.g. a'b becomes a''b; null returns null, which string.Format writes as nothing.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override string CheckNoPass(string Id)
        {
            // {0} is the change record's IID, {1} the failed-audit state text and {2} the login
            // user; AuditTime comes from the server clock, not the web server.
            string sql = string.Format(@"   update Tb_HSPR_ContractChangeManage set
                                          AuditState = '{1}', AuditUserCode = '{2}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "审核不通过", SqlStr(Bp.LoginUserCode));
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

            // ExecuteSql returns the affected row count, so 0 means no change record has this IID.
            if (i == 0)
            {
                return "false";
            }

            return "true";
        }

        public override string CheckPass(string Id)
        {
            throw new NotImplementedException();
        }

        public override string Complete(string Id)
        {
            // Any exception in the steps below turns into "false". The statements run as separate
            // commands, so anything already written stays written.
            try
            {
                // Step 1 overwrites the contract's dates, period, amount, pay and late-fee terms
                // with the This* columns of the change record joined on ContID. If the IID matches
                // nothing, no contract row changes and the method still carries on.
                string sql = @"UPDATE dbo.Tb_HSPR_Contract
                                            SET ContStartDate = t.ThisContStartDate,
                                                ContEndDate = t.ThisContEndDate,
                                                ContractPeriod = t.ThisContractPeriod,
                                                EarlyWarningDate = t.ThisEarlyWarningDate,
                                                ContAmount = t.ThisContAmount,
                                                PayPeriod = t.ThisPayPeriod,
                                                PayType = t.ThisPayType,
                                                DelinType = t.ThisDelinType,
                                                DelinDelay = t.ThisDelinDelay,
                                                DelinDay = t.ThisDelinDay,
                                                DelinRates = t.ThisDelinRates,
                                                ChangeType = t.ChangeType
                                            FROM dbo.Tb_HSPR_ContractChangeManage t
                                            WHERE dbo.Tb_HSPR_Contract.ContID = t.ContID and t.IID='"+SqlStr(Id)+@"'";

                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);
                string ContID = "";
                // Reads the change record back only to learn its ContID; with no row ContID stays
                // empty.
                sql = @"select * from Tb_HSPR_ContractChangeManage t where t.IID='" +SqlStr(Id)+ "'";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    ContID = dt.Rows[0]["ContID"].ToString();
                }
                
                // An empty or "0" ContID skips the fee clean-up and the change-complete procedure,
                // but the detail step below still runs with that ContID.
                if ((ContID != "") && (ContID != "0"))
                {
                    // Candidates for removal are the contract's fee links whose FeesID is not
                    // listed in Tb_HSPR_ContractFeesTemp for the same ContID.
                    sql = "select * from dbo.Tb_HSPR_ContractFeesWhereabouts t where t.ContID ='" + SqlStr(ContID) + "'" + " AND t.FeesID not in ( select FeesID FROM Tb_HSPR_ContractFeesTemp where ContID='" + SqlStr(ContID) + "' ) " ;

                    DataTable dt7 = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];


                    foreach (DataRow item1 in dt7.Rows)
                    {
                        // Fees are read and deleted through a connection looked up per row from
                        // the link's CommID and the login corp.
                        string connStr = Burst.GetCommBurstConnectonStr(item1["CommID"].ToString(), Bp.LoginCorpID);
                        // A fee qualifies only if it is not charged, frozen, or flagged
                        // IsProperty, IsPrec or IsBank, and still owes its full amount. For
                        // example, DueAmount 500 with DebtsAmount 300 means part was paid, so that
                        // fee is kept.
                        string sql1 = @" SELECT * FROM view_HSPR_Fees_Filter WHERE CommID='" + SqlStr(item1["CommID"].ToString()) + "' AND ContID = '" + SqlStr(ContID) + "' AND FeesID='" + SqlStr(item1["FeesID"].ToString()) + @"' AND isnull(IsCharge, 0) = 0 AND isnull(IsFreeze, 0) = 0 AND isnull(IsProperty, 0) = 0 AND isnull(IsPrec, 0) = 0 AND DueAmount = DebtsAmount AND isnull(IsBank, 0) = 0 ";

                        DataTable dt1 = new ELBELIA.DBUtility.DbHelperSQLP(connStr).Query(sql1).Tables[0];
                        if (dt1.Rows.Count > 0)
                        {
                            SqlParameter[] param = new SqlParameter[]
                            {
                                new SqlParameter("@FeesID",SqlDbType.BigInt),//费用ID
                                new SqlParameter("@ChangeTime",SqlDbType.DateTime),//变更时间
                                new SqlParameter("@UserCode",SqlDbType.NVarChar,20),//操作员
                                new SqlParameter("@ChangeMemo",SqlDbType.NVarChar,200),//变更原由
                                new SqlParameter("@ChanegeAction",SqlDbType.SmallInt),//操作1-删除；2-取消销帐操作
                                new SqlParameter("@IsPast",SqlDbType.SmallInt)
                            };
                            // Per the parameter notes, ChangeAction 1 means delete; IsPast is 0
                            // and the memo is a fixed text naming the contract change as the
                            // reason.
                            param[0].Value = item1["FeesID"].ToString();
                            param[1].Value = DateTime.Now;
                            param[2].Value = Bp.LoginUserCode;
                            param[3].Value = "合同变更时删除费用";
                            param[4].Value = "1";//删除
                            param[5].Value = "0";

                            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(connStr).RunProcedure("Proc_HSPR_Fees_DeleteReasons", param, "RetDataSet");

                            //删除费用流水
                            string sql2 = @" select * from Tb_HSPR_FeesHis with(nolock) where  CommID='" + SqlStr(item1["CommID"].ToString()) + "' AND ContID = '" + SqlStr(ContID) + "' AND FeesID = '" + SqlStr(item1["FeesID"].ToString()) + @"' ";
                            // The link row is dropped only when Tb_HSPR_FeesHis has history for
                            // this fee after the delete procedure ran; otherwise the link stays.
                            DataTable dt2 = new ELBELIA.DBUtility.DbHelperSQLP(connStr).Query(sql2).Tables[0];
                            if (dt2.Rows.Count > 0)
                            {
                                string sql3 = @" Delete Tb_HSPR_ContractFeesWhereabouts where  CommID='" + SqlStr(item1["CommID"].ToString()) + "' AND ContID = '" + SqlStr(ContID) + "' AND FeesID = '" + SqlStr(item1["FeesID"].ToString()) + @"' ";
                                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql3);
                            }
                        }

                    }
                    // After the loop, the change-complete procedure gets the ContID and user on
                    // the login connection; its returned data set is not read.
                    SqlParameter[] _values = new SqlParameter[] 
                        {new SqlParameter("@ContID",SqlDbType.VarChar,50),
                        new SqlParameter("@UserCode",SqlDbType.VarChar,50)
                        };

                    _values[0].Value = ContID;
                    _values[1].Value = Bp.LoginUserCode;
                    DataSet ds1 = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_HSPR_ContractChangeCommplete",_values,"RetDataSet");
                   
                }



                string filter;
                DataTable DT;
                // Selects the contract's fee detail rows with IsDelete = 0; each one becomes a new
                // fee below.
                filter = " and ContID = " + AppGlobal.ChkStr(ContID) + " and IsDelete = 0 ";

                DT = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingConFeesDetail_filter(filter);
                if (DT.Rows.Count > 0)
                {
                    for (int i = 0; i < DT.Rows.Count; i++)
                    {
                        // The detail row's IID, kept so that row can be marked audited once its
                        // fee exists.
                        long IID = AppGlobal.StrToLong(DT.Rows[i]["IID"].ToString()); //流水号;

                        // The fee is copied field by field from the detail row, booked as a
                        // sporadic account and stamped with the login user.
                        DBComTables.Charges.TbHSPRFees sTbFee = new DBComTables.Charges.TbHSPRFees();
                        //赋值
                        sTbFee.CommID = AppGlobal.StrToInt(DT.Rows[i]["CommID"].ToString());
                        sTbFee.CostID = AppGlobal.StrToLong(DT.Rows[i]["CostID"].ToString());
                        sTbFee.CustID = AppGlobal.StrToLong(DT.Rows[i]["CustID"].ToString());
                        sTbFee.RoomID = AppGlobal.StrToLong(DT.Rows[i]["RoomID"].ToString());
                        sTbFee.FeesDueDate = DT.Rows[i]["FeesDueDate"].ToString(); //应出账日期
                        sTbFee.FeesStateDate = DT.Rows[i]["FeesStateDate"].ToString();
                        sTbFee.FeesEndDate = DT.Rows[i]["FeesEndDate"].ToString();
                        sTbFee.DueAmount =AppGlobal.StrToDec(DT.Rows[i]["DueAmount"].ToString());
                        sTbFee.AccountFlag = TypeRule.TWAccountType.Sporadic; //临时账
                        sTbFee.FeesMemo =AppGlobal.StrToStr(DT.Rows[i]["FeesMemo"].ToString()); //费用说明
                        sTbFee.AccountsDueDate = DT.Rows[i]["AccountsDueDate"].ToString(); //创建出帐日期
                        sTbFee.StanMemo = DT.Rows[i]["StanMemo"].ToString();
                        sTbFee.ContID = AppGlobal.StrToLong(DT.Rows[i]["ContID"].ToString());
                        sTbFee.UserCode = Bp.LoginUserCode; //操作员

                        // The fee goes into its community's database, and the insert returns the
                        // new FeesID that the link row records.
                        string connStr1 = Burst.GetCommBurstConnectonStr(DT.Rows[i]["CommID"].ToString(), Bp.LoginCorpID);
                        //产生费用项目
                        long iFeesID = new BusinessRule.VelneRo(connStr1).HSPR_Fees_Base_Insert(ref sTbFee);

                        // Links the new fee to the contract with a fresh GUID as ID; ContID passes
                        // through AppGlobal.ChkStr, while CommID and FeesID go in as bare numbers.
                        string sql2 = string.Format("INSERT INTO [dbo].[Tb_HSPR_ContractFeesWhereabouts]([ID],[ContID],[CommID],[FeesID]) VALUES(newid(),{0},{1},{2})", AppGlobal.ChkStr(ContID),
                            DT.Rows[i]["CommID"].ToString(), iFeesID);

                        // The detail row is marked audited (state 1, user, now) only after its fee
                        // and link were written; an exception before this leaves it unmarked.
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql2);

                        //审核成功后, 把该费用项目置为已审核状态
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_HSPR_AuditingConFeesDetail_Audit(IID, 1, Bp.LoginUserCode, DateTime.Now);
                    }
                }

                // The last step marks the change audited. A zero row count returns "false" even
                // though the contract and fee writes above are already done.
                sql = string.Format(@"   update Tb_HSPR_ContractChangeManage set
                                          AuditState = '{1}', AuditUserCode = '{2}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "已审核", SqlStr(Bp.LoginUserCode));
                int i1 = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

                if (i1 == 0)
                {
                    return "false";
                }
            }
            catch { return "false"; }
            return "true";
        }

        /// <summary>
        /// Same update as CheckNoPass, but with the rejected state text.
        /// </summary>
        public override string Reject(string Id)
        {
            string sql = string.Format(@"   update Tb_HSPR_ContractChangeManage set
                                          AuditState = '{1}', AuditUserCode = '{2}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "已驳回", SqlStr(Bp.LoginUserCode));
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

            if (i == 0)
            {
                return "false";
            }

            return "true";
        }

        /// <summary>
        /// Marks the record under audit and stamps the time; unlike the other state changes, it
        /// does not set AuditUserCode.
        /// </summary>
        public override string Start(string Id)
        {
            string sql = string.Format(@"   update Tb_HSPR_ContractChangeManage set
                                          AuditState = '{1}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "审核中");
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

            if (i == 0)
            {
                return "false";
            }

            return "true";
        }
    }
}
