/*
 * Declares data access for perPostFav records; existence is checked by post id and user Guid
 * together, fetch and delete use iPostFavId, and no paged list is declared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perPostFav 的数据访问接口
	/// </summary>
	public interface IperPostFav
	{
		bool Exists(int postId, System.Guid UserId);
		int GetListCount(string strWhere);
		int Add(Model.perPostFav model);
		void Update(Model.perPostFav model);
		void Delete(int iPostFavId);
		Model.perPostFav GetModel(int iPostFavId);
		DataSet GetList(string w);
	}
}
