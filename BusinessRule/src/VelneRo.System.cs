/*
 * Data access for two areas: setting a system configuration value through a stored procedure, and
 * insert, update, delete and filter of error records through RDASystemError. Error records get no
 * generated key here; the caller's Item is passed to the command as is. Each public method makes
 * one database call and then calls this.Dispose().
 */
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.BackSys;
using DBComTables.BackSys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 系统参数配置扩展
        /// <summary>
        /// 系统参数配置设置值
        /// </summary>
        /// <param name="ConfigKey">参数Key</param>
        /// <param name="ConfigValue">参数值</param>
        public void System_Config_Expend_SetValue(string ConfigKey, string ConfigValue)
        {
            DbParamters _dbParamter = new DbParamters();

            _dbParamter.CommandText = "Proc_System_Configr_SetValue";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@ConfigKey,@ConfigValue";
            // The key is sent with length 10 and the value as NText, so values longer than an
            // ordinary string column can be sent.
            _dbParamter.Add("ConfigKey", ConfigKey, 10);
            _dbParamter.Add("ConfigValue", ConfigValue, SqlDbType.NText);
            DAccess.Excute(_dbParamter);

            //释放连接
            this.Dispose();
        }
        #endregion
        #region 系统错误表基本功能
        /// <summary>
		/// 新增系统错误表
		/// </summary>
		/// <param name="Item">系统错误表集合</param>
		public void System_Error_Base_Insert(ref DBComTables.BackSys.TbSystemError Item)
		{
            RDASystemError _RDA = new RDASystemError();
            _RDA.Item = Item;
            // Unlike the corporate and report inserts, no key is generated first; ErrorCode and
            // the other fields come from the caller.
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            this.Dispose();
		}
        
        /// <summary>
		/// 更新系统错误表
		/// </summary>
		/// <param name="Item">系统错误表集合</param>
		public void System_Error_Base_Update(ref DBComTables.BackSys.TbSystemError Item)
		{
            RDASystemError _RDA = new RDASystemError();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
		}
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ErrorCode">错误编号</param>
        public void System_Error_Base_Delete(string ErrorCode)
        {
            RDASystemError _RDA = new RDASystemError();
            // Only ErrorCode is filled on the RDA's own Item before the Delete command is built.
            _RDA.Item.ErrorCode = ErrorCode;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        /// <summary>
		/// 增查系统错误表
		/// </summary>
		/// <param name="Item">系统错误表集合</param>
		public DataTable System_Error_Base_Filter(ref DBComTables.BackSys.TbSystemError Item)
		{

            RDASystemError _RDA = new RDASystemError();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

		}
        
        #endregion
        
	}
}
