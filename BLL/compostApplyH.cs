/*
 * Forwards compostApplyH records to a data-access object that each instance creates for itself
 * through the factory. It adds only a user filter for listing and a pass-through that hands one id
 * to updateFKDate.
 */
namespace BLL {

    using System;
    using System.Data;

    public class compostApplyH {
        private readonly IDAL.IcompostApplyH dal = DALFactory.DataAccess.CreatecompostApplyH();
        #region BasicMethod

        /// <summary>
        /// Exists is overloaded: two int ids, or one id with a user Guid.
        /// </summary>
        public bool Exists(int izpid, int ijlid) {
            return dal.Exists(izpid, ijlid);
        }
        public bool Exists(int iapplyid, Guid userid) {
            return dal.Exists(iapplyid, userid);
        }
        public int Add(Model.compostApplyH model) {
            return dal.Add(model);
        }

        public void Update(Model.compostApplyH model) {
            dal.Update(model);
        }

        public void Delete(int iCApplyId) {
            dal.Delete(iCApplyId);
        }

        public Model.compostApplyH GetModel(int iCApplyId) {
            return dal.GetModel(iCApplyId);
        }


        public DataSet GetList(Guid userid) {
            // The filter text is " where UserId='…'", with the Guid in its default form.
            string strwhere = " where UserId='" + userid + "'";
            return dal.GetList(strwhere);
        }
        public void updateFKdate(int id) {
            dal.updateFKDate(id);
        }


        #endregion BasicMethod
    }
}
