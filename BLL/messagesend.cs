/*
 * Passes messagesend operations to a per-instance data-access object. It mirrors messagereceive
 * but filters on Suserid, and its Update takes an id and a short value instead of a whole model.
 */
namespace BLL {

    using System;
    using System.Data;

    public class messagesend {

        private readonly IDAL.Imessagesend dal = DALFactory.DataAccess.Createmessagesend();
        #region BasicMethod

        public bool Exists(int imsid) {
            return dal.Exists(imsid);
        }

        public int Add(Model.messagesend model) {
            return dal.Add(model);
        }
        /// <summary>
        /// Only the id and the short value reach the data-access layer; what v sets is decided
        /// there.
        /// </summary>
        public void Update(int id, short v) {
            dal.Update(id, v);
        }

        public void Delete(int imsid) {
            dal.Delete(imsid);
        }

        public Model.messagesend GetModel(int imsid) {
            return dal.GetModel(imsid);
        }


        public DataSet GetList(string strWhere) {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 0：未删除获取已发消息的列表
        /// </summary>
        public DataSet GetList(Guid userid, int bits) {
            // Example: bits 1 yields " where Suserid='…'  and bitWasteMessage=1".
            string strss = " where Suserid='" + userid + "'  and bitWasteMessage=" + bits.ToString();
            return dal.GetList(strss);
        }

        public DataSet GetAllList() {
            // Empty filter, so every messagesend row is returned.
            return dal.GetList("");
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }

        public int GetListCount(string tw) {
            return dal.GetListCount(tw);
        }


        #endregion  BasicMethod
    }
}
