using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace LorbeRen.Tests
{
	// The documents the local-files tests list: a PDF, a Word and an Excel file, each with a text.
	internal static class TestDocuments
	{
		public static string Pdf(string path, string text)
		{
			PdfDocumentBuilder pdf = new PdfDocumentBuilder();
			pdf.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText(text, 12, new PdfPoint(40, 700), pdf.AddStandard14Font(Standard14Font.Helvetica));
			File.WriteAllBytes(path, pdf.Build());
			return path;
		}

		public static string Word(string path, string text)
		{
			using (WordprocessingDocument word = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
			{
				word.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new DocumentFormat.OpenXml.Wordprocessing.Run(new DocumentFormat.OpenXml.Wordprocessing.Text(text)))));
			}
			return path;
		}

		public static string Excel(string path, string label, string value)
		{
			using (SpreadsheetDocument excel = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
			{
				WorkbookPart book = excel.AddWorkbookPart();
				WorksheetPart sheet = book.AddNewPart<WorksheetPart>();
				sheet.Worksheet = new Worksheet(new SheetData(new Row(new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new DocumentFormat.OpenXml.Spreadsheet.Text(label)) }, new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new DocumentFormat.OpenXml.Spreadsheet.Text(value)) })));
				book.Workbook = new Workbook(new Sheets(new Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = "S" }));
			}
			return path;
		}
	}
}
