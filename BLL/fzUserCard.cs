/*
 * Forwards fzUserCard records to a data-access object the factory creates once for the class.
 * Records can be checked by card id or by user, but they are fetched by user and deleted by a
 * different id, iUCFZId.
 */
namespace BLL {

    using System;
    using System.Data;

    public class fzUserCard {

        private static IDAL.IfzUserCard dal = DALFactory.DataAccess.CreatefzUserCard();
        public bool Exists(int iCardId) {
            return dal.Exists(iCardId);
        }

        /// <summary>
        /// Overload by user Guid; Exists(int) checks a card id instead.
        /// </summary>
        public bool Exists(Guid userid) {
            return dal.Exists(userid);
        }

        #region BasicMethod
        public int GetListCount(string strWhere) {
            return dal.GetListCount(strWhere);
        }

        public int Add(Model.fzUserCard model) {
            return dal.Add(model);
        }

        public void Update(Model.fzUserCard model) {
            dal.Update(model);
        }

        public void Delete(int iUCFZId) {
            // The id here is iUCFZId, not the card id used by Exists(int).
            dal.Delete(iUCFZId);
        }

        /// <summary>
        /// Looks up the card record by its owner.
        /// </summary>
        public Model.fzUserCard GetModel(Guid userid) {
            return dal.GetModel(userid);
        }

        public DataSet GetList(string strWhere) {
            return dal.GetList(strWhere);
        }

        public DataSet GetAllList() {
            // Empty filter, returning all rows.
            return dal.GetList("");
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }
        #endregion BasicMethod
    }
}
