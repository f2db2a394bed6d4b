/*
 * Produces stored-procedure parameters for one community staff entry held in Item. SQLParamters
 * sets the procedure and parameter name list for insert, update, delete or filter, then adds all
 * eight fields of Item. The filter condition comes from GetFilterFields, which reads PersonID and
 * SQLEx from the same Item.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// Pre-小区人员
    /// </summary>
    public class RDAHSPRServPerson
    {
        /// <summary>
        /// Shared by the property and GetFilterFields; replacing Item changes the values the next
        /// call picks up.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRServPerson mItem;

        /// <summary>
        /// Starts with an empty entity, so PersonID is 0 until set, which GetFilterFields treats as
        /// no ID filter.
        /// </summary>
        public RDAHSPRServPerson()
        {
            Item = new TbHSPRServPerson();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRServPerson Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="Type">类别，枚举</param>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");

            DbParamters list = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    list.CommandText = "Proc_HSPR_ServPerson_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same eight parameters, both including @PersonID.
                    list.ProcParamters = "@PersonID,@CommID,@PersonSign,@PersonName,@Post,@PhotoName,@PersonIntro,@Tel";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_ServPerson_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@PersonID,@CommID,@PersonSign,@PersonName,@Post,@PhotoName,@PersonIntro,@Tel";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_ServPerson_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@PersonID";
                    break;
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_ServPerson_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    // The condition string from GetFilterFields is passed with length 1000, the
                    // same as in the other record types.
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
            }

            // Added for every Type. Tel, PhotoName and PersonIntro all use length 100, wider than
            // the name and post fields at 30.
            list.Add("PersonID", Item.PersonID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("PersonSign", Item.PersonSign,20);
			list.Add("PersonName", Item.PersonName,30);
			list.Add("Post", Item.Post,30);
			list.Add("PhotoName", Item.PhotoName,100);
			list.Add("PersonIntro", Item.PersonIntro,100);
			list.Add("Tel", Item.Tel,100);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // This test is != 0, not > 0, so a negative PersonID also produces a clause. The value
            // is wrapped in quotes: PersonID 9 gives " And PersonID='9'".
            if (mItem.PersonID!=0)
            {
                SQL.Append(" And PersonID='" + mItem.PersonID.ToString() + "'");
            }
            // Appended verbatim after the ID clause; PersonID 9 with SQLEx " And CommID=4" gives "
            // And PersonID='9' And CommID=4", and a zero ID with null SQLEx gives an empty string.
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
