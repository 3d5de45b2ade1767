/*
 * Each test drives ExcelDocument through its public calls, saves the workbook and reads it back
 * with ClosedXML to check what landed in the file. In cell notation a hyphen spans a rectangle, a
 * colon lists cells, a bare number is a row and a bare letter a column, and values and page setup
 * go to the active sheet.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using IOLibs;
using Xunit;

namespace IOLibs.Tests
{
	/// <summary>
	/// One test a job, through ExcelDocument as a caller uses it, reading the saved file back.
	/// </summary>
	public class ExcelDocumentTests
	{
		/// <summary>
		/// Margins are stored as millimetres in inches, scaled by 3/8.5.
		/// </summary>
		private static double StoredMargin( uint millimeters )
		{
			// For 25 mm: 25 × 0.039370079 = 0.98425, then × 3 / 8.5 = 0.34738, which the asserts
			// compare to six decimals.
			return millimeters * 0.039370079 * 3.0 / 8.5;
		}

		[Fact]
		public void Sheets_AreAddedSelectedAndRenamed()
		{
			var document = new ExcelDocument();
			// False adds the sheet without activating it, so Sheet1 stays active; true makes the
			// new sheet active.
			document.AddSheetToDocument( "B", false );
			Assert.Equal( "Sheet1", document.GetActiveSheetName() );
			document.AddSheetToDocument( "C", true );
			Assert.Equal( "C", document.GetActiveSheetName() );
			// Index 1 is B, the first sheet added, which is renamed to Bladet here.
			document.SetActiveSheet( 1 );
			document.SetNameOnActiveSheet( "Bladet" );
			document.SetActiveSheet( "Sheet1" );
			Assert.Equal( 0, document.GetActiveSheetIndex() );
			document.SetValue( "på Sheet1", "A1" );

			using XLWorkbook saved = Saved.Open( document );
			// Sheets added without an index are appended in the order they were added.
			Assert.Equal( new[] { "Sheet1", "Bladet", "C" }, saved.Worksheets.Select( sheet => sheet.Name ) );
			Assert.Equal( "på Sheet1", saved.Worksheet( "Sheet1" ).Cell( "A1" ).GetString() );
			Assert.True( saved.Worksheet( "C" ).Cell( "A1" ).IsEmpty() );
		}

		[Fact]
		public void InsertedSheet_GoesInAfterTheGivenIndex()
		{
			var document = new ExcelDocument();
			document.AddSheetToDocument( "B", true );
			// The index is the sheet the new one follows, so C takes position 1 and pushes B to 2,
			// while B stays active.
			document.AddSheetToDocument( "C", 0, false );
			Assert.Equal( "B", document.GetActiveSheetName() );
			// D follows B at index 2 and so takes index 3, which becomes active.
			document.AddSheetToDocument( "D", 2, true );
			Assert.Equal( 3, document.GetActiveSheetIndex() );

			using XLWorkbook saved = Saved.Open( document );
			Assert.Equal( new[] { "Sheet1", "C", "B", "D" }, saved.Worksheets.Select( sheet => sheet.Name ) );
		}

		[Fact]
		public void MarginsAndOrientation_ApplyToTheActiveSheet()
		{
			var document = new ExcelDocument();
			document.SetTopMargin( 25 );
			document.SetBottomMargin( 20 );
			document.SetLeftMargin( 15 );
			document.SetRightMargin( 10 );
			document.SetPrintHeaderMargin( 8 );
			document.SetPrintFooterMargin( 6 );
			document.SetSheetOrientation( SheetOrientation.Landscape );
			// Once B is active, the top margin of 5 reaches only B, and B keeps its portrait
			// orientation.
			document.AddSheetToDocument( "B", true );
			document.SetTopMargin( 5 );

			using XLWorkbook saved = Saved.Open( document );
			IXLPageSetup first = saved.Worksheet( "Sheet1" ).PageSetup;
			Assert.Equal( StoredMargin( 25 ), first.Margins.Top, 6 );
			Assert.Equal( StoredMargin( 20 ), first.Margins.Bottom, 6 );
			Assert.Equal( StoredMargin( 15 ), first.Margins.Left, 6 );
			Assert.Equal( StoredMargin( 10 ), first.Margins.Right, 6 );
			Assert.Equal( StoredMargin( 8 ), first.Margins.Header, 6 );
			Assert.Equal( StoredMargin( 6 ), first.Margins.Footer, 6 );
			Assert.Equal( XLPageOrientation.Landscape, first.PageOrientation );
			IXLPageSetup second = saved.Worksheet( "B" ).PageSetup;
			Assert.Equal( StoredMargin( 5 ), second.Margins.Top, 6 );
			Assert.NotEqual( XLPageOrientation.Landscape, second.PageOrientation );
			// Every sheet is saved to print one page wide.
			Assert.Equal( 1, second.PagesWide );
			Assert.Equal( 10000, second.PagesTall );
		}

		[Fact]
		public void Values_AreSetByNotationAndByCoordinate()
		{
			var document = new ExcelDocument();
			// A1-B2 fills all four cells, while C1:C3 names only C1 and C3 and leaves C2 empty.
			document.SetValue( 2.5, "A1-B2" );
			document.SetValue( "text", "C1:C3" );
			// Row first, then column, both zero-based: (4, 0) is A5 and (4, 1) is B5.
			document.SetValue( 7, new CellCoordinate_ZeroBased( 4, 0 ) );
			document.SetValue( "rad 5", new CellCoordinate_ZeroBased( 4, 1 ) );
			document.SetValue( "=A1*2", "D1" );
			// A formula wrapped in quotes is stored as the formula, without the quotes.
			document.SetValue( "\"=A1+1\"", "D2" );
			// Text that looks like a number stays text, leading zeros included.
			document.SetValue( "007", "E1" );

			using XLWorkbook saved = Saved.Open( document );
			IXLWorksheet sheet = saved.Worksheet( 1 );
			foreach( string cell in new[] { "A1", "B1", "A2", "B2" } )
			{
				Assert.Equal( 2.5, sheet.Cell( cell ).GetDouble() );
			}
			Assert.Equal( "text", sheet.Cell( "C1" ).GetString() );
			Assert.True( sheet.Cell( "C2" ).IsEmpty() );
			Assert.Equal( "text", sheet.Cell( "C3" ).GetString() );
			Assert.Equal( 7, sheet.Cell( "A5" ).GetDouble() );
			Assert.Equal( "rad 5", sheet.Cell( "B5" ).GetString() );
			Assert.Equal( "A1*2", sheet.Cell( "D1" ).FormulaA1 );
			// A1 holds 2.5, so A1*2 reads back as 5.
			Assert.Equal( 5, sheet.Cell( "D1" ).GetDouble() );
			Assert.Equal( "A1+1", sheet.Cell( "D2" ).FormulaA1 );
			Assert.Equal( XLDataType.Text, sheet.Cell( "E1" ).DataType );
			Assert.Equal( "007", sheet.Cell( "E1" ).GetString() );
		}

		[Fact]
		public void Clear_EmptiesCellsRowsAndColumnsAndKeepsTheirFormat()
		{
			var document = new ExcelDocument();
			// Fills the nine cells from A1 through C3 with 1.
			document.SetValue( 1, "A1-C3" );
			document.SetBold( true, "A1" );
			document.ClearCell( "A1" );
			// An empty string is expected to leave B1 empty, the same as clearing it.
			document.SetValue( "", "B1" );
			document.ClearCell( "2" );
			// With row 2 and column C cleared too, only A3 and B3 of the nine still hold a value;
			// A1 is empty but keeps its bold.
			document.ClearCell( "C" );

			using XLWorkbook saved = Saved.Open( document );
			IXLWorksheet sheet = saved.Worksheet( 1 );
			Assert.Equal( new[] { "A3", "B3" }, sheet.CellsUsed().Select( cell => cell.Address.ToString() ) );
			Assert.True( sheet.Cell( "A1" ).Style.Font.Bold );
		}

		[Fact]
		public void Clear_ReachesTheLastColumnAndRowOfTheLimits()
		{
			var document = new ExcelDocument( 9, 4 );
			document.SetValue( 1, "A1-E1" );
			// One notation can mix a list and a rectangle: F1, plus A10 and B10.
			document.SetValue( 2, "F1:A10-B10" );
			document.ClearCell( "1" );
			// Clearing row 1 is expected to stop at column E and clearing column A to reach row
			// 10, so F1, beyond that column, and B10, in another column, survive.
			document.ClearCell( "A" );

			using XLWorkbook saved = Saved.Open( document );
			Assert.Equal( new[] { "F1", "B10" }, saved.Worksheet( 1 ).CellsUsed().Select( cell => cell.Address.ToString() ) );
		}

		[Fact]
		public void ColumnsAndRows_GetWidthHidingAndHeight()
		{
			var document = new ExcelDocument();
			// Width is in characters; the check allows rounding at the second decimal.
			document.SetColumnWidth( 12.5, "B-C" );
			document.SetColumnHidden( true, "D" );
			document.SetRowHeight( 30, "2-4" );
			// Turning automatic height on gives row 3 back the sheet's default height, while rows
			// 2 and 4 keep their 30.
			document.SetRowHeightAuto( true, "3" );

			using XLWorkbook saved = Saved.Open( document );
			IXLWorksheet sheet = saved.Worksheet( 1 );
			Assert.Equal( 12.5, sheet.Column( "B" ).Width, 2 );
			Assert.Equal( 12.5, sheet.Column( "C" ).Width, 2 );
			Assert.True( sheet.Column( "D" ).IsHidden );
			Assert.False( sheet.Column( "C" ).IsHidden );
			Assert.Equal( 30, sheet.Row( 2 ).Height );
			Assert.Equal( sheet.RowHeight, sheet.Row( 3 ).Height );
			Assert.Equal( 30, sheet.Row( 4 ).Height );
		}

		[Fact]
		public void Formatting_LandsOnCellsRowsAndColumns()
		{
			var document = new ExcelDocument();
			document.SetBorder( Border.Top, BorderSize.Thin, "A1" );
			document.SetBorder( Border.Bottom, BorderSize.Thick, "A1" );
			document.SetBorder( Border.Left, BorderSize.Medium, "A1" );
			document.SetBorder( Border.Right, BorderSize.Thin, "A1" );
			// The later call wins, so the right border of A1 goes back to none.
			document.SetBorder( Border.Right, BorderSize.None, "A1" );
			document.SetBold( true, "A1" );
			document.SetItalic( true, "A2" );
			document.SetStrikethrough( true, "A3" );
			document.SetNumberFormat( "0.00", "A1-A3" );
			document.SetHorizontalAlignment( HorizontalAlignment.Right, "A1" );
			document.SetVerticalAlignment( VerticalAlignment.Top, "A1" );
			document.SetFontName( "Courier New", "A2" );
			document.SetFontColor( Color.Red, "A2" );
			document.SetFontSize( 10.5, "A2" );
			// A bare row or column styles the whole of it, checked at its far end: XFD5 for row 5
			// and F1048576 for column F.
			document.SetBold( true, "5" );
			document.SetItalic( true, "F" );

			string path = Path.Combine( Saved.NewFolder(), "format.xlsx" );
			document.SaveDocument( path );
			// Whole rows and columns are styled as such, not cell by cell.
			Assert.True( new FileInfo( path ).Length < 100000 );
			using var saved = new XLWorkbook( path );
			IXLWorksheet sheet = saved.Worksheet( 1 );
			IXLStyle a1 = sheet.Cell( "A1" ).Style;
			Assert.Equal( XLBorderStyleValues.Thin, a1.Border.TopBorder );
			Assert.Equal( XLBorderStyleValues.Thick, a1.Border.BottomBorder );
			Assert.Equal( XLBorderStyleValues.Medium, a1.Border.LeftBorder );
			Assert.Equal( XLBorderStyleValues.None, a1.Border.RightBorder );
			Assert.True( a1.Font.Bold );
			// Bold on A1 leaves italic alone; italic is set only on A2.
			Assert.False( a1.Font.Italic );
			Assert.Equal( "0.00", a1.NumberFormat.Format );
			Assert.Equal( XLAlignmentHorizontalValues.Right, a1.Alignment.Horizontal );
			Assert.Equal( XLAlignmentVerticalValues.Top, a1.Alignment.Vertical );
			IXLStyle a2 = sheet.Cell( "A2" ).Style;
			Assert.True( a2.Font.Italic );
			Assert.Equal( "Courier New", a2.Font.FontName );
			Assert.Equal( Color.Red.ToArgb(), a2.Font.FontColor.Color.ToArgb() );
			Assert.Equal( 10.5, a2.Font.FontSize );
			Assert.Equal( "0.00", a2.NumberFormat.Format );
			Assert.True( sheet.Cell( "A3" ).Style.Font.Strikethrough );
			Assert.True( sheet.Cell( "XFD5" ).Style.Font.Bold );
			Assert.True( sheet.Cell( "F1048576" ).Style.Font.Italic );
			// E4 lies outside row 5 and column F, so it stays plain.
			Assert.False( sheet.Cell( "E4" ).Style.Font.Italic );
		}

		[Fact]
		public void NamedStyle_IsAppliedByNameAndByObject()
		{
			var document = new ExcelDocument();
			ExcelStyle heading = document.CreateStyle( "Rubrik" );
			heading.FontName = "Georgia";
			heading.FontSize = 16;
			heading.FontColor = Color.Blue;
			heading.Bold = true;
			heading.Italic = true;
			heading.Strikeout = true;
			document.ApplyStyleOnCells( "Rubrik", "A1-B1" );
			// A fresh style applied later replaces B1's heading font with the defaults read back
			// below: Arial 10, not bold, italic or struck out.
			document.ApplyStyleOnCells( document.CreateStyle( "Normal" ), "B1" );

			using XLWorkbook saved = Saved.Open( document );
			IXLFont a1 = saved.Worksheet( 1 ).Cell( "A1" ).Style.Font;
			Assert.Equal( "Georgia", a1.FontName );
			Assert.Equal( 16, a1.FontSize );
			Assert.Equal( Color.Blue.ToArgb(), a1.FontColor.Color.ToArgb() );
			Assert.True( a1.Bold && a1.Italic && a1.Strikethrough );
			IXLFont b1 = saved.Worksheet( 1 ).Cell( "B1" ).Style.Font;
			Assert.Equal( "Arial", b1.FontName );
			Assert.Equal( 10, b1.FontSize );
			Assert.False( b1.Bold || b1.Italic || b1.Strikethrough );
		}
	}
}
