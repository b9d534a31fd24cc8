/*
 * Reads category records through one data-access object that the factory creates once and every
 * instance shares.
 */
namespace BLL {

    public class Category {
        private static readonly IDAL.ICategory dal = DALFactory.DataAccess.CreateCategory();

        public System.Collections.Generic.IList<Model.CategoryInfo> GetCategories() {
            return dal.getCategoryInfos();
        }
        public Model.CategoryInfo GetCategory(string categoryId) {
            // Null or empty ids return null without querying the data-access layer.
            if (string.IsNullOrEmpty(categoryId)) {
                return null;
            }
            return dal.getCategoryInfo(categoryId);
        }
    }

}
