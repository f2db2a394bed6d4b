/*
 * Converts the TbEquipmentEfficacy row in Item into a DbParamters bundle for the
 * Proc_Equipment_Efficacy stored procedures. SQLParamters sets the procedure name and parameter
 * list by DbParamtersEnum, then adds all seven columns of Item. For Filter it passes a SQLEx
 * string that GetFilterFields builds from IID and Item.SQLEx. Callers fill Item before each call,
 * since the values are read at call time.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentEfficacy 的摘要说明
    /// </summary>
    public class RDAEquipmentEfficacy
    {

        /// <summary>
        /// Backing field for Item and the row GetFilterFields reads. It is created in the
        /// constructor.
        /// </summary>
        private TbEquipmentEfficacy mItem = null;

        public RDAEquipmentEfficacy()
        {
            Item = new TbEquipmentEfficacy();
        }

        public TbEquipmentEfficacy Item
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
                // Insert omits @IID, while Update carries it first as the row key and Delete needs
                // nothing else.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_Efficacy_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EquipmentCode,@EfficacyDate,@EfficacyContent,@EfficacyUnit,@EfficacyResult,@NextDate";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_Efficacy_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@IID,@EquipmentCode,@EfficacyDate,@EfficacyContent,@EfficacyUnit,@EfficacyResult,@NextDate";
                    break;
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_Efficacy_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_Efficacy_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every Type after the switch. EquipmentCode goes in as BigInt and
            // EfficacyContent as NText, while EfficacyUnit and EfficacyResult take the integers 50
            // and 20.
            Paramter.Add("IID", Item.IID, SqlDbType.BigInt);
            Paramter.Add("EquipmentCode", Item.EquipmentCode, SqlDbType.BigInt);
            Paramter.Add("EfficacyDate", Item.EfficacyDate, SqlDbType.DateTime);
            Paramter.Add("EfficacyContent", Item.EfficacyContent, SqlDbType.NText);
            Paramter.Add("EfficacyUnit", Item.EfficacyUnit, 50);
            Paramter.Add("EfficacyResult", Item.EfficacyResult, 20);
            Paramter.Add("NextDate", Item.NextDate, SqlDbType.DateTime);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // Only a positive IID adds a clause, and it is written without quotes: IID 15 gives "
            // And IID=15". IID 0 or below adds nothing, leaving just Item.SQLEx, or an empty
            // string when that is null.
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.IID.ToString() != null && mItem.IID > 0)
            {
                SQLStr.Append(" And IID=" + mItem.IID.ToString());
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
