/*
 * Handles posting records. It counts each user's postings to decide whether another may be added,
 * raises and reads click counts, and forwards create, read, update, delete and paging calls to a
 * shared data-access object. Filters are built as where-clause text starting with a space and are
 * passed to the data-access layer as strings.
 */
namespace BLL {

    using System;
    using System.Data;

    public class comAddZP {

        /// <summary>
        /// Posting limit for users whose roles pass the check in checkUserZp; other users are
        /// limited to one.
        /// </summary>
        private const int addzpcount = 10;

        private static IDAL.IcomAddZP dal = DALFactory.DataAccess.CreatecomAddZP();

        /// <summary>
        /// A non-numeric zpid parses to 0, so the filter becomes "where iZPId=0".
        /// </summary>
        public void addjlclickcount(string zpid) {
            int id;
            int.TryParse(zpid, out id);
            string w = " where iZPId=" + id;
            dal.addclickCount(w);
        }

        public int getZPNum(Guid userid) {
            // The Guid is written in its default hyphenated form inside quotes.
            string w = " where UserId='" + userid + "'";
            return dal.GetListCount(w);
        }

        public bool checkUserZp(Guid userid, string[] rolestmp) {
            bool b = false;
            int i = getZPNum(userid);
            userHelp uh = new userHelp();
            // Example: with 9 postings, a matching user gets true (9 < 10), while another user
            // gets false (9 is not below 1).
            if (uh.checkURole(hashTablev.getComSupUser(), rolestmp)) {
                if (i < addzpcount) {
                    b = true;
                }
            }
            else {
                if (i < 1) {
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// A non-numeric zpid reads the count for id 0, as in addjlclickcount.
        /// </summary>
        public int getjlclickcount(string zpid) {
            int id;
            int.TryParse(zpid, out id);
            string w = " where iZPId=" + id;
            return dal.getclickCount(w);
        }




        public bool Exists(int iZPId) {
            return dal.Exists(iZPId);
        }

        public bool Exists(int iZPId, Guid userid) {
            return dal.Exists(iZPId, userid);
        }

        #region BasicMethod
        public int GetListCount(string strWhere) {
            return dal.GetListCount(strWhere);
        }

        public int Add(Model.comAddZP model) {
            return dal.Add(model);
        }

        public void Update(Model.comAddZP model) {
            dal.Update(model);
        }

        public void Delete(int iZPId) {
            dal.Delete(iZPId);
        }

        public Model.comAddZP GetModel(int iZPId) {
            return dal.GetModel(iZPId);
        }

        /// <summary>
        /// Same filter shape as getZPNum, returning the rows instead of a count.
        /// </summary>
        public DataSet GetList(Guid userid) {
            string w = " where UserId='" + userid + "'";
            return dal.GetList(w);
        }

        public DataSet GetAllList() {
            // An empty filter asks for every row.
            return dal.GetList("");
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }
        #endregion BasicMethod
    }
}
