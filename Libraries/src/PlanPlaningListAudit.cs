/*
 * Moves a batch of plans through approval together. Each hook finds the
 * Tb_Plan_PlanJhbzspApplication row whose ApplicationCode equals Id and reads its comma-separated
 * PlanIDList. It writes one state string to every listed Tb_Plan_PlanList row, then to the
 * application row. The four hooks share this query-and-update sequence and differ only in the
 * state written: 审核中, 已审核, 驳回 or 审批不通过. Every value placed in SQL text passes through SqlText
 * first. When no application row matches, or its PlanIDList is empty, nothing is updated and the
 * hook still returns "true".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Libraries
{
    public class PlanPlaningListAudit: OACallBack
    {
        BasePage Bp = new BasePage();
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanList B_Plan = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanList();
        ELBELIA.Model.Plan.Tb_Plan_PlanList M_Plan = new ELBELIA.Model.Plan.Tb_Plan_PlanList();

        #region 方法
        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {

            // Id must match ApplicationCode exactly. The same escaped Id is reused later for the
            // final update of the application row.
            string str = string.Format(@" select * from Tb_Plan_PlanJhbzspApplication where ApplicationCode='{0}' ", SqlText(Id));
            // Each statement uses a new DbHelperSQLP built from
            // PubConstant.PrivateConnectionString. Tables[0] is the first result table of the
            // query.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(str).Tables[0];
            // Only the first matching row is used if several application rows share the code.
            if (dt.Rows.Count > 0)
            {
                System.Text.StringBuilder xmids = new System.Text.StringBuilder();
                // A DBNull column converts to an empty string, so a null PlanIDList is treated
                // like an empty one and both updates are skipped.
                if (!string.IsNullOrEmpty(dt.Rows[0]["PlanIDList"].ToString()))
                {
                    // Split keeps empty segments, so P1,,P2 yields three items; the empty middle
                    // one becomes '' in the IN list.
                    string[] idlist = dt.Rows[0]["PlanIDList"].ToString().Split(',');

                    foreach (string item in idlist)
                    {
                        // Each id gets a leading comma, so for P1,P2 the builder holds ,'P1','P2'.
                        xmids.Append(",'" + SqlText(item) + "'");
                    }

                    // Remove(0, 1) drops the first comma, leaving 'P1','P2'. The builder has at
                    // least one entry here, because Split on a non-empty string returns at least
                    // one item.
                    string Sql = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1  and PlanId in ({1})", "审批不通过", xmids.Remove(0, 1));

                    // The application update below runs whatever count this returns, including
                    // zero.
                    int result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(Sql);



                    // The application row is updated only after the plan rows, in a separate
                    // ExecuteSql call, and is matched by the same escaped ApplicationCode.
                    string sqlcomit = string.Format(@" update Tb_Plan_PlanJhbzspApplication set AuditingState='{0}' where ApplicationCode='{1}'", "审批不通过", SqlText(Id));

                    int rcommit = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlcomit);


                }
            }
            return "true";
        }

        /// <summary>
        /// 同意
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            string str = string.Format(@" select * from Tb_Plan_PlanJhbzspApplication where ApplicationCode='{0}' ", SqlText(Id));
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                System.Text.StringBuilder xmids = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(dt.Rows[0]["PlanIDList"].ToString()))
                {
                    string[] idlist = dt.Rows[0]["PlanIDList"].ToString().Split(',');

                    foreach (string item in idlist)
                    {
                        xmids.Append(",'" + SqlText(item) + "'");
                    }

                    // Complete writes 已审核 (reviewed) to both the plan rows and the application
                    // row.
                    string Sql = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1  and PlanId in ({1})", "已审核", xmids.Remove(0, 1));

                    int result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(Sql);



                    string sqlcomit = string.Format(@" update Tb_Plan_PlanJhbzspApplication set AuditingState='{0}' where ApplicationCode='{1}'", "已审核", SqlText(Id));

                    int rcommit = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlcomit);


                }
            }

                       
        
            return "true";
        }
        /// <summary>
        /// 拒绝
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            string str = string.Format(@" select * from Tb_Plan_PlanJhbzspApplication where ApplicationCode='{0}' ", SqlText(Id));
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                System.Text.StringBuilder xmids = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(dt.Rows[0]["PlanIDList"].ToString()))
                {
                    string[] idlist = dt.Rows[0]["PlanIDList"].ToString().Split(',');

                    foreach (string item in idlist)
                    {
                        xmids.Append(",'" + SqlText(item) + "'");
                    }

                    // Reject writes 驳回 to both tables, following the same steps as CheckNoPass.
                    string Sql = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1  and PlanId in ({1})", "驳回", xmids.Remove(0, 1));

                    int result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(Sql);



                    string sqlcomit = string.Format(@" update Tb_Plan_PlanJhbzspApplication set AuditingState='{0}' where ApplicationCode='{1}'", "驳回", SqlText(Id));

                    int rcommit = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlcomit);


                }
            }
            return "true";
        }

        public override string Start(string Id)
        {
            string str = string.Format(@" select * from Tb_Plan_PlanJhbzspApplication where ApplicationCode='{0}' ", SqlText(Id));
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                System.Text.StringBuilder xmids = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(dt.Rows[0]["PlanIDList"].ToString()))
                {
                    string[] idlist = dt.Rows[0]["PlanIDList"].ToString().Split(',');

                    foreach (string item in idlist)
                    {
                        xmids.Append(",'" + SqlText(item) + "'");
                    }

                    // Start writes 审核中 (under review) to both tables.
                    string Sql = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1  and PlanId in ({1})", "审核中", xmids.Remove(0, 1));

                    int result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(Sql);



                    string sqlcomit = string.Format(@" update Tb_Plan_PlanJhbzspApplication set AuditingState='{0}' where ApplicationCode='{1}'", "审核中", SqlText(Id));

                    int rcommit = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlcomit);


                }
            }
            return "true";
        }

        /// <summary>
        /// SQL文本转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps the value inside a SQL string literal, so 12'3
            // becomes 12''3. A null value is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }

}
