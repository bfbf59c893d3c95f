using System.Collections.Generic;

namespace LorbeRen
{
	public partial class ExcelExport
	{
		public string CreateExcelDoc(string path, List<string> headers, int rowCount, CrawlerForm form)
		{
			return WriteDoc(path, headers, rowCount, form.GetExportRow);
		}
	}
}
