/*
 * Manages perjl records for users. It counts and lists a user's records by Guid, raises and reads
 * the click count of one record, and forwards add, lookup, existence, update, delete and paging
 * calls to a data-access object created once for the class.
 */
namespace BLL {

    using System;
    using System.Data;

    public class perJl {

        private static IDAL.Iperjl dal = DALFactory.DataAccess.Createperjl();
        public int Add(Model.perjl model) {
            return dal.Add(model);
        }

        public int getJLNum(Guid userid) {
            string w = " where UserId='" + userid + "'";
            return dal.GetListCount(w);
        }

        public DataSet getJLList(Guid userid) {
            string w = " where UserId='" + userid + "'";
            return dal.GetList(w);
        }
        public void addjlclickcount(string jlid) {
            int id;
            // A non-numeric jlid parses to 0, giving " where iJLId=0".
            int.TryParse(jlid, out id);
            string w = " where iJLId=" + id;
            dal.addJLclickCount(w);
        }

        public int getjlclickcount(string jlid) {
            int id;
            int.TryParse(jlid, out id);
            // Uses the same parsing as addjlclickcount, so both target the same row for a given
            // string.
            string w = " where iJLId=" + id;
            return dal.getJLclickCount(w);
        }
        public Model.perjl getJLModel(int jlid) {
            return dal.GetModel(jlid);
        }
        public bool exits(int ijlid) {
            return dal.Exists(ijlid);
        }
        /// <summary>
        /// The exits overloads wrap dal.Exists; the second one adds a user Guid.
        /// </summary>
        public bool exits(int ijlid, Guid userid) {
            return dal.Exists(ijlid, userid);
        }
        public void updateJl(Model.perjl modeljl) {
            dal.Update(modeljl);
        }
        public void Delete(int ijlid) {
            dal.Delete(ijlid);
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }

        public int GetListCount(string strWhere) {
            return dal.GetListCount(strWhere);
        }

    }
}
