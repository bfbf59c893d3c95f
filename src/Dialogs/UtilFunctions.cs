using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using UglyToad.PdfPig;
using Page = UglyToad.PdfPig.Content.Page;
using Hyperlink = UglyToad.PdfPig.Content.Hyperlink;

namespace LorbeRen
{
	/// <summary>
	/// The text of a PDF (and the links it holds), a Word document and an Excel workbook, from a
	/// crawled page's bytes or from a file. A file that cannot be read gives "".
	/// </summary>
	public static class UtilFunctions
	{
		public static string ReadPDF(byte[] content, ref List<Uri> links)
		{
			try
			{
				using (PdfDocument document = PdfDocument.Open(content))
				{
					return ReadPDF(document, links);
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		public static string ReadPDF(string path)
		{
			try
			{
				using (PdfDocument document = PdfDocument.Open(path))
				{
					return ReadPDF(document, new List<Uri>());
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Each page's words on one line; the absolute addresses of its links go into links.
		/// </summary>
		private static string ReadPDF(PdfDocument document, List<Uri> links)
		{
			StringBuilder text = new StringBuilder();
			foreach (Page page in document.GetPages())
			{
				text.AppendLine(string.Join(" ", page.GetWords().Select(word => word.Text)));
				foreach (Hyperlink link in page.GetHyperlinks())
				{
					if (Uri.TryCreate(link.Uri, UriKind.Absolute, out Uri uri))
					{
						links.Add(uri);
					}
				}
			}
			return text.ToString();
		}

		public static string ReadWordProcessing(byte[] content)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(content))
				using (WordprocessingDocument document = WordprocessingDocument.Open(stream, false))
				{
					return ReadWordProcessing(document);
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		public static string ReadWordProcessing(string path)
		{
			try
			{
				using (WordprocessingDocument document = WordprocessingDocument.Open(path, false))
				{
					return ReadWordProcessing(document);
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		private static string ReadWordProcessing(WordprocessingDocument document)
		{
			return string.Join(Environment.NewLine, document.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(paragraph => paragraph.InnerText));
		}

		/// <summary>
		/// source and owner are the crawled page's address and the calling window; reading the
		/// workbook needs neither.
		/// </summary>
		public static string ReadExcelFileSAX(byte[] content, string source, Form owner)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(content))
				using (SpreadsheetDocument document = SpreadsheetDocument.Open(stream, false))
				{
					return ReadExcelFileSAX(document);
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		public static string ReadExcelFileSAX(string path)
		{
			try
			{
				using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
				{
					return ReadExcelFileSAX(document);
				}
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Reads every sheet with an OpenXmlReader (SAX style, no sheet DOM in memory): one line a
		/// row, cells separated by tabs, shared and inline strings resolved.
		/// </summary>
		private static string ReadExcelFileSAX(SpreadsheetDocument document)
		{
			WorkbookPart workbookPart = document.WorkbookPart;
			SharedStringTable sharedStrings = workbookPart.SharedStringTablePart?.SharedStringTable;
			StringBuilder text = new StringBuilder();
			foreach (WorksheetPart worksheetPart in workbookPart.WorksheetParts)
			{
				using (OpenXmlReader reader = OpenXmlReader.Create(worksheetPart))
				{
					reader.Read();
					while (!reader.EOF)
					{
						if (reader.ElementType == typeof(Cell) && reader.IsStartElement)
						{
							// LoadCurrentElement moves the reader past the cell by itself.
							Cell cell = (Cell)reader.LoadCurrentElement();
							CellValues type = cell.DataType != null ? cell.DataType.Value : CellValues.Number;
							if (type == CellValues.SharedString && sharedStrings != null)
							{
								text.Append(sharedStrings.ElementAt(int.Parse(cell.CellValue.Text)).InnerText);
							}
							else if (type == CellValues.InlineString)
							{
								text.Append(cell.InlineString?.InnerText);
							}
							else
							{
								text.Append(cell.CellValue?.Text);
							}
							text.Append('\t');
							continue;
						}
						if (reader.ElementType == typeof(Row) && reader.IsEndElement)
						{
							text.AppendLine();
						}
						reader.Read();
					}
				}
			}
			return text.ToString();
		}
	}
}
