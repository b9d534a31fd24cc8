/*
 * Business wrapper for comPerDY records over one shared IcomPerDY data-access object, plus two
 * helpers. checkUsersearch counts the user's existing rows through getSearchNum. It allows another
 * only when userHelp.checkURole accepts the roles and the count is below addscount. getDYZQ turns
 * a stored period code into its Chinese display label.
 */
using System;
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// comPerDY
	/// </summary>
	public class comPerDY
	{
		private static IcomPerDY dal = DataAccess.CreatecomPerDY();
        /// <summary>
        /// Limit used by checkUsersearch: with 5, a user who already has 0 to 4 rows passes and one
        /// with 5 or more is refused.
        /// </summary>
        private const int addscount = 5;
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iPerDYID)
		{
			return dal.Exists(iPerDYID);
		}
        /// <summary>
        ///只搜一次
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int getSearchNum(Guid userid)
        {
            // Counts every comPerDY row whose UserId equals the given Guid, written in its default
            // hyphenated form inside quotes.
            string strWhere = " where UserId='" + userid + "'";
            return dal.GetListCount(strWhere);
        }
        public bool checkUsersearch(Guid userid, string[] rolestmp)
        {
            bool myreturn = false;
            // The count is fetched before the role check, so the query runs even for users who
            // then fail it.
            int nSearchNum = this.getSearchNum(userid);
            userHelp myuserHelp = new userHelp();
          
            // If checkURole returns false the result stays false whatever the count.
            if (myuserHelp.checkURole(hashTablev.getComSupUser(), rolestmp))
            {
                if (nSearchNum < addscount)
                {
                    myreturn = true;
                }
            }

            return myreturn;
        }
        /// <summary>
        /// 总数
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
		public int GetListCount(string strWhere)
		{
			return dal.GetListCount(strWhere);
		}
		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.comPerDY model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.comPerDY model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iPerDYID)
		{			
			dal.Delete(iPerDYID);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>

		public Model.comPerDY GetModel(int iPerDYID)
		{
			
			return dal.GetModel(iPerDYID);
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>

		public DataSet GetList(Guid userid)
		{
            string strSql = " where UserId='" + userid + "'";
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
        /// <summary>
        /// 定阅查询
        /// </summary>
        /// <returns></returns>
        public string getDYZQ(string values)
        {
            string strzwDYZQ = "";

            // Codes are matched as exact strings: "0" gives the not-subscribed label, "7" one
            // week, "14" two weeks and "30" one month. Anything else, including " 7" or null,
            // falls to the unknown label.
            switch (values)
            { 
                case "0":
                    strzwDYZQ = "未订阅";break;
                case "7":
                    strzwDYZQ = "一周"; break;
                case "14":
                    strzwDYZQ = "两周"; break;
                case "30":
                    strzwDYZQ = "一月"; break;
                default:
                    strzwDYZQ = "未知"; break;
            }
            return strzwDYZQ;
        }
	}
}
