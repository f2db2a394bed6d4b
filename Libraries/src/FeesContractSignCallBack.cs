/*
 * Handles audit callbacks for signing a contract, keyed by ContID in Tb_HSPR_Contract, with the
 * state written into IsAuditing and the time into AuditData. Complete turns each undeleted fee
 * detail row of the contract into a sporadic fee in its community database and records the
 * fee-to-contract link. It marks each detail row audited, then sets the contract itself to
 * audited. These are the same detail steps as in the change callback's Complete, but here Id is
 * the ContID itself and the detail rows are read on the private connection.
 */
using BusinessRule;
using System;
using System.Data;
using Libraries.核心;


namespace Libraries
{
    public class FeesContractSignCallBack : OACallBack
    {
        /// <summary>
        /// Supplies the login user, corp ID and login connection used below.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Doubles single quotes for use inside '...' SQL literals; null stays null.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Id is a ContID here; 0 matching contracts returns "false".
        /// </summary>
        public override string CheckNoPass(string Id)
        {
            string sql = string.Format(@"   update Tb_HSPR_Contract set
                                          IsAuditing = '{1}', AuditUserCode = '{2}', AuditData = getdate()
                                          where ContID = '{0}'", SqlStr(Id), "审核不通过", SqlStr(Bp.LoginUserCode));
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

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
            try
            {
                string filter;
                DataTable DT;
                // Restricts the detail rows to this contract and to IsDelete = 0.
                filter = " and ContID = " + AppGlobal.ChkStr(Id) + " and IsDelete = 0 ";

                // Detail rows are read on the private connection, while their audit flag below is
                // written through the login connection.
                DT = new BusinessRule.VelneRo(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).HSPR_AuditingConFeesDetail_filter(filter);
                if (DT.Rows.Count > 0)
                {
                    for (int i = 0; i < DT.Rows.Count; i++)
                    {
                        // Kept so this detail row can be marked audited after its fee is created.
                        long IID = AppGlobal.StrToLong(DT.Rows[i]["IID"].ToString()); //流水号;

                        // Copies the detail row into a new fee booked as a sporadic account under
                        // the login user.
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

                        // Each fee is inserted through the connection for its own CommID, so one
                        // contract's rows can reach different databases.
                        string connStr1 = Burst.GetCommBurstConnectonStr(DT.Rows[i]["CommID"].ToString(), Bp.LoginCorpID);
                        //产生费用项目
                        long iFeesID = new BusinessRule.VelneRo(connStr1).HSPR_Fees_Base_Insert(ref sTbFee);

                        // Links the new FeesID to the contract Id with a fresh GUID row ID.
                        string sql2 = string.Format("INSERT INTO [dbo].[Tb_HSPR_ContractFeesWhereabouts]([ID],[ContID],[CommID],[FeesID]) VALUES(newid(),{0},{1},{2})", AppGlobal.ChkStr(Id),
                            DT.Rows[i]["CommID"].ToString(), iFeesID);

                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql2);

                        //审核成功后, 把该费用项目置为已审核状态
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_HSPR_AuditingConFeesDetail_Audit(IID, 1, Bp.LoginUserCode, DateTime.Now);
                    }
                }

                // The contract becomes audited only after every detail row has been processed; a
                // zero row count returns "false".
                string sql = string.Format(@"   update Tb_HSPR_Contract set
                                          IsAuditing = '{1}', AuditUserCode = '{2}', AuditData = getdate()
                                          where ContID = '{0}'", SqlStr(Id), "已审核", SqlStr(Bp.LoginUserCode));
                int i1 = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

                if (i1 == 0)
                {
                    return "false";
                }
            }
            catch (Exception)
            {
                // An exception at any row stops the loop; fees and links made for earlier rows
                // stay.
                return "false";
            }
            return "true";
        }

        public override string Reject(string Id)
        {
            // Same update as CheckNoPass, but with the rejected state text.
            string sql = string.Format(@"   update Tb_HSPR_Contract set
                                          IsAuditing = '{1}', AuditUserCode = '{2}', AuditData = getdate()
                                          where ContID = '{0}'", SqlStr(Id), "已驳回", SqlStr(Bp.LoginUserCode));
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

            if (i == 0)
            {
                return "false";
            }

            return "true";
        }

        public override string Start(string Id)
        {
            // Sets the under-audit state and time without touching AuditUserCode.
            string sql = string.Format(@"   update Tb_HSPR_Contract set
                                          IsAuditing = '{1}', AuditData = getdate()
                                          where ContID = '{0}'", SqlStr(Id), "审核中");
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

            if (i == 0)
            {
                return "false";
            }

            return "true";
        }
    }
}
