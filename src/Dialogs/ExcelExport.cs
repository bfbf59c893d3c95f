using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace LorbeRen
{
	/// <summary>
	/// Writes the result grid to an .xlsx workbook: a header row, then one row for each grid row
	/// the window hands back non-empty (ExcelExport.BrowserForm.cs, ExcelExport.CrawlerForm.cs).
	/// </summary>
	public partial class ExcelExport
	{
		/// <summary>
		/// Returns "" when the file was written, otherwise the error text.
		/// </summary>
		private string WriteDoc(string path, List<string> headers, int rowCount, Func<int, List<string>> getRow)
		{
			try
			{
				using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
				{
					WorkbookPart workbookPart = document.AddWorkbookPart();
					workbookPart.Workbook = new Workbook();
					WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
					SheetData sheetData = new SheetData();
					worksheetPart.Worksheet = new Worksheet(sheetData);
					workbookPart.Workbook.AppendChild(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = "Sheet1" }));
					sheetData.AppendChild(NewRow(headers));
					for (int i = 0; i < rowCount; i++)
					{
						List<string> values = getRow(i);
						if (values.Count > 0)
						{
							sheetData.AppendChild(NewRow(values));
						}
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		private static Row NewRow(List<string> values)
		{
			return new Row(values.Select(value => new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(value ?? "")) }));
		}
	}
}
