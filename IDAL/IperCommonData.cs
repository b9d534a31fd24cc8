/*
 * Declares data access for perCommonData records, fetched and checked by user Guid but deleted by
 * int id; besides add, update, count and lists it declares updatePhotoPer, UpdatePwd taking a name
 * string, two byte-array showNoPic overloads, and UINroles paged list and count variants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perCommonData 的数据访问接口
	/// </summary>
	public interface IperCommonData
	{
		bool Exists(System.Guid UserId);
		void updatePhotoPer(Model.perCommonData model);
		byte[] showNoPic(string commonid);
		byte[] showNoPic();
		int GetListCount(string strWhere);
		int Add(Model.perCommonData model);
		void Update(Model.perCommonData model);
		void UpdatePwd(string uname);
		void Delete(int iPerCDId);
		Model.perCommonData GetModel(System.Guid UserId);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
		DataSet GetListUINroles(int PageSize, int PageIndex, string strWhere, short siOrderType);
		int GetListCountUINroles(string strWhere);
	}
}
