/*
 * Thin business layer for column records: each method hands its arguments unchanged to one
 * data-access object that DataAccess creates for each instance, and returns that object's string
 * or DataSet result with no checks of its own.
 */
using System.Data;
using IDAL;
using DALFactory;//数据layer工厂
using Model;
namespace BLL
{
	/// <summary>
	/// Tb_Column
	/// </summary>
	public class Tb_Column
	{
		private readonly ITb_Column dal=DataAccess.CreateTb_Column();

        public string AddtClass(Model.Tb_Column mymodeltb)
        {
       
            return dal.AddtClass(mymodeltb);
        }

        public DataSet returnDStclass(string tw)
        {
            return dal.returnDStclass(tw);
        }

        public string updateUpro(Model.Tb_Column mymodeltb)
        {
            return dal.updateUpro(mymodeltb);
        }
        public string delTclass(string id)
        {
            return dal.delTclass(id);
        }
        public string checkIDclass(string Column_id)
        {
            return dal.checkIDclass(Column_id);
        }
        public string checkIDname(string Column_id)
        {
        
          // Forwards to the data layer's checkIDName, whose name differs from this method's only
          // in letter case.
          return  dal.checkIDName(Column_id);
        }
    }
}
