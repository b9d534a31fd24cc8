/*
 * Data contract behind BLL.cardNo, which passes GetList an empty string to get every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// cardNo 的数据访问接口
	/// </summary>
	public interface IcardNo
	{
		bool Exists(string vcCardNo);
		/// <summary>
		/// Returns an int instead of a bool. BLL.cardNo treats a value above 0 as a match and sends
		/// the password already hashed with SHA1.
		/// </summary>
		int Exists(string vcCardNo, string vcCardPwd);
		void updateCardDate(DateTime shortDate, string vcCardNo);
		/// <summary>
		/// The id comes back as a string; BLL.cardNo converts it with Convert.ToInt32.
		/// </summary>
		string GetCardId(string vcCardNo);
		int GetListCount(string strWhere);
		int Add(Model.cardNo model);
		void Update(Model.cardNo model);
		void Delete(int iCardId);
		Model.cardNo GetModel(int iCardId);
		DataSet GetList(string w);
		IList<Model.cardNo> GetListF(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
