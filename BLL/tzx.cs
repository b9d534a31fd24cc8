/*
 * Business layer for tzx records that forwards every call, with its arguments unchanged, to one
 * static Itzx data-access object shared by all instances.
 */
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// tzx
	/// </summary>
	public class tzx
	{
		private static Itzx dal = DataAccess.Createtzx();
		public tzx()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int tzid)
		{
			return dal.Exists(tzid);
		}

		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.tzx model)
		{
			// Add goes to the data layer's AddZx, not a method named Add, and returns its int
			// result.
			return dal.AddZx(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.tzx model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int tzid)
		{			
			dal.Delete(tzid);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
        public Model.tzx GetModel(int tzid)
		{
			
			return dal.GetModel(tzid);
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return dal.GetList("");
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
		{
			// Page size, page index, condition text and order type all pass through unchanged;
			// this class does not check them for range or sign.
			return dal.GetList(PageSize,PageIndex,strWhere,siOrderType);
		}
        public int GetListCount(string strWhere)
        {
            return dal.GetListCount(strWhere);
        }

	}
}
