using System;
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// perpostapply
	/// </summary>
	public class perpostapply
	{
		private static Iperpostapply dal = DataAccess.Createperpostapply();
		public perpostapply()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ipostid,Guid userid)
		{
			return dal.Exists(ipostid,userid);
		}

        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists2(int ipostid, Guid userid)
		{
			return dal.Exists2(ipostid, userid);
		}
		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.perpostapply model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.perpostapply model)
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
		public Model.perpostapply GetModel(int iApplyId)
		{
			
			return dal.GetModel(iApplyId);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.perpostapply GetModel(int ijlid, int izpid)
		{
			
			return dal.GetModel(ijlid,izpid);
		}


	

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(Guid userid)
		{
            string strSql=" where UserId='"+userid+"'";
			return dal.GetList(strSql);
		}
        public int GetListCount(string w)
        {
            return dal.GetListCount(w);
        }

	}
}
