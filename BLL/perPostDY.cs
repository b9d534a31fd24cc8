/*
 * Business wrapper for perPostDY records over one shared IperPostDY data-access object, plus
 * helpers that map raw numbers onto range keys. clsalaryauto and clworkjyauto take the sorted keys
 * of a list from hashTablev and skip the first key. They parse each remaining key as a lower and
 * upper bound and return the first key whose range holds the value, else "a0-0". getDYZQ repeats
 * comPerDY's period-code-to-label mapping.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// perPostDY
	/// </summary>
	public class perPostDY
	{
		private static IperPostDY dal = DataAccess.CreateperPostDY();
		public perPostDY()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iPostDYID)
		{
			return dal.Exists(iPostDYID);
		}

		/// <summary>
		/// 得到数据总条数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			return dal.GetListCount(strWhere);
		}

		///<summary>
		///增加一条数据
		///</summary>
		public int Add(Model.perPostDY model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.perPostDY model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iPostDYID)
		{			
			dal.Delete(iPostDYID);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
		public Model.perPostDY GetModel(int iPostDYID)
		{
			
			return dal.GetModel(iPostDYID);
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(Guid userid)
		{
            // Filters on UserId, with the Guid in its default hyphenated form.
            string strSql=" where UserId='"+userid+"'";
			return dal.GetList(strSql);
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
			return dal.GetList(PageSize,PageIndex,strWhere,siOrderType);
		}

        /// <summary>
        /// 定阅查询
        /// </summary>
        /// <returns></returns>
        public string getDYZQ(string values)
        {
            string strzwDYZQ = "";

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

        /// <summary>
        /// 自动转换薪资
        /// </summary>
        /// <param name="tmpxx"></param>
        /// <returns></returns>
        public string clsalaryauto(decimal tmpxx)
        {
            //定义薪资数据
            SortedList tmpArrayList = BLL.hashTablev.yxfw();
            //获取OOO-OOO
            System.Collections.IList ilist = tmpArrayList.GetKeyList();
            // The keys are copied in the SortedList's sort order, which decides the order ranges
            // are tried in. An open-ended key has to sort after the closed ranges because it
            // reuses their lower bound.
            System.Collections.ArrayList alist =
             new System.Collections.ArrayList(ilist);
            decimal tmpnumber1 = 0;//数字前数
            decimal tmpnumber2 = 0;//数字后数
            string[] mytmpss = null;
            // Starting at 1 skips the first key entirely, so whatever range it holds is never
            // returned by this loop.
            for (int i = 1; i < alist.Count; i++)//得到个数
            {
               // Each key after the first must be one prefix character, a number, '-', then a
               // number or '+'. For a key such as "c2000-2999" this gives {"2000", "2999"}.
               mytmpss = alist[i].ToString().Substring(1).Split('-');//截取数字部分
               // A '+' marks the open-ended range, and its own lower number is not parsed:
               // tmpnumber1 still holds the lower bound of the last closed range read. With keys
               // "b1000-1999", "c2000-2999", "d3000-+", the value 5000 fails both closed ranges
               // and returns "d3000-+" because 5000 >= 2000. The value 500 fails everything and
               // falls through.
               if (mytmpss[1] != "+")
               {
                   tmpnumber1 = Convert.ToDecimal(mytmpss[0]);
                   tmpnumber2 = Convert.ToDecimal(mytmpss[1]);
                   // Both bounds are inclusive, so with ranges 1000-1999 and 2000-2999, the value
                   // 2000 lands in the second and 1999.5 in the first.
                   if (tmpxx >= tmpnumber1 && tmpxx <= tmpnumber2)
                   {
                       //找到
                       return alist[i].ToString();
                   }
               }
               else 
               {
                //上面的程序已经判断出这个区间，那么只需要大于它的区间的数值

                   if (tmpxx >= tmpnumber1)
                   {
                      return  alist[i].ToString();
                   }
               }
            }
            
              // Reached when no range matches, for example a value below every lower bound, or
              // when the list has at most one key.
              return "a0-0";
        }

        /// <summary>
        /// 署效工作经验自动转换
        /// </summary>
        /// <param name="tmpxx"></param>
        /// <returns></returns>
        public string clworkjyauto(int tmpxx)
        {
            //定义工作经验
            SortedList tmpArrayList = BLL.hashTablev.gzjy();
            // Same scan as clsalaryauto, but over the gzjy list and with bounds parsed by
            // Convert.ToInt32, so they must be whole numbers.
            System.Collections.IList ilist = tmpArrayList.GetKeyList();
            System.Collections.ArrayList alist =
             new System.Collections.ArrayList(ilist);
            int tmpnumber1 = 0;//数字前数
            int tmpnumber2 = 0;//数字后数
            string[] mytmpss = null;

            for (int i = 1; i < alist.Count; i++)//得到个数
            {
                mytmpss = alist[i].ToString().Substring(1).Split('-');//截取数字部分
                if (mytmpss[1] != "+")
                {
                    tmpnumber1 = Convert.ToInt32(mytmpss[0]);
                    tmpnumber2 = Convert.ToInt32(mytmpss[1]);
                    // Inclusive on both ends: with a range 1-3, both 1 and 3 match it.
                    if (tmpxx >= tmpnumber1 && tmpxx <= tmpnumber2)
                    {
                        //找到
                        return alist[i].ToString();
                    }
                }
                else
                {
                    //上面的程序已经判断出这个区间，那么只需要大于它的区间的数值

                    if (tmpxx >= tmpnumber1)
                    {
                        return alist[i].ToString();
                    }
                }
            }
            // Same fallback key as clsalaryauto when nothing matches.
            return "a0-0";
        }
	}
}
