using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace LorbeRen.Tests
{
	public class DialogsTests
	{
		[Fact]
		public void UtilFunctionsReadPdfWordAndExcelFiles()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			PdfDocumentBuilder pdf = new PdfDocumentBuilder();
			pdf.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText("Call 555 0100", 12, new PdfPoint(40, 700), pdf.AddStandard14Font(Standard14Font.Helvetica));
			File.WriteAllBytes(Path.Combine(dir, "a.pdf"), pdf.Build());
			using (WordprocessingDocument word = WordprocessingDocument.Create(Path.Combine(dir, "a.docx"), WordprocessingDocumentType.Document))
			{
				word.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new DocumentFormat.OpenXml.Wordprocessing.Run(new DocumentFormat.OpenXml.Wordprocessing.Text("Mail sales@example.test")))));
			}
			using (SpreadsheetDocument excel = SpreadsheetDocument.Create(Path.Combine(dir, "a.xlsx"), SpreadsheetDocumentType.Workbook))
			{
				WorkbookPart book = excel.AddWorkbookPart();
				WorksheetPart sheet = book.AddNewPart<WorksheetPart>();
				sheet.Worksheet = new Worksheet(new SheetData(new Row(new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new DocumentFormat.OpenXml.Spreadsheet.Text("Fax")) }, new Cell { CellValue = new CellValue("5550199") })));
				book.Workbook = new Workbook(new Sheets(new Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = "S" }));
			}
			Assert.Contains("555 0100", UtilFunctions.ReadPDF(Path.Combine(dir, "a.pdf")));
			Assert.Contains("sales@example.test", UtilFunctions.ReadWordProcessing(File.ReadAllBytes(Path.Combine(dir, "a.docx"))));
			Assert.Contains("Fax\t5550199", UtilFunctions.ReadExcelFileSAX(Path.Combine(dir, "a.xlsx")));
			Directory.Delete(dir, true);
		}
	}
}
