/*
 * Data contract for Tb_Column records, whose add, update, delete and two check methods each return
 * a string. returnDStclass returns a DataSet for a string argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// Tb_Column 的数据访问接口
	/// </summary>
	public interface ITb_Column
	{
		string AddtClass(Model.Tb_Column mymodeltb);
		DataSet returnDStclass(string tw);
		string updateUpro(Model.Tb_Column mymodeltb);
		string delTclass(string id);
		string checkIDclass(string Column_id);
		string checkIDName(string Column_id);
	}
}
