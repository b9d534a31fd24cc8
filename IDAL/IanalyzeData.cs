/*
 * Data contract for statistics. Most methods return a single int for a DateTime, string or bool
 * argument, and the two DataSet methods take no arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// analyzeData 的数据访问接口
	/// </summary>
	public interface IanalyzeData
	{
		int getRegUCurDate(DateTime dt);
		int getLoginUCurDate(string tm);
		int getLoginUDate(DateTime dt);
		int getMemCom(DateTime dt);
		int getCardPried(DateTime dt);
		int getCardYesToNo(bool b);
		int getNOmemcomcount(bool b);
		int getNOmemcomcount();
		DataSet getPerAddJlcount();
		DataSet getComAddPostCount();
	}
}
