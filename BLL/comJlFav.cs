/*
 * Business layer for comJlFav records: each method forwards to one IcomJlFav data-access object,
 * adding only the quoted UserId condition used for per-user lists.
 */
using System;
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// comJlFav
	/// </summary>
	public class comJlFav
	{
		/// <summary>
		/// Static, so every comJlFav instance shares the single data-access object created when the
		/// class is first used.
		/// </summary>
		private static IcomJlFav dal = DataAccess.CreatecomJlFav();
		public comJlFav()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iPostFavId,Guid userid)
		{
			return dal.Exists(iPostFavId,userid);
		}

		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.comJlFav model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.comJlFav model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iPostFavId)
		{			
			dal.Delete(iPostFavId);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
		public Model.comJlFav GetModel(int iPostFavId)
		{
			
			return dal.GetModel(iPostFavId);
		}


	

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(Guid userid)
		{
            string strSql=" where UserId='"+userid+"'";
			return dal.GetList(strSql);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty condition, so the list is requested with no where clause from this
			// class.
			return dal.GetList("");
		}
	
	}
}
