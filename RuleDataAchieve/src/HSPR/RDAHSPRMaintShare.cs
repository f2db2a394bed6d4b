/*
 * Builds stored-procedure call descriptions for one shared-area maintenance record, keyed by
 * ShareID and held in Item. SQLParamters maps an operation kind to a procedure name and
 * parameter-name list, then adds all 32 fields of Item as typed parameters. Filter and GetMaxNum
 * first call GetFilterFields, which joins a table-qualified ShareID condition with Item's SQLEx
 * text. GetMaxNumComm calls a differently named procedure that names only CommID and gets no
 * SQLEx. All values are read at call time, so Item must be filled beforehand.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRMaintShare
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRMaintShare mItem;

        public RDAHSPRMaintShare()
        {
            // Starts with an empty entity so fields can be read without a null check.
            Item = new DBComTables.TELTEVIA.TbHSPRMaintShare();
        }

        /// <summary>
        /// 数据表实体
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintShare Item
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
            // There is no UpdateState case here; that value, like any unlisted one, leaves
            // CommandText unset but still gets every field parameter.
            switch (Type)
            {
                    #region 增
                case DbParamtersEnum.Insert:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShare_Insert";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share the same 32-name list, ShareID included, in the
                    // order the fields are added after the switch.
                    oParam.ProcParamters = "@ShareID,@CommID,@AcceptanceAdvice,@IsHandling,@IsReply,@IsMediation,@IsDelete,@MaintSign,@MaintSector,@MaintMan,@MaintDate,@MaintPhone,@MaintItem,@MaintContent,@AcceptMan,@AcceptDate,@AppoMentDate,@DispDate,@DispMan,@MaintUnit,@UnitName,@RepairSector,@RepairMan,@ContactMan,@ContactPhone,@MainStartDate,@MainEndDate,@IsRework,@WorkHour,@ManualFee,@MaterialFee,@SatisState";
                    break;
                    #endregion
                    #region 改
                case DbParamtersEnum.Update:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShare_Update";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@ShareID,@CommID,@AcceptanceAdvice,@IsHandling,@IsReply,@IsMediation,@IsDelete,@MaintSign,@MaintSector,@MaintMan,@MaintDate,@MaintPhone,@MaintItem,@MaintContent,@AcceptMan,@AcceptDate,@AppoMentDate,@DispDate,@DispMan,@MaintUnit,@UnitName,@RepairSector,@RepairMan,@ContactMan,@ContactPhone,@MainStartDate,@MainEndDate,@IsRework,@WorkHour,@ManualFee,@MaterialFee,@SatisState";
                    break;
                    #endregion
                    #region 删
                case DbParamtersEnum.Delete:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShare_Delete";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only ShareID, though all 32 fields are still added below.
                    oParam.ProcParamters = "@ShareID";
                    break;
                    #endregion
                    #region 过滤
                case DbParamtersEnum.Filter:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShare_Filter";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@SQLEx";
                    // e.g. ShareID 15 with SQLEx null gives " And
                    // Tb_HSPR_MaintShare.ShareID='15'".
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
                    #region 取最大号
                case DbParamtersEnum.GetMaxNum:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShare_GetMaxNum";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID is named here, but its parameter is added only in the shared block
                    // below.
                    oParam.ProcParamters = "@CommID,@SQLEx";
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
                    #region 取维修编号
                // Unlike GetMaxNum, this case builds no condition string, so only the CommID set
                // on Item narrows the call.
                case DbParamtersEnum.GetMaxNumComm:
                    //存储过程赋值
                    oParam.CommandText = "Proc_MaintShareSign_GetMaxNum";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only CommID is named, though all 32 field parameters are still added.
                    oParam.ProcParamters = "@CommID";
                    break;                                            
                    #endregion

            }

            //数据表参数赋值
            oParam.Add("ShareID", Item.ShareID, SqlDbType.BigInt);
            // Runs for every operation kind, so the returned object always holds all 32 fields.
            oParam.Add("CommID", Item.CommID, SqlDbType.Int);
            oParam.Add("AcceptanceAdvice", Item.AcceptanceAdvice, 200);
            oParam.Add("IsHandling", Item.IsHandling, SqlDbType.SmallInt);
            oParam.Add("IsReply", Item.IsReply, SqlDbType.SmallInt);
            oParam.Add("IsMediation", Item.IsMediation, SqlDbType.SmallInt);
            oParam.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            oParam.Add("MaintSign", Item.MaintSign, 50);
            oParam.Add("MaintSector", Item.MaintSector, 50);
            oParam.Add("MaintMan", Item.MaintMan, 50);
            // The five dates (MaintDate, AcceptDate, AppoMentDate, DispDate and the two work dates
            // share this type) are typed DateTime; the Is flags are SmallInt and the hours and
            // fees Decimal.
            oParam.Add("MaintDate", Item.MaintDate, SqlDbType.DateTime);
            oParam.Add("MaintPhone", Item.MaintPhone, 50);
            oParam.Add("MaintItem", Item.MaintItem, 50);
            oParam.Add("MaintContent", Item.MaintContent, 200);
            oParam.Add("AcceptMan", Item.AcceptMan, 50);
            oParam.Add("AcceptDate", Item.AcceptDate, SqlDbType.DateTime);
            oParam.Add("AppoMentDate", Item.AppoMentDate, SqlDbType.DateTime);
            oParam.Add("DispDate", Item.DispDate, SqlDbType.DateTime);
            oParam.Add("DispMan", Item.DispMan, 50);
            oParam.Add("MaintUnit", Item.MaintUnit, 50);
            oParam.Add("UnitName", Item.UnitName, 50);
            oParam.Add("RepairSector", Item.RepairSector, 50);
            oParam.Add("RepairMan", Item.RepairMan, 50);
            oParam.Add("ContactMan", Item.ContactMan, 50);
            oParam.Add("ContactPhone", Item.ContactPhone, 50);
            oParam.Add("MainStartDate", Item.MainStartDate, SqlDbType.DateTime);
            oParam.Add("MainEndDate", Item.MainEndDate, SqlDbType.DateTime);
            oParam.Add("IsRework", Item.IsRework, SqlDbType.SmallInt);
            oParam.Add("WorkHour", Item.WorkHour, SqlDbType.Decimal);
            oParam.Add("ManualFee", Item.ManualFee, SqlDbType.Decimal);
            oParam.Add("MaterialFee", Item.MaterialFee, SqlDbType.Decimal);
            oParam.Add("SatisState", Item.SatisState, 50);
            return oParam;
        }

        /// <summary>
        /// 获取过滤的字段条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder oSQL = new StringBuilder("");
            // ShareID 0 counts as no key, so no condition is added.
            if (mItem.ShareID != 0)
            {
                // The column carries its table name and the value is quoted.
                oSQL.Append(" And Tb_HSPR_MaintShare.ShareID='" + mItem.ShareID.ToString() + "'");
            }
            if ((mItem.SQLEx != null))
            {
                // Appended after the key condition as it stands; e.g. ShareID 15 and SQLEx " And
                // CommID=3" give " And Tb_HSPR_MaintShare.ShareID='15' And CommID=3".
                oSQL.Append(mItem.SQLEx.ToString());
            }
            return oSQL.ToString();
        }

    }
}
