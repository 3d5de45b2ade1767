/*
 * Writes a two-sheet report workbook and a CSV file into the folder named by the only argument,
 * then prints both paths. Values, styling and page setup go to the active sheet, so everything
 * before AddSheetToDocument lands on the first sheet and the value after it lands on the new one.
 */
using System;
using System.Drawing;
using System.IO;
using IOLibs;

namespace IOLibs.Example
{
	/// <summary>
	/// Writes a small report workbook and a CSV file into the folder given as the first argument.
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			if( 1 != args.Length )
			{
				Console.Error.WriteLine( "Användning: Example <mapp>" );
				return 1;
			}
			Directory.CreateDirectory( args[0] );
			string workbookPath = Path.Combine( args[0], "report.xlsx" );
			string csvPath = Path.Combine( args[0], "report.csv" );

			var document = new ExcelDocument();
			document.SetNameOnActiveSheet( "Rapport" );
			document.SetValue( "Rubrik", "A1-C1" );
			// A colon lists cells rather than spanning them, so only A2 and B4 get 1.5 and B2
			// stays empty.
			document.SetValue( 1.5, "A2:B4" );
			document.SetValue( 10, new CellCoordinate_ZeroBased( 1, 2 ) );
			// A2 holds 1.5, B2 is empty and C2 holds 10 (zero-based row 1, column 2), so the sum
			// is 11.5.
			document.SetValue( "=SUM(A2:C2)", "D2" );
			ExcelStyle heading = document.CreateStyle( "Rubrik" );
			heading.Bold = true;
			heading.FontSize = 14;
			heading.FontColor = Color.DarkBlue;
			document.ApplyStyleOnCells( "Rubrik", "A1-C1" );
			document.SetBorder( Border.Bottom, BorderSize.Thick, "A1-C1" );
			document.SetColumnWidth( 20, "A" );
			document.SetTopMargin( 25 );
			document.SetLeftMargin( 15 );
			document.SetSheetOrientation( SheetOrientation.Landscape );

			document.AddSheetToDocument( "Bilaga", true );
			document.SetValue( "Andra bladet", "A1" );
			// SaveDocument refuses a path that already exists, so a second run into the same
			// folder throws here.
			document.SaveDocument( workbookPath );

			var csv = new GenericCsvDocument();
			csv.AddField( "Namn" );
			csv.AddField( "Värde" );
			csv.AddNewLine();
			csv.AddField( "Summa, alla" );
			csv.AddField( "13" );
			csv.AddNewLine();
			csv.WriteDataToFile( csvPath );

			Console.WriteLine( workbookPath );
			Console.WriteLine( csvPath );
			return 0;
		}
	}
}
