/*
 * Runs the data operations for magazine categories, which are kept as tree codes in TypeCode.
 * Insert first asks GetMaxNum for a code based on the supplied TypeCode and stores the result as
 * the new TypeCode before writing. Update, delete and filter follow the usual pattern:
 * RDACorpMagazineType, a DbParamters of the matching DbParamtersEnum kind, DAccess, then Dispose.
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
        /// 刊物类别_插入
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_MagazineType_Base_Insert(ref TbCorpMagazineType Item)
        {
            // The TypeCode the caller supplies is only the input to the lookup; the lookup must
            // run before the next line overwrites it.
            string TreeCode = Corp_MagazineTypeGetMaxNum(Item.TypeCode);

            // If the lookup finds no row, TypeCode becomes "" and the insert goes ahead with that
            // value.
            Item.TypeCode = TreeCode;

            RDACorpMagazineType Base = new RDACorpMagazineType();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 刊物类别_更新
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_MagazineType_Base_Update(ref TbCorpMagazineType Item)
        {
            RDACorpMagazineType Base = new RDACorpMagazineType();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 刊物类别_删除
        /// </summary>
        /// <param name="TypeCode"></param>
        public void Corp_MagazineType_Base_Delete(string TypeCode)
        {
            RDACorpMagazineType Base = new RDACorpMagazineType();
            // Categories are deleted by TypeCode, a string key, not by a numeric ID.
            Base.Item.TypeCode = TypeCode;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 刊物类别_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable Corp_MagazineType_Base_Filter(ref TbCorpMagazineType Item)
        {
            RDACorpMagazineType Base = new RDACorpMagazineType();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            // The filter result is returned after Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 得到树形结点最大序列号
        /// <summary>
        /// 得到树形结点最大序列号
        /// </summary>
        /// <param name="TypeCode"></param>
        /// <returns></returns>
        public string Corp_MagazineTypeGetMaxNum(string TypeCode)
        {
            RDACorpMagazineType Base = new RDACorpMagazineType();
            Base.Item.TypeCode = TypeCode;
            // GetMaxNum is built from TypeCode alone.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                // The first cell is returned as a string exactly as read, with no parsing.
                return dt.Rows[0][0].ToString();
            }
            // An empty string signals that no row came back; this method does not call Dispose.
            return "";
        }
        #endregion

    }
}
