/*
 * Turns an Excel-like text selection into a list of zero-based cell, row and column coordinates.
 * The text is split on ':' into tokens. A token without '-' is parsed as one coordinate, and a
 * token with '-' is expanded by ParseRange into every coordinate between its two ends. Each
 * coordinate's kind is checked against the three allow flags. Any rejected or malformed token
 * throws an ExcelException before the list is returned, so no partial result escapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IOLibs;

namespace CSharpTest
{
	class CoordinateParser
	{
		public static IEnumerable<Coordinate> ParseCoordinates( string cells, AllowCells allowCells, AllowRows allowRows, AllowColumns allowColumns )
		{
			var list = new List<Coordinate>();
			// An empty string still splits into one empty token, and ParseCoordinate rejects that.
			if( null == cells )
			{
				throw ExcelException.New( "( string cells, ... ) - cells får inte vara null." );
			}
		
			// Array of cells which can be rangecells or cells.
			string[] enumerationCells = cells.Split(new[] {':'});
		
			foreach( string excelCoordinate in enumerationCells )
			{
				// Only the first '-' splits the token, so "A1-B2-C3" leaves "B2-C3" as the second
				// end, and that end fails to parse.
				int rangeIndex = excelCoordinate.IndexOf('-');
				if( -1 == rangeIndex )
				{
					Coordinate singleCoordinate = ParseCoordinate( excelCoordinate );
					CheckTypeAllowed( allowCells, allowRows, allowColumns, singleCoordinate );
					list.Add( singleCoordinate );
				}
				else
				{
					ParseRange( allowCells, allowRows, allowColumns, list, rangeIndex, excelCoordinate );
				}
			}
			return list;
		}

		/// <summary>
		/// Expands an inclusive range into single coordinates, both ends included, whichever end is
		/// written first. Both ends must be of the same kind (cell, row or column), otherwise it
		/// throws.
		/// </summary>
		private static void ParseRange( AllowCells allowCells, AllowRows allowRows, AllowColumns allowColumns, List<Coordinate> list, int rangeIndex, string cellToken )
		{
			Coordinate fromCoordinate = ParseCoordinate( cellToken.Substring( 0, rangeIndex ) );
			Coordinate toCoordinate = ParseCoordinate( cellToken.Substring( rangeIndex+1 ) );

			if( fromCoordinate.Type != toCoordinate.Type )
			{
				throw ExcelException.New( $"() - Båda Excel-koordinaterna i en \"Range\"-selection måste vara av samma typ. Range: {cellToken}" );
			}

			// Checking only the first end is enough because the two types were just shown to be
			// equal.
			CheckTypeAllowed( allowCells, allowRows, allowColumns, fromCoordinate );

			switch( fromCoordinate.Type )
			{
				case Coordinate.CoordType.Cell:
					{
						CellCoordinate_ZeroBased from = (CellCoordinate_ZeroBased) fromCoordinate;
						CellCoordinate_ZeroBased to = (CellCoordinate_ZeroBased) toCoordinate;
						// Example: "B3-A1" gives from (2,1) and to (0,0); the loops run rows 0..2
						// and columns 0..1, adding six cells row by row.
						for( uint row = Math.Min( from.Row, to.Row ); row <= Math.Max( from.Row, to.Row ); row++ )
						{
							for( uint column = Math.Min( from.Column, to.Column ); column <= Math.Max( from.Column, to.Column ); column++ )
							{
								list.Add( new CellCoordinate_ZeroBased( row, column ) );
							}
						}
					}
					break;
				case Coordinate.CoordType.Row:
					{
						RowCoordinate_ZeroBased from = (RowCoordinate_ZeroBased) fromCoordinate;
						RowCoordinate_ZeroBased to = (RowCoordinate_ZeroBased) toCoordinate;
						for( uint row = Math.Min( from.Row, to.Row ); row <= Math.Max( from.Row, to.Row ); row++ )
						{
							list.Add( new RowCoordinate_ZeroBased( row ) );
						}
					}
					break;
				case Coordinate.CoordType.Column:
					{
						ColumnCoordinate_ZeroBased from = (ColumnCoordinate_ZeroBased) fromCoordinate;
						ColumnCoordinate_ZeroBased to = (ColumnCoordinate_ZeroBased) toCoordinate;
						for( uint column = Math.Min( from.Column, to.Column ); column <= Math.Max( from.Column, to.Column ); column++ )
						{
							list.Add( new ColumnCoordinate_ZeroBased( column ) );
						}
					}
					break;
			}
		}

		/// <summary>
		/// Each disallowed kind throws a plain Exception only to reach the catch, which rethrows it
		/// as an ExcelException naming the coordinate type.
		/// </summary>
		private static void CheckTypeAllowed( AllowCells allowCells, AllowRows allowRows, AllowColumns allowColumns, Coordinate coordinate )
		{
			try
			{
				switch( coordinate.Type )
				{
					case Coordinate.CoordType.Cell:
						if( AllowCells.no == allowCells )
						{
							throw new Exception();
						}
						break;
					case Coordinate.CoordType.Row:
						if( AllowRows.no == allowRows )
						{
							throw new Exception();
						}
						break;
					case Coordinate.CoordType.Column:
						if( AllowColumns.no == allowColumns )
						{
							throw new Exception();
						}
						break;
				}
			}
			catch( Exception )
			{
				throw ExcelException.New( $"() - Den anropade Excel-funktionaliteten tillåter inte koordinater av typen {coordinate.Type}." );
			}
		}

		private static Coordinate ParseCoordinate( string cellToken )
		{
			string column = null;
			uint? row = null;

			// Digits are found anywhere, but the token is split at the first one: the text before
			// it is the column, and the rest must parse as a whole row number, so "A1B" throws.
			List<char> onlyDigits = cellToken.Where( c => ( ( c >= '0' ) && ( c <= '9' ) ) ).ToList();
			if( 0 != onlyDigits.Count )
			{
				int integerIndex = cellToken.IndexOf( onlyDigits.First() );
				column = cellToken.Substring( 0, integerIndex );
				uint rowTemp;
				if( !uint.TryParse( cellToken.Substring( integerIndex ), out rowTemp ) )
				{
					throw ExcelException.New( "() - Radnummer i Excel kan endast bestå av ett giltigt heltal. Koordinat: " + cellToken );
				}
			
				// Rows are written one-based and stored zero-based, so "A1" gives row 0; a row of
				// 0 is rejected before the decrement.
				if( 0 == rowTemp )
				{
					throw ExcelException.New( "() - Rad = 0 är inte giltigt i Excel." );
				}
				rowTemp--;
				row = rowTemp;
			}
			else
			{
				column = cellToken;
			}
		
			// Digits alone ("5") make a row, letters alone ("C") a column, and both together a
			// cell; an empty or whitespace-only token throws here.
			if( !row.HasValue && string.IsNullOrWhiteSpace( column ) )
			{
				throw ExcelException.New( "() - \"" + cellToken + "\" är inte en giltig koordinat i Excel." );
			}

			if( row.HasValue && !string.IsNullOrWhiteSpace( column ) )
			{
				return new CellCoordinate_ZeroBased( row.Value, ParseColumn( column ) );
			}

			if( row.HasValue )
			{
				return new RowCoordinate_ZeroBased( row.Value );
			}

			return new ColumnCoordinate_ZeroBased( ParseColumn( column ) );
		}


		/// <summary>
		/// Reads letters as bijective base 26 and returns a zero-based index: A=0, Z=25, AA=26. For
		/// "AB": -1 + 2*1 + 1*26 = 27. Lowercase is accepted through ToUpperInvariant, and only the
		/// letters A to Z are.
		/// </summary>
		private static uint ParseColumn( string column )
		{
			if( string.IsNullOrWhiteSpace( column ) )
			{
				ExcelException.Throw( $"( {column} ): Minst en cell, rad eller kolumn måste vara angiven." );
			}

			column = column.ToUpperInvariant();

			if( !column.All( c => ( c >= 'A' ) && ( c <= 'Z' ) ) )
			{
				ExcelException.Throw( $"( {column} ): Endast bokstäver är tillåtna i kolumner." );
			}

			List<char> reversedCharacters = column.Reverse().ToList();
			int columnInt = -1;

			for( int i = 0; i < reversedCharacters.Count; i++ )
			{
				columnInt += CharToInt( reversedCharacters[i] ) * ( (int)Math.Pow( 26, i ) );
			}

			// 16383 is the index of "XFD": 24*676 + 6*26 + 4 - 1. Four or more letters are past it,
			// and from eight on the sum above overflows, so the length is checked too.
			if( ( column.Length > 3 ) || ( columnInt > 16383 ) )
			{
				ExcelException.Throw( $"( {column} ): Kolumnen ligger utanför räckvidden för antal tillåtna kolumner." );
			}

			return (uint)columnInt;
		}

		/// <summary>
		/// Maps 'A' to 1 and 'Z' to 26; ParseColumn has already made the text uppercase and limited
		/// it to A to Z.
		/// </summary>
		private static int CharToInt( char c )
		{
			return ( c - 'A' ) + 1;
		}
	}
}
