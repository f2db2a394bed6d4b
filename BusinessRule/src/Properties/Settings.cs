/*
 * Supplies the assembly's shared connection string through one static instance, reading it from
 * the connectionStrings section each time the property is read.
 */
using System.Configuration;

namespace BusinessRule.Properties
{
    /// <summary>
    /// 程序集设置，读自应用程序配置文件(Web.config / App.config)：
    /// CooperPublicSQLString 为 connectionStrings 中名为 "BusinessRule.Properties.Settings.CooperPublicSQLString" 的连接，
    /// 缺省时为本机(127.0.0.1)的数据库。
    /// </summary>
    internal sealed partial class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string CooperPublicSQLString
        {
            get
            {
                ConnectionStringSettings mSetting = ConfigurationManager.ConnectionStrings["BusinessRule.Properties.Settings.CooperPublicSQLString"];
                if (mSetting != null)
                {
                    return mSetting.ConnectionString;
                }
                // Used only when the named entry is absent; a configured entry always takes
                // precedence.
                return "Data Source=127.0.0.1,14330;Initial Catalog=HM;User ID=sa;Password=sa";
            }
        }
    }
}
