/*
 * Maps a temporarily saved certificate entity to stored-procedure parameters. Unlike the permanent
 * certificate, each row carries its own KeyId, plus a RandCode and the certificate InfoId.
 * SQLParamters picks the procedure and name list per operation and then adds all nine fields in
 * every case. GetFilterFields narrows a filter by RandCode rather than by KeyId, so one filter can
 * return every row sharing that code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
	/// <summary>
	///临时保存个人证件;index:KeyId
	/// </summary>
	public class RDAPersonnelCertificateTemp
	{

		 /// <summary>
		 /// Shared by Item and GetFilterFields. It is replaced with a new entity in the
		 /// constructor.
		 /// </summary>
		 private DBComTables.Personnel.TbPersonnelCertificateTemp mItem = null;


		public RDAPersonnelCertificateTemp()
		{
			Item = new DBComTables.Personnel.TbPersonnelCertificateTemp();
		}
		/// <summary>
		/// 临时保存个人证件实体
		/// </summary>
         public TbPersonnelCertificateTemp Item
		{
            get { return mItem; }
			set { mItem = value; }
		}

		/// <summary>
		/// 得到SQL参数对象
		/// </summary>
		/// <param name="Type">SQL操作类型枚举</param>
		/// <returns>SQL参数对象</returns>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sb = new StringBuilder(@"");
			DbParamters p = new DbParamters();
			string attr = "";

			switch (Type)
			{
				//添加
				case DbParamtersEnum.Insert:
					{
						p.CommandText = "Proc_Personnel_CertificateTemp_Insert";
						p.CommandType = CommandType.StoredProcedure;
						// Insert leaves @KeyId out of its list, though the KeyId parameter is
						// still added after the switch. RandCode and InfoId come first.
						p.ProcParamters = "@RandCode,@InfoId,@UserFilesCode,@CertificateCode,@CertificateName,@SignDate,@CheckDate,@CouldUseDate";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_CertificateTemp_Update";
						p.CommandType = CommandType.StoredProcedure;
						// Update names KeyId first to pick the row, followed by the same fields
						// Insert sends.
						p.ProcParamters = "@KeyId,@RandCode,@InfoId,@UserFilesCode,@CertificateCode,@CertificateName,@SignDate,@CheckDate,@CouldUseDate";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_CertificateTemp_Delete";
						p.CommandType = CommandType.StoredProcedure;
						// Delete removes one temporary row by KeyId, not all rows with a RandCode.
						p.ProcParamters = "@KeyId";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_CertificateTemp_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						// Built from the current Item, so RandCode and SQLEx must be set before
						// this call.
						attr = this.GetFilterFields();
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					// UpdateState only leaves the command unset.
					break;

			}
			//临时个人证件ID
			p.Add("KeyId",Item.KeyId,SqlDbType.BigInt);
			//产生的唯一编号
			p.Add("RandCode",Item.RandCode,SqlDbType.UniqueIdentifier);
			//个人证件ID
			p.Add("InfoId",Item.InfoId,SqlDbType.BigInt);
			//编号
			p.Add("UserFilesCode",Item.UserFilesCode,20);
			//证件编码
			p.Add("CertificateCode",Item.CertificateCode,50);
			//证件名称
			p.Add("CertificateName",Item.CertificateName,50);
			//领取日期
			p.Add("SignDate",Item.SignDate,SqlDbType.DateTime);
			//年检日期
			p.Add("CheckDate",Item.CheckDate,200);
			//有效日期
			p.Add("CouldUseDate",Item.CouldUseDate,SqlDbType.DateTime);
			// KeyId and InfoId go as BigInt, RandCode as UniqueIdentifier, and the two fixed dates
			// as DateTime. CheckDate uses the numeric overload with 200.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//产生的唯一编号
			if (mItem.RandCode!= null)
			{
			    // The RandCode condition is qualified with the table name: " And
			    // Tb_Personnel_CertificateTemp.RandCode='<guid text>'".
			    sb.Append(" And Tb_Personnel_CertificateTemp.RandCode='" + mItem.RandCode.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// Extra SQLEx text is appended after the RandCode condition. If neither applies,
				// the filter text is empty.
				sb.Append(mItem.SQLEx.ToString());
			}
			return sb.ToString();
		}
     }
}
