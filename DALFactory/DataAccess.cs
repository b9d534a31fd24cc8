/*
 * Static factory that ties each IDAL interface to its SQL Server implementation. Every Create
 * method builds a new SQLServerDAL object on each call. The BLL classes call it once from a static
 * field initializer, so each business class shares one data-access object. Switching a table to
 * another storage backend means changing the class constructed here.
 */
using IDAL;
namespace DALFactory
{
	/// <summary>
	/// 数据层工厂：为每个数据接口交出 SQLServerDAL 中的实现
	/// </summary>
	public sealed class DataAccess
	{
		/// <summary>
		/// Private constructor: the class is only used through its static methods.
		/// </summary>
		private DataAccess()
		{}

		public static IanalyzeData CreateanalyzeData()
		{
			// Nothing is cached here; two calls return two separate instances.
			return new SQLServerDAL.analyzeData();
		}
		public static IcardNo CreatecardNo()
		{
			return new SQLServerDAL.cardNo();
		}
		public static ICategory CreateCategory()
		{
			return new SQLServerDAL.Category();
		}
		public static Ichatlog Createchatlog()
		{
			return new SQLServerDAL.chatlog();
		}
		public static IcomAddZP CreatecomAddZP()
		{
			return new SQLServerDAL.comAddZP();
		}
		public static IcomCommonData CreatecomCommonData()
		{
			return new SQLServerDAL.comCommonData();
		}
		public static IcomJlApply CreatecomJlApply()
		{
			return new SQLServerDAL.comJlApply();
		}
		public static IcomJlFav CreatecomJlFav()
		{
			return new SQLServerDAL.comJlFav();
		}
		/// <summary>
		/// Used by BLL.comPerDY, whose static field keeps the single instance it needs.
		/// </summary>
		public static IcomPerDY CreatecomPerDY()
		{
			return new SQLServerDAL.comPerDY();
		}
		public static IcompostApplyH CreatecompostApplyH()
		{
			return new SQLServerDAL.compostApplyH();
		}
		public static Ifriendlink Createfriendlink()
		{
			return new SQLServerDAL.friendlink();
		}
		public static IfzUserCard CreatefzUserCard()
		{
			return new SQLServerDAL.fzUserCard();
		}
		public static Imessagereceive Createmessagereceive()
		{
			return new SQLServerDAL.messagereceive();
		}
		public static Imessagesend Createmessagesend()
		{
			return new SQLServerDAL.messagesend();
		}
		public static IperCommonData CreateperCommonData()
		{
			return new SQLServerDAL.perCommonData();
		}
		public static IperEdu CreateperEdu()
		{
			return new SQLServerDAL.perEdu();
		}
		public static Iperjl Createperjl()
		{
			return new SQLServerDAL.perjl();
		}
		public static IperJobJY CreateperJobJY()
		{
			return new SQLServerDAL.perJobJY();
		}
		public static Iperpostapply Createperpostapply()
		{
			return new SQLServerDAL.perpostapply();
		}
		public static IperPostDY CreateperPostDY()
		{
			return new SQLServerDAL.perPostDY();
		}
		public static IperPostFav CreateperPostFav()
		{
			return new SQLServerDAL.perPostFav();
		}
		public static IperreceiveNotify CreateperreceiveNotify()
		{
			return new SQLServerDAL.perreceiveNotify();
		}
		public static ITb_Column CreateTb_Column()
		{
			return new SQLServerDAL.Tb_Column();
		}
		public static Itzx Createtzx()
		{
			return new SQLServerDAL.tzx();
		}
	}
}
