/*
 * Runs the data operations for general-manager mailbox messages. Insert, update, delete and filter
 * go through RDACorpGeneralManagerMailbox and a DbParamters of the matching DbParamtersEnum kind,
 * executed by DAccess. Paging reads View_Corp_GeneralManagerMailbox_Filter via GetProcCutPages,
 * ordered and keyed on InfoID. Two further methods build their commands by hand: one asks the
 * stored procedure Proc_Corp_GeneralManagerMailbox_IsCheck whether a user may approve, and one
 * records a reply through Proc_Corp_GeneralManagerMailbox_Reply. Every method except paging and
 * the reply ends with Dispose.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Corp;
using KernelDev;
using DBComTables.Corp;


namespace BusinessRule
{
    /// <summary>
    /// VelneRo
    /// </summary>
    public partial class VelneRo
    {
        #region 插入操作
        /// <summary>
        /// 总经理信箱_插入
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_GeneralManagerMailbox_Base_Insert(ref TbCorpGeneralManagerMailbox Item)
        {
            RDACorpGeneralManagerMailbox Base = new RDACorpGeneralManagerMailbox();
            Base.Item = Item;
            // The command is built from the item as it stands, so it must be fully filled before
            // this call.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();

        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 总经理信箱_更新
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_GeneralManagerMailbox_Base_Update(ref TbCorpGeneralManagerMailbox Item)
        {
            RDACorpGeneralManagerMailbox Base = new RDACorpGeneralManagerMailbox();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 总经理信箱_删除
        /// </summary>
        /// <param name="InfoID"></param>
        public void Corp_GeneralManagerMailbox_Base_Delete(long InfoID)
        {
            RDACorpGeneralManagerMailbox Base = new RDACorpGeneralManagerMailbox();
            // Delete is keyed on InfoID alone; the rest of the new item is left as the RDA object
            // created it.
            Base.Item.InfoID = InfoID;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();

        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 总经理信箱_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable Corp_GeneralManagerMailbox_Base_Filter(ref TbCorpGeneralManagerMailbox Item)
        {
            RDACorpGeneralManagerMailbox Base = new RDACorpGeneralManagerMailbox();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            // The filter result is returned to the caller after Dispose has run on this object.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;

        }
        #endregion

        #region 分页查询
        /// <summary>
        /// 总经理信箱_分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="SQLEx">限定条件语句</param>
        /// <param name="PageNo">查看页码</param>
        /// <param name="PageSize">分页条数</param>
        /// <returns></returns>
        public DataTable Corp_GeneralManagerMailbox_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtCutPageData = null;

            #region 单视图或表

            string sViewName = "View_Corp_GeneralManagerMailbox_Filter";

            #endregion

            #region 分页语句


            string columnNames = "*";
            string orderName = "InfoID";//排序字段


            int desc = 1;//desc = 0,升序排列，节约性能
            string strWhere = "";//限定条件
            string keyName = "InfoID";

            int keydesc = 0;//是否需要排序字段外，再增加键值排序,条件和上面的一样

            strWhere = " ";
            // SQLEx is added verbatim after one space, so a null or empty value gives a strWhere
            // of " ".
            strWhere += SQLEx;

            // GetProcCutPages expects Counts before pageCount, and PageSize before PageNo.
            dtCutPageData = GetProcCutPages(out Counts, out pageCount, sViewName, columnNames, PageSize, PageNo, orderName, desc, strWhere, keyName, keydesc);

            #endregion

            int Began = dtCutPageData.Rows.Count;

            return dtCutPageData;

        }
        #endregion

        #region 是否可审批
        /// <summary>
        /// 是否可审批
        /// </summary>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public int Corp_GeneralManagerMailbox_Base_IsCheck(string UserCode)
        {
            int IsCheck = 0;
            DbParamters dbparamter = new DbParamters();
            dbparamter.CommandText = "Proc_Corp_GeneralManagerMailbox_IsCheck";
            dbparamter.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names, and it must match the single
            // value added on the next line.
            dbparamter.ProcParamters = "@UserCode";

            // UserCode is sent with a declared size of 20.
            dbparamter.Add("UserCode", UserCode, 20);
            DataTable dt = DAccess.DataTable(dbparamter);
            // If no row comes back, IsCheck stays 0.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Only the first column of the first row is read; text that Convert.ToInt32 cannot
                // parse throws here, because this method has no catch.
                IsCheck = Convert.ToInt32(dr[0].ToString());
            }
            // The table is disposed before the object's own Dispose, because the method returns
            // only the extracted int.
            dt.Dispose();
            Dispose();

            return IsCheck;
        }
        #endregion

        #region 答复操作
        /// <summary>
        /// 总经理信箱_答复
        /// </summary>
        /// <param name="InfoID"></param>
        /// <param name="ReplyDate"></param>
        /// <param name="ReplyContent"></param>
        public void Corp_GeneralManagerMailbox_Base_Reply(long InfoID, string ReplyDate, string ReplyContent)
        {
            DbParamters dbparamter = new DbParamters();
            dbparamter.CommandText = "Proc_Corp_GeneralManagerMailbox_Reply";
            dbparamter.CommandType = CommandType.StoredProcedure;
            // The three names here have to line up with the three values added below.
            dbparamter.ProcParamters = "@InfoID,@ReplyDate,@ReplyContent";

            dbparamter.Add("InfoID", InfoID, SqlDbType.BigInt);
            // ReplyDate arrives as a string but is tagged SqlDbType.DateTime, so its text must be
            // one the data layer can turn into a date.
            dbparamter.Add("ReplyDate", ReplyDate, SqlDbType.DateTime);
            // ReplyContent is sent with a declared size of 200.
            dbparamter.Add("ReplyContent", ReplyContent, 200);
            // This method ends after Excute and does not call Dispose.
            DAccess.Excute(dbparamter);
        }

        #endregion
    }
}
