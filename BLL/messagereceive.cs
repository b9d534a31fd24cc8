/*
 * Passes messagereceive operations to a per-instance data-access object. It adds a filter on
 * Ruserid and bitWasteMessage for listing, and a clearwaste call whose work is done entirely in
 * the data-access layer.
 */
namespace BLL {

    using System;
    using System.Data;

    public class messagereceive {
        private readonly IDAL.Imessagereceive dal = DALFactory.DataAccess.Createmessagereceive();
        #region BasicMethod

        /// <summary>
        /// The empty constructor only lets field initialisation run; the data-access object is
        /// created at that point.
        /// </summary>
        public messagereceive() {
        }

        public bool Exists(int imrid) {
            return dal.Exists(imrid);
        }

        public int Add(Model.messagereceive model) {
            return dal.Add(model);
        }
        public void Update(Model.messagereceive model) {
            dal.Update(model);
        }

        public void Delete(int imrid) {
            dal.Delete(imrid);
        }

        public void clearwaste() {
            dal.clearwaste();
        }

        public Model.messagereceive GetModel(int imrid) {
            return dal.GetModel(imrid);
        }

        public DataSet GetList(string strWhere) {
            return dal.GetList(strWhere);
        }

        public DataSet GetList(Guid userid, int bits) {
            // The flag is written as a number, e.g. bits 1 gives " where Ruserid='…' and
            // bitWasteMessage=1".
            string strss = " where Ruserid='" + userid + "' and bitWasteMessage=" + bits.ToString();
            return dal.GetList(strss);
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }

        /// <summary>
        /// tw is a raw filter passed through unchanged.
        /// </summary>
        public int GetListCount(string tw) {
            return dal.GetListCount(tw);
        }


        #endregion  BasicMethod
    }
}
