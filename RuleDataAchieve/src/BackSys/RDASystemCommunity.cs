/*
 * Maps a community record, covering registration, location, login and contact fields, onto
 * stored-procedure parameters. A caller sets Item, then calls SQLParamters with an operation. The
 * switch fixes the procedure name and its argument list. Afterwards all 29 fields of Item are
 * added as parameters, whatever the operation. For Filter, GetFilterFields first builds the SQLEx
 * condition text from CommCode and Item.SQLEx. The record is keyed by CommCode, which both Delete
 * and the filter use.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemCommunity
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemCommunity mItem;

        public RDASystemCommunity()
        {
            // Gives SQLParamters an empty record to read until a caller assigns one.
            Item = new DBComTables.BackSys.TbSystemCommunity();
        }

        public DBComTables.BackSys.TbSystemCommunity Item
        {
            get
            {
                return (mItem);
            }
            set
            {
                mItem = value;
            }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLExStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters DbPars = new KernelDev.DataAccess.DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        DbPars.CommandText = "Proc_System_Community_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // The list follows the order of the Add calls below. Update repeats it, so
                        // adding a column means changing both strings and adding a matching Add
                        // call.
                        DbPars.ProcParamters = "@CommCode,@CommID,@RegType,@RegMode,@CommName,@CommShortName,@ProvinceID,@CityID,@BoroughID,@StreetID,@GateSign,@CommSpell,@LoginCode,@LoginPassWD,@PwdQuestion,@PwdAnswer,@CommAddress,@CommPost,@CommDeputy,@CommLinkMan,@CommMobileTel,@CommWorkedTel,@CommFax,@CommEmail,@CommWeb,@SysVersion,@RegDate,@IsDelete,@SynchFlag";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_Community_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@CommCode,@CommID,@RegType,@RegMode,@CommName,@CommShortName,@ProvinceID,@CityID,@BoroughID,@StreetID,@GateSign,@CommSpell,@LoginCode,@LoginPassWD,@PwdQuestion,@PwdAnswer,@CommAddress,@CommPost,@CommDeputy,@CommLinkMan,@CommMobileTel,@CommWorkedTel,@CommFax,@CommEmail,@CommWeb,@SysVersion,@RegDate,@IsDelete,@SynchFlag";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_Community_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Delete passes only the CommCode key; the other 28 parameters are still
                        // added but not listed.
                        DbPars.ProcParamters = "@CommCode";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_Community_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // SQLEx is sized 1000 and added before the field parameters.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // CommCode is sent as a UniqueIdentifier, while the filter text quotes its string
            // form.
            DbPars.Add("CommCode", Item.CommCode, System.Data.SqlDbType.UniqueIdentifier);
            DbPars.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            DbPars.Add("RegType", Item.RegType, System.Data.SqlDbType.SmallInt);
            DbPars.Add("RegMode", Item.RegMode, System.Data.SqlDbType.SmallInt);
            // String fields from here pass a length (50 for CommName, 20 for CommShortName)
            // instead of an SqlDbType.
            DbPars.Add("CommName", Item.CommName, 50);
            DbPars.Add("CommShortName", Item.CommShortName, 20);
            DbPars.Add("ProvinceID", Item.ProvinceID, System.Data.SqlDbType.Int);
            DbPars.Add("CityID", Item.CityID, System.Data.SqlDbType.Int);
            DbPars.Add("BoroughID", Item.BoroughID, System.Data.SqlDbType.Int);
            DbPars.Add("StreetID", Item.StreetID, System.Data.SqlDbType.Int);
            DbPars.Add("GateSign", Item.GateSign, 20);
            DbPars.Add("CommSpell", Item.CommSpell, 20);
            DbPars.Add("LoginCode", Item.LoginCode, 50);
            DbPars.Add("LoginPassWD", Item.LoginPassWD, 30);
            DbPars.Add("PwdQuestion", Item.PwdQuestion, 50);
            DbPars.Add("PwdAnswer", Item.PwdAnswer, 30);
            DbPars.Add("CommAddress", Item.CommAddress, 50);
            DbPars.Add("CommPost", Item.CommPost, 10);
            DbPars.Add("CommDeputy", Item.CommDeputy, 20);
            DbPars.Add("CommLinkMan", Item.CommLinkMan, 20);
            DbPars.Add("CommMobileTel", Item.CommMobileTel, 20);
            DbPars.Add("CommWorkedTel", Item.CommWorkedTel, 50);
            DbPars.Add("CommFax", Item.CommFax, 20);
            DbPars.Add("CommEmail", Item.CommEmail, 50);
            DbPars.Add("CommWeb", Item.CommWeb, 50);
            DbPars.Add("SysVersion", Item.SysVersion, 20);
            // RegDate is the only DateTime field. IsDelete and SynchFlag go as SmallInt, like
            // RegType and RegMode.
            DbPars.Add("RegDate", Item.RegDate, System.Data.SqlDbType.DateTime);
            DbPars.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            DbPars.Add("SynchFlag", Item.SynchFlag, System.Data.SqlDbType.SmallInt);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // When CommCode is not null, its string form is quoted into " And CommCode='...'"; a
            // null CommCode leaves only the SQLEx text.
            if ((mItem.CommCode != null)) { FilterSQLExStr.Append(" And CommCode='" + mItem.CommCode.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // Caller conditions are appended after the key clause unchanged.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
