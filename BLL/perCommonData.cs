/*
 * Business access to personal profile records, passing each call to a data-layer object that the
 * factory creates once and that every instance shares. Add is the only method with logic of its
 * own: after the insert it gives the new record a default photo through a second data-layer call,
 * so callers get back a profile that already has an image.
 */
using System;
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂Model
using Model;
namespace BLL
{
	/// <summary>
	/// perCommonData
	/// </summary>
	public class perCommonData
	{
		/// <summary>
		/// Static, so it is created once when the class is first used and shared by every instance.
		/// </summary>
		private static IperCommonData dal=DataAccess.CreateperCommonData();
		public perCommonData()
		{}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(Guid userID)
		{
			return dal.Exists(userID);
		}
        /// <summary>
        /// 更新个人基本信息的图片
        /// </summary>
        /// <param name="myperCD"></param>
        public void updatePhotoPer(Model.perCommonData myperCD)
        {
            dal.updatePhotoPer(myperCD);
        }
        /// <summary>
        /// 没有照片
        /// </summary>
        /// <param name="commonID"></param>
        /// <returns></returns>
        public byte[] showNoPic(string commonID)
        {
            return dal.showNoPic(commonID);
        }
        /// <summary>
        /// 无照片的压制方式
        /// </summary>
        /// <returns></returns>
        public byte[] showNoPic()
        {
            return dal.showNoPic();
        }
        /// <summary>
		/// 得到数据总条数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			return dal.GetListCount(strWhere);
		}

        /// <summary>
        /// 新增加的程序，初始化照片
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Model.perCommonData model)
        {
            // The insert runs first so the record exists before the photo update below; the id it
            // returns is kept and handed back unchanged.
            int mycmID= dal.Add(model);
            // These assignments change the caller's model object, so after Add it carries the
            // default photo name, type and bytes.
            model.vcPhotoName = "noPhoto.jpg";
            model.vcPhotoType = "image/pjpeg";
            // The bytes come from the parameterless showNoPic, not the overload keyed by an id.
            model.imgPhotoData = showNoPic();
        this.updatePhotoPer(model);
        return mycmID;
        }

		///<summary>
		///更新一条数据
		///</summary>
		public void Update(Model.perCommonData model)
		{
			dal.Update(model);
		}


		///<summary>
		///删除一条数据
		///</summary>
		public void Delete(int iPerCDId)
		{			
			dal.Delete(iPerCDId);
		}
	
		///<summary>
		///得到一个对象实体
		///</summary>
		public Model.perCommonData GetModel(Guid Userid)
		{
			
			return dal.GetModel(Userid);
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
			return dal.GetList(PageSize,PageIndex,strWhere,siOrderType);
		}
		

        /// <summary>
        /// 获得角色列表
        /// </summary>
		public DataSet GetListRole(int PageSize, int PageIndex, string strWhere, short siOrderType)
		{
            // The role listing and its count call the data layer's role-join methods, not the
            // plain list and count methods.
            return dal.GetListUINroles(PageSize, PageIndex, strWhere, siOrderType);
		}
        /// <summary>
        /// 得到数据总条数
        /// </summary>
        public int GetListCountRole(string strWhere)
        {
            return dal.GetListCountUINroles(strWhere);
        }
        /// <summary>
        /// Only the user name is passed; what the password becomes is decided in the data layer.
        /// </summary>
        public void updatepwd(string uname)
        {
            dal.UpdatePwd(uname);
        }
	}
}
