/*
 * Data contract for categories: the whole CategoryInfo list, or one entry by its string id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// Category 的数据访问接口
	/// </summary>
	public interface ICategory
	{
		IList<CategoryInfo> getCategoryInfos();
		Model.CategoryInfo getCategoryInfo(string categoryId);
	}
}
