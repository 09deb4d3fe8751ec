/// <summary>
/// Lets a row type learn the name of the sheet it was read from.
/// </summary>
public interface PS_ExcelDatas____dInterface
{
	void set_xmlInfor(string _sheetName);
}
