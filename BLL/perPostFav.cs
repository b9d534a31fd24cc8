/*
 * Forwards perPostFav records to a data-access object created once for the class. Existence is
 * checked by id together with a user, and listing is either by user or unfiltered.
 */
namespace BLL {

    using System;
    using System.Data;

    public class perPostFav {
        private static IDAL.IperPostFav dal = DALFactory.DataAccess.CreateperPostFav();
        public bool Exists(int iPostFavId, Guid userid) {
            return dal.Exists(iPostFavId, userid);
        }

        #region BasicMethod

        public int Add(Model.perPostFav model) {
            return dal.Add(model);
        }

        public void Update(Model.perPostFav model) {
            dal.Update(model);
        }

        public void Delete(int iPostFavId) {
            dal.Delete(iPostFavId);
        }

        public Model.perPostFav GetModel(int iPostFavId) {
            return dal.GetModel(iPostFavId);
        }

        /// <summary>
        /// 根据userid获取列表
        /// </summary>
        public DataSet GetList(Guid userid) {
            // Builds " where UserId='…'" with the Guid in its default hyphenated form.
            string w = " where UserId='" + userid + "'";
            return dal.GetList(w);
        }

        public DataSet GetAllList() {
            // Empty filter, returning all rows.
            return dal.GetList("");
        }

        public int GetListCount(string w) {
            // w is a raw filter passed through unchanged.
            return dal.GetListCount(w);
        }
        #endregion BasicMethod
    }
}
