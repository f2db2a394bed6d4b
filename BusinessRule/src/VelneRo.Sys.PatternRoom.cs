/*
 * House identity codes pass through an RDASysPatternRoom helper that turns a TbSysPatternRoom into
 * insert, update, delete, filter or lookup commands, which DAccess runs. Insert first calls the
 * private Sys_PatternRoom_GetMaxNum and stores its result, a string, as PatternCode before
 * building the insert. Public methods call this.Dispose after their call; the private lookup does
 * not.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using DBComTables.Sys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 操作------房屋身份代号
        /// <summary>
        /// 功能函数:插入房屋身份代号,2007-04-02
        /// </summary>
        /// <param name="Item"></param>
        public void Sys_PatternRoom_Base_Insert(ref TbSysPatternRoom Item)
        {
            #region 先检索获取自增长ID
            // The code is scoped by the item's CommID with an empty extra condition; if the lookup
            // returns no row, the code stays "".
            string strM = Sys_PatternRoom_GetMaxNum(Item.CommID, "");
            // Set before Item is copied into DataAchi, so the insert carries this code; the caller
            // sees it through the ref parameter.
            Item.PatternCode = strM;
            #endregion

            RDASysPatternRoom DataAchi = new RDASysPatternRoom();
            DataAchi.Item  = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:更新房屋身份代号,2007-04-02
        /// </summary>
        /// <param name="Item"></param>
        public void Sys_PatternRoom_Base_Update(ref TbSysPatternRoom Item)
        {
            RDASysPatternRoom DataAchi = new RDASysPatternRoom();
            DataAchi.Item  = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:删除房屋身份代号,2007-04-02
        /// </summary>
        public void Sys_PatternRoom_Base_Delete(string PatternCode)
        {
            RDASysPatternRoom DataAchi = new RDASysPatternRoom();
            // The delete is keyed by PatternCode, a string, set on the Item a new helper already
            // holds.
            DataAchi.Item.PatternCode = PatternCode;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:查询房屋身份代号,2007-04-02
        /// </summary>
        public DataTable Sys_PatternRoom_Base_Filter(ref TbSysPatternRoom Item)
        {
            RDASysPatternRoom DataAchi = new RDASysPatternRoom();
            DataAchi.Item  = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(SQLPara);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// Unlike the numeric GetMaxNum lookups, this returns the first cell as text with no
        /// conversion, so whatever form the command produces is stored as PatternCode unchanged.
        /// </summary>
        private string Sys_PatternRoom_GetMaxNum(int CommID, string strSQL)
        {
            string strM = "";

            RDASysPatternRoom DataAchi = new RDASysPatternRoom();
            DataAchi.Item.CommID = CommID;
            DataAchi.Item.SQLEx = strSQL;

            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.GetMaxNum);

            //查数据
            DataTable DTF = DAccess.DataTable(SQLPara);
            if (DTF.Rows.Count > 0)
            {
                try
                {
                    // ToString on a cell does not fail on a null value; the try only guards this
                    // one read.
                    strM = DTF.Rows[0][0].ToString();
                }
                catch { }
            }

            DTF.Dispose();
            return strM;
        }
        #endregion
    }
}
