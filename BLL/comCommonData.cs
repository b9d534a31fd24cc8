/*
 * Forwards existence checks, counts, inserts, updates, deletes, lookups by user and paged listing
 * for comCommonData records to a data-access object created once and shared by all instances. The
 * class adds no rules of its own.
 */
namespace BLL {

    using System;
    using System.Data;

    public class comCommonData {

        private static IDAL.IcomCommonData dal = DALFactory.DataAccess.CreatecomCommonData();
        public bool Exists(Guid UserId) {
            return dal.Exists(UserId);
        }

        #region BasicMethod
        public int GetListCount(string strWhere) {
            return dal.GetListCount(strWhere);
        }

        public int Add(Model.comCommonData model) {
            return dal.Add(model);
        }

        public void Update(Model.comCommonData model) {
            dal.Update(model);
        }

        /// <summary>
        /// Deletion is by record id, while GetModel and Exists look up by user id.
        /// </summary>
        public void Delete(int iComCDID) {
            dal.Delete(iComCDID);
        }

        public Model.comCommonData GetModel(Guid userid) {
            return dal.GetModel(userid);
        }

        public DataSet GetList(string strWhere) {
            return dal.GetList(strWhere);
        }

        public DataSet GetAllList() {
            // Empty filter, so every row is returned.
            return dal.GetList("");
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }
        #endregion BasicMethod
    }
}
