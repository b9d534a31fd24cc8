/*
 * Wraps the IcardNo data layer for card records and adds the card redemption step. Most methods
 * pass their arguments straight to one shared data-access object. Exists(card, password, user)
 * works in a fixed order: it hashes the password with SHA1, looks the card up, and pushes the
 * card's date. It then refuses a card already linked in fzUserCard, or else adds a user-card row
 * dated getCardDataPriod months ahead and puts the user into a role. Any exception during those
 * steps makes it return false.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// cardNo
	/// </summary>
	public class cardNo
	{
		/// <summary>
		/// Built once by DataAccess and held in a static field, so every cardNo instance and every
		/// request uses this same data-layer object.
		/// </summary>
		private static IcardNo dal=DataAccess.CreatecardNo();
		public cardNo()
		{}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string vcCardNo)
		{
			return dal.Exists(vcCardNo);
		}
        /// <summary>
        /// 验证卡号和密码，并为用户加卡
        /// </summary>
        public Boolean Exists(string vcCardNo, String cardPwd,Guid userId)
        {
            // The data layer is queried with the SHA1 hash, so stored card passwords are compared
            // in that hashed form; the plain text is not used after this line.
            cardPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(cardPwd, "SHA1");
            // A positive result counts as a match and is also the value handed to
            // fzUserCard.Exists below; zero or less skips straight to the false return.
            int cardexist = dal.Exists(vcCardNo, cardPwd);
            //卡号存在
            if (cardexist > 0)
            {
                try { 
                //修改到期时间,这里这是默认每张卡正确输入的设置为往上有效期12 months
                this.updateCardDate(System.DateTime.Now,vcCardNo);
             
                fzUserCard myfzUserCard=new fzUserCard();
                // If that value is already linked, the method returns false before any user-card
                // row or role is added, though the card date has already been updated.
                if (myfzUserCard.Exists(cardexist))
                {
                    cardexist = 0;
                    return false;
                }
                fzUserCard MyfzUserCard = new fzUserCard();
                Model.fzUserCard MyMfzUserCard = new Model.fzUserCard();
                MyMfzUserCard.iCardId = Convert.ToInt32(dal.GetCardId(vcCardNo));
                MyMfzUserCard.UserId = userId;
                // With getCardDataPriod fixed at 12, the expiry is exactly twelve months from now.
                // AddMonths keeps the day of the month where it can and clamps to the month's last
                // day otherwise.
                MyMfzUserCard.dateCarddate = System.DateTime.Now.AddMonths(this.getCardDataPriod(MyMfzUserCard.iCardId));
                //增持一条卡纪录
                MyfzUserCard.Add(MyMfzUserCard);

                // Membership.GetUser returns null for an unknown id, so the next line throws and
                // the catch turns that into a false return.
                System.Web.Security.MembershipUser myUsertmp = System.Web.Security.Membership.GetUser(userId);

                System.Web.Security.Roles.AddUserToRole(myUsertmp.UserName, userHelp.loginuser("comcommonmem"));
                
                }
                catch 
                { 
                // Any exception in the steps above is caught here and only changes the result to
                // false.
                cardexist = 0;
                }
            }
            if ( cardexist > 0)
                return true;
            else
                return false; 
        }
        //更新用卡到期日:=分两种情况一种无效卡用户强制更新为现在-说明如果是买卡(手动修改数据库)，则查询记录大于零，如果是批量生成卡的则会查询记录都小于等于零
        public void updateCardDate(DateTime shortDate, String vcCardNo)
        {
            dal.updateCardDate(shortDate, vcCardNo);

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
		public int Add(Model.cardNo model)
		{
			return dal.Add(model);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.cardNo model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iCardId)
		{			
			dal.Delete(iCardId);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
		public Model.cardNo GetModel(int iCardId)
		{
			
			return dal.GetModel(iCardId);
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
            // An empty filter string asks the data layer for every row.
            return dal.GetList("");
        }
        /// <summary>
        /// 返回对象实体
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public IList<Model.cardNo> GetListF(string strWhere)
        {
            return dal.GetListF(strWhere);
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
		{
			return dal.GetList(PageSize,PageIndex,strWhere,siOrderType);
		}

        /// <summary>
        /// Always returns 12 whatever iCardId is, so every redeemed card gets twelve months.
        /// </summary>
        public int getCardDataPriod(int iCardId)
        {
            //此程序默认为升卡后周期为一年
            return 12; 
        }
	}
}
