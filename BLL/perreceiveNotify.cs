/*
 * Forwards perreceiveNotify records to a per-instance data-access object. It adds a user filter
 * for listing and an updateOld call on one id.
 */
namespace BLL {

    using System;
    using System.Data;

    public class perreceiveNotify {
        private readonly IDAL.IperreceiveNotify dal = DALFactory.DataAccess.CreateperreceiveNotify();
        #region BasicMethod

        public bool Exists(int inotifyid) {
            return dal.Exists(inotifyid);
        }

        /// <summary>
        /// The second overload pairs the id with a user Guid; the first checks the id alone.
        /// </summary>
        public bool Exists(int inotifyid, Guid userid) {
            return dal.Exists(inotifyid, userid);
        }

        public int Add(Model.perreceiveNotify model) {
            return dal.Add(model);
        }

        public void Update(Model.perreceiveNotify model) {
            dal.Update(model);
        }

        public void Delete(int inotifyid) {
            dal.Delete(inotifyid);
        }

        public Model.perreceiveNotify GetModel(int inotifyid) {
            return dal.GetModel(inotifyid);
        }

        public DataSet GetList(Guid userid) {
            // The filter text is " where UserId='…'", the same shape used by the other user lists.
            string strss = " where UserId='" + userid + "'";
            return dal.GetList(strss);
        }

        public DataSet GetAllList() {
            return dal.GetList("");
        }

        public void updateOld(int inid) {
            // Only the id is passed; the data-access layer decides what changes.
            dal.UpdateOld(inid);
        }

        public int GetListCount(string w) {
            return dal.GetListCount(w);
        }


        #endregion  BasicMethod
    }
}
