/*
 * Business layer for comJlApply records that forwards each call to an IcomJlApply instance made by
 * DataAccess, adding only the SQL condition text for per-user lists.
 */
using System;
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// comJlApply
	/// </summary>
	public class comJlApply
	{
		private readonly IcomJlApply dal = DataAccess.CreatecomJlApply();
		public comJlApply()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iApplyId)
		{
			return dal.Exists(iApplyId);
		}
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iApplyId, Guid userid)
        {
            return dal.Exists(iApplyId, userid);
        }
		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.comJlApply model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.comJlApply model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iApplyId)
		{			
			dal.Delete(iApplyId);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
		public Model.comJlApply GetModel(int iApplyId)
		{
			
			return dal.GetModel(iApplyId);
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(Guid userid)
		{
            // The Guid is written in its default hyphenated form between single quotes, so the
            // data layer receives the clause text " where UserId=" followed by that quoted Guid.
            string strSql=" where UserId='"+userid+"'";
			return dal.GetList(strSql);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// An empty condition string is passed, so this class adds no where clause.
			return dal.GetList("");
		}
	
	}
}
