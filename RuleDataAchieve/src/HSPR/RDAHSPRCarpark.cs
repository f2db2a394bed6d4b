/*
 * Builds the stored-procedure call for one car park record held in Item, keyed by CarparkID.
 * SQLParamters picks the procedure name and comma-separated parameter-name list for the requested
 * operation, then adds all eight fields of Item as parameters in every case. Filter and GetMaxNum
 * also add a SQLEx fragment from GetFilterFields, made from CarparkID and the record's own SQLEx
 * value. Item has to be filled before SQLParamters is called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRCarpark
    {

        private TbHSPRCarpark mItem;
        /// <summary>
        /// The constructor gives Item an empty record, so field reads never start from an
        /// unassigned Item.
        /// </summary>
        public RDAHSPRCarpark()
        {
            Item = new TbHSPRCarpark();
        }

        /// <summary>
        /// Whatever record Item holds when SQLParamters runs supplies every value.
        /// </summary>
        public TbHSPRCarpark Item
        {
            set
            {
                mItem = value;
            }

            get
            {
                return mItem;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string Sqlex = "";
            switch (Type)
            {
                // Insert and Update carry the same list, both starting with @CarparkID, so the
                // caller supplies the key on insert too.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_Carpark_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@CarparkID,@CommID,@CarparkName,@CarparkPosition,@BangDao_ParkCode,@BangDao_areaId,@KeTuo_ParkCode,@KeTuo_areaId";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_Carpark_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@CarparkID,@CommID,@CarparkName,@CarparkPosition,@BangDao_ParkCode,@BangDao_areaId,@KeTuo_ParkCode,@KeTuo_areaId";
                    break;
                // Delete is keyed by @CarparkID alone.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_Carpark_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CarparkID";
                    break;
                // Filter sends only SQLEx; CarparkID 4 with no SQLEx gives " And CarparkID='4'".
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_Carpark_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                // GetMaxNum names @CommID before @SQLEx and reuses the same filter fragment, so
                // CommID and the CarparkID/SQLEx filter both reach that procedure.
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_HSPR_Carpark_GetMaxNum";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommID,@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                     break;
                case DbParamtersEnum.UpdateState:
                    break;

            }
             // All fields are added after the switch in every case; the name list set above marks
             // which the chosen procedure takes.
             Paramters.Add("CarparkID", Item.CarparkID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("CarparkName", Item.CarparkName, 30);
            Paramters.Add("CarparkPosition", Item.CarparkPosition, 50);
            // The four BangDao and KeTuo fields are added with only a name and value, so the
            // two-argument Add overload decides their type and size.
            Paramters.Add("BangDao_ParkCode", Item.BangDao_ParkCode);
            Paramters.Add("BangDao_areaId", Item.BangDao_areaId);
            Paramters.Add("KeTuo_ParkCode", Item.KeTuo_ParkCode);
            Paramters.Add("KeTuo_areaId", Item.KeTuo_areaId);
            return Paramters;
        }

        /// <summary>
        /// Gives an empty string when CarparkID is 0 and SQLEx is null; SQLEx is appended unchanged
        /// after the key condition and needs its own leading " And ".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Build = new StringBuilder("");
            if (mItem.CarparkID != 0)
                Build.Append(" And CarparkID='" + mItem.CarparkID + "'") ;
            if (mItem.SQLEx != null)
                Build.Append(mItem.SQLEx.ToString());


            return Build.ToString();
        }
    }
}
