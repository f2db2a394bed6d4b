/*
 * Handles audit callbacks for contract implementation records in Tb_HSPR_ContractImplement. Start,
 * CheckNoPass and Reject only rewrite the record's AuditState, user and time. Complete reads the
 * record through View_HSPR_ContractImplementManage_Filter and creates one sporadic fee from its
 * amount and dates in the community database. It then links that fee to the contract in
 * Tb_HSPR_ContractFeesWhereabouts and marks the record audited, returning "true" or "false" as the
 * status.
 */
using System;
using System.Linq;
using System.Data;
using Libraries.核心;

namespace Libraries
{
    public class FeesContractImplementCallBack : OACallBack
    {
        /// <summary>
        /// Supplies the login user code and corp ID used below.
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
        /// Writes the failed-audit text, user and server time; 0 affected rows (unknown IID)
        /// returns "false".
        /// </summary>
        public override string CheckNoPass(string Id)
        {
            string sql = string.Format(@"   update Tb_HSPR_ContractImplement set
                                          AuditState = '{1}', AuditUserCode = '{2}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "审核不通过", SqlStr(Bp.LoginUserCode));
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
                // Looks up the implementation record by IID. With no row, no fee is made, but the
                // audit update still runs.
                string sql = @"select * from View_HSPR_ContractImplementManage_Filter t where t.IID='" + SqlStr(Id) + "'";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    DBComTables.Charges.TbHSPRFees sTbFee = new DBComTables.Charges.TbHSPRFees();
                    //赋值
                    sTbFee.CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                    sTbFee.CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                    sTbFee.CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    // The fee gets RoomID 0 rather than a value from the record.
                    sTbFee.RoomID = AppGlobal.StrToLong("0");
                    sTbFee.FeesDueDate = dr["DueDate"].ToString(); //应出账日期
                    sTbFee.FeesStateDate = dr["BeginDate"].ToString();
                    sTbFee.FeesEndDate = dr["EndDate"].ToString();
                    sTbFee.DueAmount = AppGlobal.StrToDec(dr["Amount"].ToString());
                    sTbFee.AccountFlag = TypeRule.TWAccountType.Sporadic; //临时账
                    sTbFee.FeesMemo = "";
                    // The bill date reuses BeginDate, the same value as FeesStateDate.
                    sTbFee.AccountsDueDate = dr["BeginDate"].ToString(); //创建出帐日期
                    // Packs quantity and unit price into the memo, e.g. ContNum 3 and ContPrice
                    // 120.00 give "Num:3|StanAmount:120.00".
                    string tmpStanMemo = "Num:" + dr["ContNum"].ToString() + "|StanAmount:" + dr["ContPrice"].ToString();
                    sTbFee.StanMemo = tmpStanMemo;
                    sTbFee.ContID = AppGlobal.StrToLong(dr["ContID"].ToString());
                    sTbFee.UserCode = Bp.LoginUserCode; //操作员
                    //获取连接字符串
                    string connStr = Burst.GetCommBurstConnectonStr(dr["CommID"].ToString(), Bp.LoginCorpID);
                    //产生费用项目
                    long iFeesID = new BusinessRule.VelneRo(connStr).HSPR_Fees_Base_Insert(ref sTbFee);
                    // Records the new fee against the contract with a fresh GUID; ContID, CommID
                    // and FeesID are written as bare numbers.
                    string sql1 = string.Format("INSERT INTO [dbo].[Tb_HSPR_ContractFeesWhereabouts]([ID],[ContID],[CommID],[FeesID]) VALUES(newid(),{0},{1},{2})",
                        dr["ContID"].ToString(), dr["CommID"].ToString(),iFeesID);
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                }

                // Marks the record audited; if no row has this IID, the method returns "false".
                sql = string.Format(@"   update Tb_HSPR_ContractImplement set
                                          AuditState = '{1}', AuditUserCode = '{2}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "已审核", SqlStr(Bp.LoginUserCode));
                int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

                if (i == 0)
                {
                    return "false";
                }
            }
            catch (Exception)
            { 
                // Any exception above ends here; a fee already inserted is not removed by this
                // method.
                return "false";

            }
            return "true";
        }

        public override string Reject(string Id)
        {
            // Same shape as CheckNoPass, but with the rejected state text.
            string sql = string.Format(@"   update Tb_HSPR_ContractImplement set
                                          AuditState = '{1}', AuditUserCode = '{2}', AuditTime = getdate()
                                          where IID = '{0}'", SqlStr(Id), "已驳回", SqlStr(Bp.LoginUserCode));
            int i = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

            if (i == 0)
            {
                return "false";
            }

            return "true";
        }

        public override string Start(string Id)
        {
            // Sets the under-audit state and time only; AuditUserCode is left as it was.
            string sql = string.Format(@"   update Tb_HSPR_ContractImplement set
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
