/*
 * Business wrapper for perEdu records that forwards to one shared IperEdu data-access object.
 * ijlEDUcount and GetList(string) build a where clause on iJLId from an integer, so that filter
 * only ever holds digits.
 */
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// perEdu
	/// </summary>
	public class perEdu
	{
		private static IperEdu dal = DataAccess.CreateperEdu();
		public perEdu()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iEduID)
		{
			return dal.Exists(iEduID);
		}
        /// <summary>
		/// 得到该简历的数据总条数
		/// </summary>
		public int ijlEDUcount(int vcjlid)
		{
            // For example, ijlEDUcount(7) counts with the clause " where iJLId=7".
            string strwhere = " where iJLId="+vcjlid.ToString();
			return dal.GetListCount(strwhere);
		}
		public int GetListCount(string strWhere)
		{
			return dal.GetListCount(strWhere);
		}

		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.perEdu model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.perEdu model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iJLId)
		{			
			dal.Delete(iJLId);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
		public Model.perEdu GetModel(int iEduID)
		{
			
			return dal.GetModel(iEduID);
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(string vctjlid)
		{
            int ijlid;
            // The TryParse result is not checked. Text that is not an integer leaves ijlid at 0,
            // so "abc" queries iJLId=0 instead of throwing.
            int.TryParse(vctjlid, out ijlid);
            string strSql=" where iJLId="+ijlid.ToString();
			return dal.GetList(strSql);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetAllList()
		{
			// An empty filter returns every row.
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
