/*
 * Resolves the connection string for a company's business database. It looks the company up in
 * Tb_System_Burst in the core database, and a matching BurstModel fills a fixed connection-string
 * template with its server, database and credentials. When the core setting is empty or no row
 * matches, the caller's login connection string is returned instead. GetBurstConnection stores the
 * charge-database result in the session through BasePage.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 分库配置（核心库 Tb_System_Burst 一行）
    /// </summary>
    public class BurstModel
    {
        public string CorpID { get; set; }
        public string BurstType { get; set; }
        public string DataBaseIp { get; set; }
        public string DataBaseName { get; set; }
        public string DataBaseUser { get; set; }
        public string DataBasePwd { get; set; }
    }
}

namespace Libraries.核心
{
    /// <summary>
    /// 分库：公司的各类业务库登记在核心库（appSettings SQLContionString）的 Tb_System_Burst 中；
    /// 没有登记分库的公司，业务数据就在登录库里。
    /// </summary>
    public static class Burst
    {
        /// <summary>
        /// Placeholders are {0} server, {1} database, {2} password and {3} user id, and
        /// GetBurstConnectionStr passes the BurstModel fields in that order.
        /// </summary>
        private const string ConnFormat = "Connect Timeout=100;Connection Lifetime=60;Max Pool Size=2048;Min Pool Size=0;Pooling=true;data source={0};initial catalog={1};PWD={2};persist security info=False;user id={3};packet size=4096";

        /// <summary>
        /// 取公司某类分库的连接；没有登记时用登录库
        /// </summary>
        public static string GetBurstConnectionStr(string LoginConnStr, string CommID, string CorpID, string BurstType, string ConnType)
        {
            string coreConn = ConfigurationManager.AppSettings["SQLContionString"];
            if (!string.IsNullOrEmpty(coreConn))
            {
                using (IDbConnection conn = new SqlConnection(coreConn))
                {
                    // A null company or type becomes an empty string, and the type is upper-cased
                    // before matching, so "Charge" looks for "CHARGE". Only the first matching row
                    // is used, and CommID plays no part in the lookup.
                    BurstModel m = conn.Query<BurstModel>("SELECT * FROM Tb_System_Burst WHERE CorpID=@CorpID AND BurstType=@BurstType",
                        new { CorpID = CorpID ?? "", BurstType = (BurstType ?? "").ToUpper() }).FirstOrDefault();
                    if (m != null)
                    {
                        return string.Format(ConnFormat, m.DataBaseIp, m.DataBaseName, m.DataBasePwd, m.DataBaseUser);
                    }
                }
            }
            // Reached when the core setting is empty or the company has no registration of this
            // type.
            return LoginConnStr;
        }

        /// <summary>
        /// 项目收费库连接
        /// </summary>
        public static string GetCommBurstConnectonStr(string CommID, string CorpID)
        {
            return GetBurstConnectionStr(new BasePage().LoginSQLConnStr, CommID, CorpID, "Charge", "Main");
        }

        /// <summary>
        /// 切换到项目的收费库：写入 Session 的 ContionString_Burst_Charge_Main / _Read
        /// </summary>
        public static void GetBurstConnection(string LoginConnStr, int CommID, string CorpID)
        {
            // Writes go through a fresh BasePage instance, which exposes the session values.
            BasePage bp = new BasePage();
            // 主库、只读库是同一条登记（GetBurstConnectionStr 不分 ConnType），只查一次
            string conn = GetBurstConnectionStr(LoginConnStr, CommID.ToString(), CorpID, "Charge", "Main");
            bp.ContionString_Burst_Charge_Main = conn;
            bp.ContionString_Burst_Charge_Read = conn;
        }
    }
}
