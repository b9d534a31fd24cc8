/*
 * Forwards perJobJY records to a class-wide data-access object. It adds two filters on iJLId: one
 * counts the records for an int id, and the other lists them for an id given as text.
 */
namespace BLL {
    using System.Data;

    public class perJobJY {

        private static IDAL.IperJobJY dal = DALFactory.DataAccess.CreateperJobJY();
        public bool Exists(int iJobId) {
            return dal.Exists(iJobId);
        }
        public int ijlJYcount(int vcjlid) {
            // Example: vcjlid 5 gives " where iJLId=5".
            string w = " where iJLId=" + vcjlid.ToString();
            return dal.GetListCount(w);
        }
        #region BasicMethod
        public int GetListCount(string strWhere) {
            return dal.GetListCount(strWhere);
        }

        public int Add(Model.perJobJY model) {
            return dal.Add(model);
        }

        public void Update(Model.perJobJY model) {
            dal.Update(model);
        }

        /// <summary>
        /// Although the parameter is named iJLId, the value is passed as-is to dal.Delete, which
        /// decides what it identifies.
        /// </summary>
        public void Delete(int iJLId) {
            dal.Delete(iJLId);
        }

        public Model.perJobJY GetModel(int iJobId) {
            return dal.GetModel(iJobId);
        }

        public DataSet GetList(string vctjlid) {
            int id;
            // Non-numeric text parses to 0, so the filter becomes " where iJLId=0".
            int.TryParse(vctjlid, out id);
            string w = " where iJLId=" + id;
            return dal.GetList(w);
        }

        public DataSet GetAllList() {
            return dal.GetList("");
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            return dal.GetList(PageSize, PageIndex, strWhere, siOrderType);
        }
        #endregion BasicMethod
    }
}
