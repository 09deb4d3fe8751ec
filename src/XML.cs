/*
 * Parses a workbook XML string. Root children named Sheet become sheets, their Row children become
 * rows, and each row's attributes become name-to-value cells.
 */
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;

namespace XML
{
	public class WorkBook
	{
		public Sheet[] Sheets = new Sheet[0];

		public WorkBook(string _xml)
		{
			Sheets = XDocument.Parse(_xml).Root.Elements("Sheet").Select(sheet => new Sheet(sheet)).ToArray();
		}
	}

	public class Sheet
	{
		public string Name;
		public Row[] Rows;

		public Sheet(XElement _sheet)
		{
			Name = (string)_sheet.Attribute("Name");
			Rows = _sheet.Elements("Row").Select(row => new Row(row)).ToArray();
		}
	}

	public class Row
	{
		public string Key;
		public Dictionary<string, string> Cells = new Dictionary<string, string>();

		public Row(XElement _row)
		{
			foreach (XAttribute cell in _row.Attributes())
				Cells[cell.Name.LocalName] = cell.Value;
			// A row's key is the value of its first attribute; a row without attributes makes
			// First throw.
			Key = _row.Attributes().First().Value;
		}
	}
}
