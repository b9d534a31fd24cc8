/*
 * Data contract for comJlFav records: Exists checks a jlid and UserId pair, while Delete and
 * GetModel take iPostFavId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// comJlFav 的数据访问接口
	/// </summary>
	public interface IcomJlFav
	{
		bool Exists(int jlid, Guid UserId);
		int Add(Model.comJlFav model);
		void Update(Model.comJlFav model);
		void Delete(int iPostFavId);
		Model.comJlFav GetModel(int iPostFavId);
		DataSet GetList(string w);
	}
}
