/*
 * Business wrapper for chat log records that forwards each call to one shared Ichatlog data-access
 * object from DataAccess. Only GetList(Guid) adds logic: it builds a where clause on comuserid
 * from the user id before querying. The paged GetList takes a caller-built filter as is.
 */
using System;
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// chatlog
	/// </summary>
	public class chatlog
	{
		/// <summary>
		/// Static, so all chatlog instances share the one data-layer object.
		/// </summary>
		private static Ichatlog dal = DataAccess.Createchatlog();
		public chatlog()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int intchatlog)
		{
			return dal.Exists(intchatlog);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int intchatlog, Guid userid)
        {
            return dal.Exists(intchatlog, userid);
        }
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(Guid uid, Guid userid)
		{
			// Argument order is kept as given; the interface names these userid then tuserid.
			return dal.Exists(uid, userid);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.chatlog model)
		{
			return dal.Add(model);
		}

		

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int intchatlog)
		{
			
			dal.Delete(intchatlog);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.chatlog GetModel(int intchatlog)
		{
			
			return dal.GetModel(intchatlog);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.chatlog GetModel(Guid id1, Guid id2)
        {

            return dal.GetModel(id1,id2);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.chatlog model)
        {
            dal.Update(model);
        }

        public void Update2(Model.chatlog model)
        {
            dal.Update2(model);
        }


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(Guid userid)
        {
            // The Guid is written in its default hyphenated 36-character form between quotes.
            string strSql = " where comuserid='" + userid + "'";
			return dal.GetList(strSql);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// An empty filter means no condition, so every row comes back.
			return dal.GetList("");
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
		{
			return dal.GetList(PageSize,PageIndex,strWhere,siOrderType);
		}
		
	}
}
