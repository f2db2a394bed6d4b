/*
 * Builds stored-procedure call descriptions for one public maintenance record, keyed by MainID and
 * held in Item. SQLParamters picks a procedure and a parameter-name list from the operation kind,
 * then adds all 25 fields of Item as typed parameters. Filter, GetMaxNum and ListFilter first
 * build a condition with GetFilterFields from MainID and Item's SQLEx. ListFilter runs a separate
 * procedure with the same condition. Item has to be filled before SQLParamters is called, since
 * all values are read at that moment.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRMaintPublic
    {
        /// <summary>
        /// Backing field for Item, which GetFilterFields reads directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRMaintPublic mItem;

        public RDAHSPRMaintPublic()
        {
            // Starts with an empty entity so SQLParamters never reads from a null Item unless a
            // caller assigns null.
            Item = new DBComTables.TELTEVIA.TbHSPRMaintPublic();
        }

        /// <summary>
        /// 数据表实体
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintPublic Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// SQL命令
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder oSQL = new StringBuilder("");
            DbParamters oParam = new DbParamters();
            string sFilter = "";
            // Unlike several other entities, there is no UpdateState case here; that value, like
            // any unlisted one, leaves CommandText unset but still gets all field parameters.
            switch (Type)
            {
                    #region 增
                case DbParamtersEnum.Insert:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublic_Insert";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert's list names all 25 fields, MainID included, in the order they are
                    // added after the switch.
                    oParam.ProcParamters = "@MainID,@CustID,@CommID,@MaintPublicSign,@MaintItem,@MaintType,@RepairDate,@InfoSource,@MobilePhone,@MainContent,@MainUnit,@MaintDep,@MainMan,@UnitsName,@LinkMan,@LinkManTel,@MainStartDate,@MainEndDate,@WorkHour,@MaterialFee,@ManualFee,@IsRework,@AcceptDep,@AcceptMan,@AcceptViews";
                    break;
                    #endregion
                    #region 改
                case DbParamtersEnum.Update:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublic_Update";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update uses exactly the same 25-name list as Insert.
                    oParam.ProcParamters = "@MainID,@CustID,@CommID,@MaintPublicSign,@MaintItem,@MaintType,@RepairDate,@InfoSource,@MobilePhone,@MainContent,@MainUnit,@MaintDep,@MainMan,@UnitsName,@LinkMan,@LinkManTel,@MainStartDate,@MainEndDate,@WorkHour,@MaterialFee,@ManualFee,@IsRework,@AcceptDep,@AcceptMan,@AcceptViews";
                    break;
                    #endregion
                    #region 删
                case DbParamtersEnum.Delete:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublic_Delete";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only MainID, though every field is still added after the
                    // switch.
                    oParam.ProcParamters = "@MainID";
                    break;
                    #endregion
                    #region 过滤

                case DbParamtersEnum.Filter:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublic_Filter";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@SQLEx";
                    // e.g. MainID 30 with SQLEx null gives " And MainID='30'".
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
                    #region 取最大号
                case DbParamtersEnum.GetMaxNum:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublic_GetMaxNum";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID is named here, but its parameter is added only in the shared block
                    // after the switch.
                    oParam.ProcParamters = "@CommID,@SQLEx";
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
                    #region 取得排行榜数据
                // Uses its own procedure, while the condition string is built exactly as for
                // Filter.
                case DbParamtersEnum.ListFilter:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublic_top_Filter";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only SQLEx is named, so the condition string alone narrows the rows.
                    oParam.ProcParamters = "@SQLEx";
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
            }

            //数据表参数赋值
            oParam.Add("MainID", Item.MainID, SqlDbType.BigInt);
            // This block runs for every operation kind, so the returned object always holds all 25
            // fields.
            oParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            oParam.Add("CommID", Item.CommID, SqlDbType.Int);
            oParam.Add("MaintPublicSign", Item.MaintPublicSign, 30);
            oParam.Add("MaintItem", Item.MaintItem, 30);
            oParam.Add("MaintType", Item.MaintType, 20);
            // RepairDate, MainStartDate and MainEndDate are typed DateTime; WorkHour and the two
            // fees are Decimal.
            oParam.Add("RepairDate", Item.RepairDate, SqlDbType.DateTime);
            oParam.Add("InfoSource", Item.InfoSource, 20);
            oParam.Add("MobilePhone", Item.MobilePhone, 20);
            oParam.Add("MainContent", Item.MainContent, 200);
            oParam.Add("MainUnit", Item.MainUnit, 50);
            oParam.Add("MaintDep", Item.MaintDep, 30);
            oParam.Add("MainMan", Item.MainMan, 40);
            oParam.Add("UnitsName", Item.UnitsName, 50);
            oParam.Add("LinkMan", Item.LinkMan, 30);
            oParam.Add("LinkManTel", Item.LinkManTel, 30);
            oParam.Add("MainStartDate", Item.MainStartDate, SqlDbType.DateTime);
            oParam.Add("MainEndDate", Item.MainEndDate, SqlDbType.DateTime);
            oParam.Add("WorkHour", Item.WorkHour, SqlDbType.Decimal);
            oParam.Add("MaterialFee", Item.MaterialFee, SqlDbType.Decimal);
            oParam.Add("ManualFee", Item.ManualFee, SqlDbType.Decimal);
            oParam.Add("IsRework", Item.IsRework, SqlDbType.SmallInt);
            oParam.Add("AcceptDep", Item.AcceptDep, 20);
            oParam.Add("AcceptMan", Item.AcceptMan, 20);
            oParam.Add("AcceptViews", Item.AcceptViews, 100);
            return oParam;
        }

        /// <summary>
        /// 获取过滤的字段条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder oSQL = new StringBuilder("");
            // MainID 0 counts as no key, so no condition is added.
            if (mItem.MainID != 0)
            {
                // The key is written as a quoted value.
                oSQL.Append(" And MainID='" + mItem.MainID.ToString() + "'");
            }
            if ((mItem.SQLEx != null))
            {
                // Appended as it stands after the key condition; e.g. MainID 30 and SQLEx " And
                // CommID=2" give " And MainID='30' And CommID=2".
                oSQL.Append(mItem.SQLEx.ToString());
            }
            return oSQL.ToString();
        }

    }
}
