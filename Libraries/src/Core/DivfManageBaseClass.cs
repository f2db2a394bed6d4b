/*
 * Adds a BasePage field to the system base class so derived classes can read login information;
 * both constructors only forward to the base.
 */
using System.Data;

namespace Libraries.DivfManage
{
    /// <summary>
    /// 多种经营的基础类：系统基础类（表、视图、连接、列表、删除）加登录信息 bp
    /// </summary>
    public class BaseClass : Libraries.SystemBase.BaseClass
    {
        /// <summary>
        /// 登录用户
        /// </summary>
        protected readonly BasePage bp = new BasePage();

        public BaseClass()
        {
        }

        public BaseClass(DataRow dr) : base(dr)
        {
        }
    }
}
