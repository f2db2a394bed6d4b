/*
 * Builds stored-procedure commands for the discipline-record table from the entity held in Item.
 * SQLParamters chooses the procedure and its comma-separated argument names for the command type,
 * then always adds a parameter for each entity column. Filter and GetMaxNum also add an SQLEx
 * string that GetFilterFields builds from the DisLID key and the entity's SQLEx text. Values are
 * read at call time, so the entity must be filled first.
 */
using System;
using System.Data;

using KernelDev.DataAccess;

namespace RuleDataAchieve.Hostel 
{
    //* 住宿登记违纪录入的数据访问
    //* 表Hostel_Discipline

    public class RDAHostelDiscipline
    {

        /// <summary>
        /// Replaced as a whole through Item; the constructor makes sure it is not null at the
        /// start.
        /// </summary>
        private DBComTables.Hostel.TbHostelDiscipline mItem;//数据表对象
    
        //** 构造函数

        public RDAHostelDiscipline()
        {
            Item = new DBComTables.Hostel.TbHostelDiscipline();
        }        
        
        //** 数据对象属性

        public DBComTables.Hostel.TbHostelDiscipline Item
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
        
        //** 数据命令参数对象
        //Type:数据命令类别
        
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            
            KernelDev.DataAccess.DbParamters SQLParams = new KernelDev.DataAccess.DbParamters();

            string lvSQLEx = "";

            switch (Type)
            {
                #region 添加数据

                case DbParamtersEnum.Insert:

                    SQLParams.CommandText = "Proc_Hostel_Discipline_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Insert names ten arguments, @IsDelete included.
                    SQLParams.ProcParamters = "@DisLID,@CommID,@BedID,@CustID,@RoomID,@DisID,@DisDate,@DisUserCode,@DisMemo,@IsDelete";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_Hostel_Discipline_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Update names the same arguments as Insert except @IsDelete.
                    SQLParams.ProcParamters = "@DisLID,@CommID,@BedID,@CustID,@RoomID,@DisID,@DisDate,@DisUserCode,@DisMemo";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_Hostel_Discipline_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Delete needs only the DisLID key.
                    SQLParams.ProcParamters = "@DisLID";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_Hostel_Discipline_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 获取序号

                // GetMaxNum names @CommID and @SQLEx, and its SQLEx value is the same filter text
                // Filter sends, so a DisLID or SQLEx set on the entity reaches this procedure too.
                case DbParamtersEnum.GetMaxNum:

                    SQLParams.CommandText = "Proc_Hostel_Discipline_GetMaxNum";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    SQLParams.ProcParamters = "@CommID,@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 更新数据的状态

                // UpdateState sets no procedure; only the common parameter list below is filled.
                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            // Every column is added for each command type: ids as BigInt, CommID as Int, the flag
            // as SmallInt, and text with a size argument (20 for DisUserCode, 50 for DisMemo).
            SQLParams.Add("DisLID",mItem.DisLID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CommID",mItem.CommID,System.Data.SqlDbType.Int);
            SQLParams.Add("BedID",mItem.BedID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CustID",mItem.CustID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("RoomID",mItem.RoomID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("DisID",mItem.DisID,System.Data.SqlDbType.BigInt);
            // DisDate is the entity's raw string, passed with SqlDbType.DateTime.
            SQLParams.Add("DisDate",mItem.DisDate,System.Data.SqlDbType.DateTime);
            SQLParams.Add("DisUserCode",mItem.DisUserCode,20);
            SQLParams.Add("DisMemo",mItem.DisMemo,50);
            SQLParams.Add("IsDelete",mItem.IsDelete,System.Data.SqlDbType.SmallInt);

            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // The key is quoted: DisLID 7 gives " And DisLID='7'", and SQLEx is appended directly
            // after it, so a second condition in SQLEx needs its own leading " And".
            if (mItem.DisLID != 0)
            {
                sb.Append(" And DisLID='" + mItem.DisLID.ToString() + "'");
            }

            // With DisLID 0 and SQLEx null or empty the method returns an empty string.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
