/*
 * Creates VelneRo objects over a payment-platform connection picked by number, generates
 * time-based codes, and builds a SQL Server connection string for one enterprise. The numbered
 * constructor looks up a name in PayConnNames and passes the matching connectionStrings entry to a
 * new DataAccess held in DAccess. If that entry is missing, it passes CooperPublicSQLString
 * instead. BulidAutoDateCode shares one Random across every instance and guards it with a lock.
 * GetConnStr reads the enterprise row through System_Corp_Base_Filter and joins its columns into
 * the string.
 */
using System;
using System.Configuration;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 支付平台连接的构造、按时间生成的编码与企业数据库的连接串
    /// </summary>
    public partial class VelneRo
    {
        // 支付平台连接，序号同 Libraries.BasePage.eConn（1..5）
        private static readonly string[] PayConnNames = { "", "Pms_Trans", "Pms_YJF", "Pms_ZGBank", "Pms_Bestpay", "Pms_ncbank" };

        /// <summary>
        /// 使用支付平台连接（connectionStrings 中以 eConn 名称命名的连接）
        /// </summary>
        public VelneRo(int connection)
        {
            // connection indexes PayConnNames directly, so any value outside 0..5 throws
            // IndexOutOfRangeException; slot 0 only keeps positions 1..5 in step with eConn.
            ConnectionStringSettings mSetting = ConfigurationManager.ConnectionStrings[PayConnNames[connection]];
            // ConnectionStrings returns null for a name absent from the config, and that case
            // falls back to the assembly setting CooperPublicSQLString.
            DAccess = new DataAccess(mSetting != null ? mSetting.ConnectionString : Properties.Settings.Default.CooperPublicSQLString);
        }

        /// <summary>
        /// The lock and the Random are static and shared by all instances, because System.Random is
        /// not thread-safe.
        /// </summary>
        private static readonly object AutoDateCodeLock = new object();
        private static readonly Random AutoDateCodeRandom = new Random();

        /// <summary>
        /// 按当前时间生成编码：yyyyMMddHHmmss + RandLen 位随机数（可转为 long）
        /// </summary>
        public string BulidAutoDateCode(int RandLen)
        {
            string strRand = "";
            lock (AutoDateCodeLock)
            {
                // Each pass appends one digit from 0 to 9, so RandLen 3 adds three digits; zero or
                // a negative RandLen adds none.
                for (int i = 0; i < RandLen; i++)
                {
                    strRand += AutoDateCodeRandom.Next(10).ToString();
                }
            }
            // The timestamp has 14 digits, so RandLen 4 gives an 18-character code. The time is
            // read after the lock is released, so two codes made in the same second differ only in
            // their random digits.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + strRand;
        }

        /// <summary>
        /// 企业数据库连接（Tb_System_Corp 的 DBServer/DBName/DBUser/DBPwd）
        /// </summary>
        public string GetConnStr(string CorpID)
        {
            DBComTables.Corp.TbSystemCorp Item = new DBComTables.Corp.TbSystemCorp();
            // Convert.ToInt32 throws FormatException for non-numeric CorpID and turns null into 0,
            // so only integer text is placed into SQLEx.
            Item.SQLEx = " And CorpID=" + Convert.ToInt32(CorpID).ToString();
            DataTable _dt = System_Corp_Base_Filter(ref Item);
            // An unknown enterprise gives an empty string, not null and not an exception.
            if (_dt.Rows.Count == 0)
            {
                return "";
            }
            // If several rows match, only the first one is used.
            DataRow dr = _dt.Rows[0];
            // A DBNull column joins as empty text, which leaves that keyword's value blank in the
            // result.
            return "data source=" + dr["DBServer"] + ";initial catalog=" + dr["DBName"] + ";user id=" + dr["DBUser"] + ";PWD=" + dr["DBPwd"] + ";persist security info=False;packet size=4096";
        }
    }
}
