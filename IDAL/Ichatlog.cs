/*
 * Data contract behind BLL.chatlog, which passes GetList(string) either a clause starting with "
 * where" or an empty string for all rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// chatlog 的数据访问接口
	/// </summary>
	public interface Ichatlog
	{
		bool Exists(int intchatlog);
		bool Exists(int intchatlog, Guid userid);
		bool Exists(Guid userid, Guid tuserid);
		int Add(Model.chatlog model);
		void Update(Model.chatlog model);
		void Update2(Model.chatlog model);
		void Delete(int intchatlog);
		Model.chatlog GetModel(int intchatlog);
		/// <summary>
		/// BLL.chatlog passes its two Guids through in the same order it receives them.
		/// </summary>
		Model.chatlog GetModel(Guid comuserid, Guid peruserid);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
