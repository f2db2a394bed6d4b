using Libraries;

namespace ELBELIA.DBUtility
{
    /// <summary>
    /// 连接与库名：登录库（PrivateConnectionString）随登录保存在 Session；核心库与库名读 Web.config appSettings
    /// </summary>
    public class PubConstant
    {
        /// <summary>
        /// 登录公司的业务库（Session LoginSQLConnStr）
        /// </summary>
        public static string PrivateConnectionString
        {
            get { return new BasePage().LoginSQLConnStr; }
            set { new BasePage().LoginSQLConnStr = value; }
        }

        /// <summary>
        /// 核心库（appSettings SQLContionString）
        /// </summary>
        public static string PublicConnectionString
        {
            get { return AppWebSettings("SQLContionString"); }
        }

        /// <summary>
        /// 当前项目收费库（只读）
        /// </summary>
        public static string ContionString_Burst_Charge_Read
        {
            get { return new BasePage().ContionString_Burst_Charge_Read; }
        }

        /// <summary>
        /// 1853 基础库的库名
        /// </summary>
        public static string DbName_Hm_wygl_new_1853
        {
            get { return GetDbServerName("1853"); }
        }

        /// <summary>
        /// 库名：appSettings DbName_&lt;key&gt;（如 DbName_Rts、DbName_1853）
        /// </summary>
        public static string GetDbServerName(string key)
        {
            return AppWebSettings("DbName_" + key);
        }

        /// <summary>
        /// 读 Web.config appSettings；没有该键时为空串
        /// </summary>
        public static string AppWebSettings(string key)
        {
            return KernelDev.AppKDev.AppWebSettings(key);
        }
    }
}
