// Stand-in for Microsoft Excel driven through Microsoft.Office.Interop.Excel (a host program, not
// rebuilt): the workbook calls the code makes (a new workbook, its active sheet's cells, rows and
// columns, bold font, column widths, number format, SaveAs, Close, Quit). SaveAs writes a real
// .xlsx file through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlFileFormat
	{
		xlOpenXMLWorkbook = 51
	}

	public enum XlSaveAsAccessMode
	{
		xlNoChange = 1
	}

	public enum XlSaveConflictResolution
	{
		xlUserResolution = 1
	}

	public class Application
	{
		public Application()
		{
			Workbooks = new Workbooks();
		}

		public Workbooks Workbooks { get; private set; }

		public bool Visible { get; set; }

		public void Quit()
		{
		}
	}

	public class Workbooks
	{
		public Workbook Add(object template)
		{
			return new Workbook();
		}
	}

	public class Workbook
	{
		private readonly Worksheet sheet = new Worksheet();

		public object ActiveSheet
		{
			get { return sheet; }
		}

		public bool Saved { get; set; }

		/// <summary>
		/// Writes the sheet as an Open XML workbook (the only format the code asks for).
		/// </summary>
		public void SaveAs(object filename, object fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local)
		{
			using (SpreadsheetDocument document = SpreadsheetDocument.Create(filename.ToString(), SpreadsheetDocumentType.Workbook))
			{
				WorkbookPart workbookPart = document.AddWorkbookPart();
				workbookPart.Workbook = new S.Workbook();
				WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
				// Cell formats: 0 plain, 1 bold, 2 text, 3 bold text (49 is the built-in "@").
				stylesPart.Stylesheet = new S.Stylesheet(
					new S.Fonts(new S.Font(), new S.Font(new S.Bold())),
					new S.Fills(new S.Fill(new S.PatternFill { PatternType = S.PatternValues.None }), new S.Fill(new S.PatternFill { PatternType = S.PatternValues.Gray125 })),
					new S.Borders(new S.Border()),
					new S.CellFormats(
						new S.CellFormat(),
						new S.CellFormat { FontId = 1, ApplyFont = true },
						new S.CellFormat { NumberFormatId = 49, ApplyNumberFormat = true },
						new S.CellFormat { FontId = 1, ApplyFont = true, NumberFormatId = 49, ApplyNumberFormat = true }));
				WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
				S.Worksheet worksheet = new S.Worksheet();
				if (sheet.ColumnWidths.Count > 0)
				{
					S.Columns columns = new S.Columns();
					foreach (KeyValuePair<int, double> width in sheet.ColumnWidths.OrderBy(w => w.Key))
					{
						columns.Append(new S.Column { Min = (uint)width.Key, Max = (uint)width.Key, Width = width.Value, CustomWidth = true, Hidden = width.Value == 0 });
					}
					worksheet.Append(columns);
				}
				S.SheetData sheetData = new S.SheetData();
				foreach (IGrouping<int, KeyValuePair<Tuple<int, int>, object>> row in sheet.Values.OrderBy(v => v.Key.Item1).ThenBy(v => v.Key.Item2).GroupBy(v => v.Key.Item1))
				{
					S.Row sheetRow = new S.Row { RowIndex = (uint)row.Key };
					foreach (KeyValuePair<Tuple<int, int>, object> value in row)
					{
						S.Cell cell = new S.Cell { CellReference = ColumnName(value.Key.Item2) + row.Key, StyleIndex = sheet.StyleOf(row.Key, value.Key.Item2) };
						if (value.Value is int || value.Value is double)
						{
							cell.DataType = S.CellValues.Number;
							cell.CellValue = new S.CellValue(Convert.ToDouble(value.Value));
						}
						else
						{
							cell.DataType = S.CellValues.InlineString;
							cell.InlineString = new S.InlineString(new S.Text(Convert.ToString(value.Value)) { Space = SpaceProcessingModeValues.Preserve });
						}
						sheetRow.Append(cell);
					}
					sheetData.Append(sheetRow);
				}
				worksheet.Append(sheetData);
				worksheetPart.Worksheet = worksheet;
				workbookPart.Workbook.Append(new S.Sheets(new S.Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = sheet.Name }));
			}
		}

		public void Close(object saveChanges, object filename, object routeWorkbook)
		{
		}

		private static string ColumnName(int column)
		{
			string name = "";
			for (; column > 0; column = (column - 1) / 26)
			{
				name = (char)('A' + (column - 1) % 26) + name;
			}
			return name;
		}
	}

	public class Worksheet
	{
		internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

		internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();

		internal readonly List<Range> BoldRanges = new List<Range>();

		internal readonly List<Range> TextRanges = new List<Range>();

		public Worksheet()
		{
			Name = "Sheet1";
		}

		public string Name { get; set; }

		/// <summary>
		/// All cells of the sheet.
		/// </summary>
		public Range Cells
		{
			get { return new Range(this, 0, 0, false); }
		}

		/// <summary>
		/// All rows of the sheet; Rows[n] is row n.
		/// </summary>
		public Range Rows
		{
			get { return new Range(this, 0, 0, true); }
		}

		/// <summary>
		/// Range["B:B"] is column B.
		/// </summary>
		public RangeSelector Range
		{
			get { return new RangeSelector(this); }
		}

		internal uint StyleOf(int row, int column)
		{
			return (uint)((BoldRanges.Any(r => r.Covers(row, column)) ? 1 : 0) + (TextRanges.Any(r => r.Covers(row, column)) ? 2 : 0));
		}

		public class RangeSelector
		{
			private readonly Worksheet sheet;

			internal RangeSelector(Worksheet sheet)
			{
				this.sheet = sheet;
			}

			public Range this[object cell]
			{
				get
				{
					string reference = cell.ToString().Split(':')[0];
					int column = 0;
					foreach (char letter in reference.TakeWhile(char.IsLetter))
					{
						column = column * 26 + char.ToUpperInvariant(letter) - 'A' + 1;
					}
					string digits = new string(reference.SkipWhile(char.IsLetter).ToArray());
					return new Range(sheet, digits == "" ? 0 : int.Parse(digits), column, false);
				}
			}
		}
	}

	/// <summary>
	/// A cell, a whole row (column 0), a whole column (row 0) or the whole sheet (both 0).
	/// </summary>
	public class Range
	{
		private readonly Worksheet sheet;

		private readonly int row;

		private readonly int column;

		private readonly bool rows;

		internal Range(Worksheet sheet, int row, int column, bool rows)
		{
			this.sheet = sheet;
			this.row = row;
			this.column = column;
			this.rows = rows;
		}

		/// <summary>
		/// [row, column] is that cell, whose value is set by assigning to it; on Rows, [n] is row n.
		/// </summary>
		public dynamic this[object rowIndex, object columnIndex = null]
		{
			get
			{
				if (rows && columnIndex == null)
				{
					return new Range(sheet, Convert.ToInt32(rowIndex), 0, false);
				}
				return new Range(sheet, Convert.ToInt32(rowIndex), Convert.ToInt32(columnIndex), false);
			}
			set
			{
				sheet.Values[Tuple.Create(Convert.ToInt32(rowIndex), Convert.ToInt32(columnIndex))] = value;
			}
		}

		public object NumberFormat
		{
			set
			{
				if ("@".Equals(value))
				{
					sheet.TextRanges.Add(this);
				}
			}
		}

		public Font Font
		{
			get { return new Font(this); }
		}

		public Range EntireColumn
		{
			get { return new Range(sheet, 0, column, false); }
		}

		public object ColumnWidth
		{
			set
			{
				sheet.ColumnWidths[column] = Convert.ToDouble(value);
			}
		}

		internal Worksheet Sheet
		{
			get { return sheet; }
		}

		internal bool Covers(int cellRow, int cellColumn)
		{
			return (row == 0 || row == cellRow) && (column == 0 || column == cellColumn);
		}
	}

	public class Font
	{
		private readonly Range range;

		internal Font(Range range)
		{
			this.range = range;
		}

		public object Bold
		{
			set
			{
				if (true.Equals(value))
				{
					range.Sheet.BoldRanges.Add(range);
				}
			}
		}
	}
}
