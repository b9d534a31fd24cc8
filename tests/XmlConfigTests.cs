/*
 * Checks condition evaluation and config lookups on XML nodes built by NodeFactory from text or
 * from a file. Conds wraps one Condition with a chosen relation sign, value and index.
 * IsAccordCondition tests the input field at that index against the value. The last test also
 * covers the shared empty node returned for null, empty text or an empty file.
 */
using System;
using System.Collections;
using Common.xmlOp;
using Common.xmlOp.DataProcessing;
using Xunit;

namespace Tests
{
	// Condition checks and config lookups on XML read through NodeFactory.
	public class XmlConfigTests
	{
		/// <summary>
		/// The condition compares the input field at index with value using sign. The Id is fixed
		/// because these tests never look it up.
		/// </summary>
		static Conditions Conds(string sign, string value, int index = 0)
		{
			string xml = string.Format("<Conditions><Condition Id=\"c\" Index=\"{0}\" RelationSign=\"{1}\" Value=\"{2}\" /></Conditions>", index, sign, value);
			return new Conditions { Node = NodeFactory.CreateNodeFromText(xml) };
		}

		/// <summary>
		/// Input " abc " matches "=" with "abc", so it is trimmed first, and "ABC" fails, so the
		/// compare is case-sensitive. Leading or trailing % give ends-with, starts-with or
		/// contains, "b" without % must match whole, and "LIKE" shows the sign is case-insensitive.
		/// </summary>
		[Theory]
		[InlineData("=", "abc", true)]
		[InlineData("=", "ABC", false)]
		[InlineData("!=", "abd", true)]
		[InlineData("like", "%bc", true)]
		[InlineData("like", "%ab", false)]
		[InlineData("LIKE", "ab%", true)]
		[InlineData("like", "bc%", false)]
		[InlineData("like", "%b%", true)]
		[InlineData("like", "b", false)]
		[InlineData("not like", "%b%", false)]
		[InlineData("not like", "%ab", true)]
		[InlineData("not like", "zz%", true)]
		public void ConditionSigns(string sign, string value, bool expected)
		{
			Assert.Equal(expected, ConditionParse.IsAccordCondition(Conds(sign, value), new[] { " abc " }));
		}

		[Fact]
		public void ConditionEdges()
		{
			// An index beyond the input array yields false rather than an error, and a Conditions
			// node with no children yields true.
			Assert.False(ConditionParse.IsAccordCondition(Conds("=", "abc", 3), new[] { "abc" }));
			Assert.True(ConditionParse.IsAccordCondition(new Conditions { Node = NodeFactory.CreateNodeFromText("<Conditions/>") }, new[] { "x" }));
			// The attribute parses to ">", which is not a supported sign, so an Exception is
			// thrown.
			Assert.Throws<Exception>(() => ConditionParse.IsAccordCondition(Conds("&gt;", "a"), new[] { "b" }));
		}

		[Fact]
		public void LookupsByIdAndName()
		{
			Node root = NodeFactory.CreateNode("data/procedures.xml");
			var conds = new Conditions { Node = root.SelectSingleNode("Conditions") };
			// Unknown ids for a condition or a parameter throw Exception instead of returning
			// null.
			Condition c1 = conds.GetProcedureById("c1");
			Assert.Equal("1", c1.GetIndex());
			Assert.Equal("second field is ok", c1.GetExpression());
			Assert.Throws<Exception>(() => conds.GetProcedureById("c9"));
			Assert.True(ConditionParse.IsAccordCondition(conds, new[] { "a", "ok" }));

			var file = new File { Node = root };
			Procedure pro = (Procedure)file.GetProcedures()[0];
			Assert.Equal("first", pro.GetName());
			Assert.Equal("pFirst", pro.GetProName());
			Assert.Equal("第一", pro.GetPervValue("Title"));
			Assert.Equal("22", pro.GetParameterByName("@b").GetDataType());
			Assert.Throws<Exception>(() => pro.GetParameterByName("@z"));

			// A null XmlNode gives an empty node that returns "" for attributes and text and no
			// children. Empty text and an empty file return that same instance.
			Node empty = NodeFactory.CreateNode((System.Xml.XmlNode)null);
			Assert.True(empty.IsEmpty());
			Assert.Equal("", empty.GetAttribute("Id"));
			Assert.Equal("", empty.SelectSingleNode("x").GetText());
			Assert.Empty(empty.SelectNodes("x"));
			Assert.Empty(new Conditions { Node = empty }.GetConditions());
			Assert.Same(empty, NodeFactory.CreateNodeFromText(""));
			string emptyFile = System.IO.Path.GetTempFileName();
			Assert.Same(empty, NodeFactory.CreateNode(emptyFile));
			System.IO.File.Delete(emptyFile);
		}
	}
}
