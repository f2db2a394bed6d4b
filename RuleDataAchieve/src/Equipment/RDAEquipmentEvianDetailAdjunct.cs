/*
 * Builds DbParamters bundles for the Proc_Equipment_EvianDetailAdjunct stored procedures from the
 * TbEquipmentEvianDetailAdjunct row in Item. SQLParamters picks the procedure by DbParamtersEnum,
 * including DeleteMain keyed on EvianDetailID, then adds six columns from Item. For Filter it also
 * adds a SQLEx string from GetFilterFields. Unlike the sibling classes, the key AdjunctCode is
 * text, passed with the integer 20.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentEvianDetailAdjunct 的摘要说明
    /// </summary>
    public class RDAEquipmentEvianDetailAdjunct
    {

        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, and the constructor gives it
        /// an initial row.
        /// </summary>
        private TbEquipmentEvianDetailAdjunct mItem = null;

        public RDAEquipmentEvianDetailAdjunct()
        {
            Item = new TbEquipmentEvianDetailAdjunct();
        }

        public TbEquipmentEvianDetailAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region  操作参数

        /// <summary>
        /// SQL参数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            #region Define
            System.Text.StringBuilder SQLValue = new System.Text.StringBuilder("");
            DbParamters Paramter = new DbParamters();
            string SQLEx = "";
            #endregion

            #region 设置参数
            switch (Type)
            {
                // Insert and Update share one list in which @AdjunctCode is the key. Since the
                // code is text supplied on Item, an insert passes it in rather than leaving it
                // out.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_EvianDetailAdjunct_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@AdjunctCode,@EvianDetailID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_EvianDetailAdjunct_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@AdjunctCode,@EvianDetailID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                // Delete removes by AdjunctCode alone.
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_EvianDetailAdjunct_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@AdjunctCode";
                    break;
                // DeleteMain names only @EvianDetailID, so only that field of Item has to be set.
                case DbParamtersEnum.DeleteMain:
                    Paramter.CommandText = "Proc_Equipment_EvianDetailAdjunct_DeleteMain";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianDetailID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_EvianDetailAdjunct_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every Type after the switch. Text columns take integers (AdjunctName 100,
            // FilPath 300, FileExName 10), and FileSize is sent as Decimal.
            Paramter.Add("AdjunctCode", Item.AdjunctCode, 20);
            Paramter.Add("EvianDetailID", Item.EvianDetailID, SqlDbType.BigInt);
            Paramter.Add("AdjunctName", Item.AdjunctName, 100);
            Paramter.Add("FilPath", Item.FilPath, 300);
            Paramter.Add("FileExName", Item.FileExName, 10);
            Paramter.Add("FileSize", Item.FileSize, SqlDbType.Decimal);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // A clause is added whenever AdjunctCode is non-null, with single quotes doubled
            // inside the literal. The code A'1 becomes " And AdjunctCode='A''1'", and a null code
            // adds nothing. Item.SQLEx is then appended as is.
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.AdjunctCode != null)
            {
                SQLStr.Append(" And AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }


            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }

            return SQLStr.ToString();
        }
        #endregion
    }
}
