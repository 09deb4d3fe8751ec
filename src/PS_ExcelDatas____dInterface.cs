// A table row that takes the name of its sheet.
public interface PS_ExcelDatas____dInterface
{
	void set_xmlInfor(string _sheetName);
}
