/*
 * Builds the stored-procedure call description for a service-resume record held in Item.
 * SQLParamters sets the procedure and parameter-name list for Insert, Update, Delete or Filter,
 * then adds all thirty-three resume fields as values. For Filter, GetFilterFields derives SQLEx
 * from InfoID and Item.SQLEx. Because every value is read when SQLParamters runs, Item must be
 * fully filled before the call, even for Delete, which still collects all thirty-three values.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Service;
namespace RuleDataAchieve.Service
{
    /// <summary>
    /// RDAServiceResume 实体数据访问层接口实现


    /// </summary>
    public class RDAServiceResume
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbServiceResume mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAServiceResume()
        {
            // The constructor creates an empty record, so Item is never null until a caller
            // assigns null. After that, SQLParamters throws on its first member read.
            this.Item = new TbServiceResume();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbServiceResume Item
        {
            set
            {
                this.mItem = value;
            }
            get
            {
                return this.mItem;
            }
        }

        /// <summary>
        /// 执行方式


        /// </summary>
        /// <param name="Type">执行方式枚举</param>
        /// <returns>执行参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Sbsql = new StringBuilder("");

            DbParamters dbParam = new DbParamters();
            string SqlFilter = "";
            // Insert and Update share one thirty-three-name list whose order matches the Adds
            // after the switch. Delete names only @InfoID. GetMaxNum has no case, so it leaves
            // CommandText unset, like UpdateState.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        // Adding a resume field means changing the Insert list, the Update list
                        // and the Adds below together, keeping the same order.
                        dbParam.CommandText = "Proc_Service_Resume_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@ContactName,@ContactPhoto,@Sex,@BirthDate,@Stature,@Seeing,@Diploma,@Specialty,@Language,@WorkTime,@ToStationDate,@Province,@City,@Address,@Post,@Tel,@HandSet,@Email,@Web,@WorkProvince,@WorkCity,@WorkKind,@Position,@Laborage,@WorkExperience,@TeachExperience,@Certificate,@Appraise,@Remark,@RegPassword,@IsAuditing,@IssueDate";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_Service_Resume_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@ContactName,@ContactPhoto,@Sex,@BirthDate,@Stature,@Seeing,@Diploma,@Specialty,@Language,@WorkTime,@ToStationDate,@Province,@City,@Address,@Post,@Tel,@HandSet,@Email,@Web,@WorkProvince,@WorkCity,@WorkKind,@Position,@Laborage,@WorkExperience,@TeachExperience,@Certificate,@Appraise,@Remark,@RegPassword,@IsAuditing,@IssueDate";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_Service_Resume_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_Service_Resume_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@SQLEx";
                        // The SQLEx value is taken from Item at this point, ahead of the field
                        // values added below.
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                // UpdateState yields the values without a procedure name.
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // All thirty-three values are added for every Type.
            dbParam.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            dbParam.Add("ContactName", Item.ContactName, 20);
            dbParam.Add("ContactPhoto", Item.ContactPhoto, 50);
            // Sex and Stature are the shortest text fields, with length 5 each.
            dbParam.Add("Sex", Item.Sex, 5);
            // BirthDate, ToStationDate and IssueDate are the three values typed DateTime.
            dbParam.Add("BirthDate", Item.BirthDate, System.Data.SqlDbType.DateTime);
            dbParam.Add("Stature", Item.Stature, 5);
            dbParam.Add("Seeing", Item.Seeing, 10);
            dbParam.Add("Diploma", Item.Diploma, 20);
            dbParam.Add("Specialty", Item.Specialty, 20);
            dbParam.Add("Language", Item.Language, 20);
            dbParam.Add("WorkTime", Item.WorkTime, 10);
            dbParam.Add("ToStationDate", Item.ToStationDate, System.Data.SqlDbType.DateTime);
            dbParam.Add("Province", Item.Province, 20);
            dbParam.Add("City", Item.City, 20);
            dbParam.Add("Address", Item.Address, 100);
            dbParam.Add("Post", Item.Post, 10);
            dbParam.Add("Tel", Item.Tel, 20);
            dbParam.Add("HandSet", Item.HandSet, 20);
            dbParam.Add("Email", Item.Email, 50);
            dbParam.Add("Web", Item.Web, 50);
            dbParam.Add("WorkProvince", Item.WorkProvince, 20);
            dbParam.Add("WorkCity", Item.WorkCity, 20);
            dbParam.Add("WorkKind", Item.WorkKind, 10);
            dbParam.Add("Position", Item.Position, 20);
            // Laborage is typed BigInt, the only numeric field besides InfoID.
            dbParam.Add("Laborage", Item.Laborage, System.Data.SqlDbType.BigInt);
            // WorkExperience, TeachExperience, Certificate, Appraise and Remark are passed as
            // NText, with no length given.
            dbParam.Add("WorkExperience", Item.WorkExperience, System.Data.SqlDbType.NText);
            dbParam.Add("TeachExperience", Item.TeachExperience, System.Data.SqlDbType.NText);
            dbParam.Add("Certificate", Item.Certificate, System.Data.SqlDbType.NText);
            dbParam.Add("Appraise", Item.Appraise, System.Data.SqlDbType.NText);
            dbParam.Add("Remark", Item.Remark, System.Data.SqlDbType.NText);
            dbParam.Add("RegPassword", Item.RegPassword, 20);
            // IsAuditing is typed NChar, like the matching field in the requirement record.
            dbParam.Add("IsAuditing", Item.IsAuditing, System.Data.SqlDbType.NChar);
            dbParam.Add("IssueDate", Item.IssueDate, System.Data.SqlDbType.DateTime);
            return dbParam;
        }

        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // InfoID 0 is treated as "no id", so no clause is added for it.
            if (mItem.InfoID != 0)
            {
                // The id is quoted inside the fragment. InfoID 3 gives " And InfoID='3'".
                Sbsql.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }


            // SQLEx is appended verbatim after the id clause.
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // Returns an empty string when InfoID is 0 and SQLEx is null.
            return Sbsql.ToString();
        }
    }
}
