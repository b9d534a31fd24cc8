/*
 * Thin pass-through for friendlink records. Each instance builds its own data-access object
 * through the factory and forwards existence checks, inserts, updates, deletes, lookups, filtered
 * or paged lists and counts unchanged.
 */
namespace BLL {
    using System.Data;

    public class friendlink {
        private readonly IDAL.Ifriendlink dal = DALFactory.DataAccess.Createfriendlink();
        #region BasicMethod

        public bool Exists(int flid) {
            return dal.Exists(flid);
        }

        public int Add(Model.friendlink model) {
            return dal.Add(model);
        }

        public void Update(Model.friendlink model) {
            dal.Update(model);
        }

        public void Delete(int flid) {
            dal.Delete(flid);
        }

        public Model.friendlink GetModel(int flid) {
            return dal.GetModel(flid);
        }


        public DataSet GetList(string strWhere) {
            return dal.GetList(strWhere);
        }

        public DataSet GetAllList() {
            // Empty filter, returning every friendlink row.
            return dal.GetList("");
        }

        /// <summary>
        /// Page size, page index, filter and order type go straight to the data-access layer, which
        /// decides how they are applied.
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }

        public int GetListCount(string strWhere) {
            return dal.GetListCount(strWhere);
        }


        #endregion  BasicMethod
    }
}
