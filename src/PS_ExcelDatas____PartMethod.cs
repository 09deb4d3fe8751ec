/*
 * Turns XML workbooks from Resources into arrays of typed rows. A workbook is loaded once per row
 * type T, from the TextAsset named after T, and then cached. Each row's cells are copied into a
 * new T through PS.FillData.Set_Field, and a T implementing PS_ExcelDatas____dInterface is also
 * told its sheet name. Callers can ask for every sheet, one sheet, or one sheet's rows with a
 * given key.
 */
using UnityEngine;
using System.Collections.Generic;
using XML;

[PS_Maker_of_PartMethod("GameData")]
public class PS_ExcelDatas____PartMethod : PS_PartMethod
{
	Dictionary<string, WorkBook> books = new Dictionary<string, WorkBook>();

	#region Tables
	public WorkBook get_WorkBook<T>()
	{
		string name = typeof(T).Name;
		// The cache is keyed by the simple type name, so row types with the same name in different
		// namespaces share one workbook.
		if (!books.ContainsKey(name))
			books[name] = new WorkBook(Resources.Load<TextAsset>(name).text);

		return books[name];
	}

	// every row of every sheet.
	public T[] get_WorkbookData<T>() where T : new()
	{
		List<T> rows = new List<T>();
		foreach (Sheet sheet in get_WorkBook<T>().Sheets)
			rows.AddRange(to_Rows<T>(sheet, null));

		return rows.ToArray();
	}

	public T[] get_SheetData<T>(string _sheetName) where T : new()
	{
		return get_RowData<T>(_sheetName, null);
	}

	// the rows whose key is _rowId (all rows for null).
	public T[] get_RowData<T>(string _sheetName, string _rowId) where T : new()
	{
		List<T> rows = new List<T>();
		foreach (Sheet sheet in get_WorkBook<T>().Sheets)
		{
			// Sheet names compare exactly; when several sheets share the name, their rows are
			// joined in sheet order.
			if (sheet.Name == _sheetName)
				rows.AddRange(to_Rows<T>(sheet, _rowId));
		}
		return rows.ToArray();
	}

	List<T> to_Rows<T>(Sheet _sheet, string _rowId) where T : new()
	{
		List<T> rows = new List<T>();
		foreach (Row row in _sheet.Rows)
		{
			// Example: _rowId "3" keeps only the rows whose first attribute is "3"; null keeps
			// every row.
			if (_rowId != null && row.Key != _rowId) continue;

			T data = new T();
			foreach (KeyValuePair<string, string> cell in row.Cells)
				PS.FillData.Set_Field(data, cell.Key, cell.Value);

			PS_ExcelDatas____dInterface dInterface = data as PS_ExcelDatas____dInterface;
			if (dInterface != null)
				dInterface.set_xmlInfor(_sheet.Name);

			rows.Add(data);
		}
		return rows;
	}
	#endregion

	public override void AllCreated() {}
}
