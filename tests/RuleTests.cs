/*
 * Checks the cell notation SetValue accepts, and the inputs ExcelDocument refuses with an
 * ExcelException: malformed cells, bad save paths, bad sheet names and indexes, and unknown or
 * repeated style names.
 */
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using IOLibs;
using Xunit;

namespace IOLibs.Tests
{
	/// <summary>
	/// The rules the jobs rest on: cell notation and the refusals.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void Notation_FillsRectanglesAndListsInAnyCase()
		{
			var document = new ExcelDocument();
			// Lower-case letters are accepted.
			document.SetValue( 1, "b2-c3" );
			document.SetValue( 2, "E1:E3" );
			// XFD is the last column the notation accepts; XFE1 below is refused.
			document.SetValue( 3, "XFD1" );

			using XLWorkbook saved = Saved.Open( document );
			IXLWorksheet sheet = saved.Worksheet( 1 );
			// Within A1:D4 only the filled rectangle is used, listed row by row.
			Assert.Equal( new[] { "B2", "C2", "B3", "C3" }, sheet.Range( "A1:D4" ).CellsUsed().Select( cell => cell.Address.ToString() ) );
			Assert.Equal( 2, sheet.Cell( "E1" ).GetDouble() );
			Assert.True( sheet.Cell( "E2" ).IsEmpty() );
			Assert.Equal( 2, sheet.Cell( "E3" ).GetDouble() );
			Assert.Equal( 3, sheet.Cell( "XFD1" ).GetDouble() );
		}

		/// <summary>
		/// Refused in turn: a column past XFD, row 0, trailing letters, a bare row (SetValue does
		/// not take it, though ClearCell does), a range that does not end in a cell, and an empty
		/// list entry.
		/// </summary>
		[Theory]
		[InlineData( "XFE1" )]
		[InlineData( "A0" )]
		[InlineData( "A1B" )]
		[InlineData( "3" )]
		[InlineData( "A1-3" )]
		[InlineData( "A1:" )]
		public void Notation_RefusesWhatIsNoCell( string cells )
		{
			Assert.Throws<ExcelException>( () => new ExcelDocument().SetValue( 1, cells ) );
		}

		[Fact]
		public void SaveDocument_RefusesBlankPathOtherExtensionAndExistingPath()
		{
			string folder = Saved.NewFolder();
			string existing = Path.Combine( folder, "finns.xlsx" );
			File.WriteAllText( existing, "gammal" );
			var document = new ExcelDocument();

			Assert.Throws<ExcelException>( () => document.SaveDocument( " " ) );
			Assert.Throws<ExcelException>( () => document.SaveDocument( Path.Combine( folder, "fel.xls" ) ) );
			// A path with no extension is refused, the same as one with the wrong extension.
			Assert.Throws<ExcelException>( () => document.SaveDocument( Path.Combine( folder, "utan" ) ) );
			Assert.Throws<ExcelException>( () => document.SaveDocument( existing ) );
			// A folder carrying the .xlsx name is refused as well.
			Directory.CreateDirectory( Path.Combine( folder, "mapp.xlsx" ) );
			Assert.Throws<ExcelException>( () => document.SaveDocument( Path.Combine( folder, "mapp.xlsx" ) ) );
			// None of the refused saves touched the existing file.
			Assert.Equal( "gammal", File.ReadAllText( existing ) );
			// A refused save leaves the document usable, and the extension is compared in any case.
			document.SaveDocument( Path.Combine( folder, "STOR.XLSX" ) );
			Assert.True( File.Exists( Path.Combine( folder, "STOR.XLSX" ) ) );
		}

		[Fact]
		public void Sheets_RefuseBlankDuplicateAndUnknownNames()
		{
			var document = new ExcelDocument();
			Assert.Throws<ExcelException>( () => document.AddSheetToDocument( " ", true ) );
			Assert.Throws<ExcelException>( () => document.AddSheetToDocument( "Sheet1", true ) );
			// The duplicate-name check also holds when inserting at an index.
			Assert.Throws<ExcelException>( () => document.AddSheetToDocument( "Sheet1", 0, true ) );
			Assert.Throws<ExcelException>( () => document.SetActiveSheet( "Saknas" ) );
			// Index 1 lies past the only sheet.
			Assert.Throws<ExcelException>( () => document.SetActiveSheet( 1 ) );
			Assert.Throws<ExcelException>( () => document.SetNameOnActiveSheet( "" ) );
			using XLWorkbook saved = Saved.Open( document );
			// After every refusal the workbook still holds just Sheet1.
			Assert.Equal( new[] { "Sheet1" }, saved.Worksheets.Select( sheet => sheet.Name ) );
		}

		[Fact]
		public void Styles_RefuseUnknownAndDuplicateNames()
		{
			var document = new ExcelDocument();
			document.CreateStyle( "Rubrik" );
			// Style names must be unique within a document, and getting or applying an unknown one
			// fails.
			Assert.Throws<ExcelException>( () => document.CreateStyle( "Rubrik" ) );
			Assert.Throws<ExcelException>( () => document.GetStyle( "Saknas" ) );
			Assert.Throws<ExcelException>( () => document.ApplyStyleOnCells( "Saknas", "A1" ) );
		}
	}
}
