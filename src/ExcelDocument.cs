using System;
using System.Collections.Generic;
using System.IO;
using CSharpTest;

namespace IOLibs
{
	/// <summary>
	/// Class representing an Excel-document and all it's sheets and content.
	/// </summary>
	public class ExcelDocument : IExcelDocument
	{
		#region Initialization - Setting up required stuff.
		/// <summary>
		/// Constructor, uses the default max rows and max columns.
		/// </summary>
		public ExcelDocument()
		{
			// The largest zero-based indices in an xlsx sheet: 1,048,576 rows and 16,384 columns.
			_maxRow = 1048575;
			_maxColumn = 16383;
			_theWrapper = new SmartXlsWrapper( _maxRow, _maxColumn );
		}

		/// <summary>
		/// Constructor, allows you to specify max rows and columns.
		/// </summary>
		/// <param name="maxRow"></param>
		/// <param name="maxColumn"></param>
		public ExcelDocument( uint maxRow, uint maxColumn )
		{
			_maxRow = maxRow;
			_maxColumn = maxColumn;
			_theWrapper = new SmartXlsWrapper( _maxRow, _maxColumn );
		}
		#endregion

		#region Save / Load document from file.
		/// <summary>
		/// Saves an Excel document to disk.
		/// </summary>
		/// <param name="pathAndFilename"></param>
		/// <exception cref="ExcelException"></exception>
		public void SaveDocument( string pathAndFilename )
		{
			// Refuses a blank path, any extension other than ".xlsx" (compared case-insensitively)
			// and an existing file or folder at that path. Existing files are never overwritten.
			try
			{
				if( string.IsNullOrWhiteSpace( pathAndFilename ) )
				{
					ExcelException.Throw( "(): Sökvägen får inte vara en blank sträng:" + Path.GetExtension( pathAndFilename ) );
				}

				// Path.GetExtension returns an empty string when there is no extension, so such
				// paths are rejected here.
				if( 0 != string.CompareOrdinal( Path.GetExtension( pathAndFilename ).ToLower(), ".xlsx" ) )
				{
					ExcelException.Throw( "(): Sökvägen har en felaktig filändelse:" + Path.GetExtension( pathAndFilename ) );
				}

				if( Directory.Exists( pathAndFilename ) )
				{
					ExcelException.Throw( "(): Det finns en mapp med samma sökväg som filen du försöker spara." );
				}

				if( File.Exists( pathAndFilename ) )
				{
					ExcelException.Throw( "(): Det finns redan en fil med samma sökväg som filen du försöker spara." );
				}

				// After a successful save the wrapper is disposed and cleared, so this instance
				// can't be used again. If the save throws, the wrapper stays and the document can
				// still be used.
				_theWrapper.SaveDocument( pathAndFilename );
				_theWrapper.Dispose();
				_theWrapper = null;
			}
			catch( ExcelException )
			{
				// Our own exceptions pass through unchanged. Anything else from the library is
				// wrapped below with its message and kept as the inner exception.
				throw;
			}
			catch( Exception e )
			{
				ExcelException.Throw( "() - Excelbiblioteket gav följande fel:\n" + e.Message, e );
			}
		}
		#endregion

		#region Sheet-operations - Add, select.
		/// <summary>
		/// Adds a sheet to the document, makes the new sheet the active sheet.
		/// </summary>
		/// <param name="sheetName"></param>
		/// <param name="setSheetAsActive"></param>
		/// <exception cref="ExcelException"></exception>
		public void AddSheetToDocument( string sheetName, bool setSheetAsActive )
		{
			if( string.IsNullOrWhiteSpace( sheetName ) )
			{
				ExcelException.Throw( $"( {sheetName} ): Namnet får inte vara tomt." );
			}

			if( -1 != GetSheetIndexFromName( sheetName ) )
			{
				ExcelException.Throw( $"( {sheetName} ): Det finns redan ett sheet med det namnet." );
			}

			// Save current sheet name.
			string activeSheetName = GetActiveSheetName();

			_theWrapper.AddSheetToDocument( sheetName );

			// If we should set as active it becomes active by default.
			if( setSheetAsActive )
			{
				SetActiveSheet( sheetName );
			}
			else
			{
				// We shouldn't set the new sheet as active, so set the old one as active again.
				SetActiveSheet( activeSheetName );
			}
		}


		/// <summary>
		/// Adds a sheet to the document, makes the new sheet the active sheet.
		/// </summary>
		/// <param name="sheetName"></param>
		/// <param name="setSheetAsActive"></param>
		/// <param name="sheetIndexWhereNewSheetWillBeInsertedAfter">The sheet will be inserted at index 
		/// <paramref name="sheetIndexWhereNewSheetWillBeInsertedAfter"/> + 1 und will occupy 
		/// <paramref name="sheetIndexWhereNewSheetWillBeInsertedAfter"/> + 1 to become the new sheet occupying that index.
		///</param>
		/// <exception cref="ExcelException"></exception>
		public void AddSheetToDocument( string sheetName, uint sheetIndexWhereNewSheetWillBeInsertedAfter, bool setSheetAsActive )
		{
			if( string.IsNullOrWhiteSpace( sheetName ) )
			{
				ExcelException.Throw( $"( {sheetName} ): Namnet får inte vara tomt." );
			}

			if( -1 != GetSheetIndexFromName( sheetName ) )
			{
				ExcelException.Throw( $"( {sheetName} ): Det finns redan ett sheet med det namnet." );
			}

			// Save current sheet name.
			string activeSheetName = GetActiveSheetName();

			// The wrapper inserts the new sheet at the index it is given.
			_theWrapper.AddSheetToDocument( sheetName, sheetIndexWhereNewSheetWillBeInsertedAfter + 1 );

			// If we should set new sheet as active, it becomes active by default.
			if( setSheetAsActive )
			{
				SetActiveSheet( sheetName );
			}
			else
			{
				// We shouldn't set the new sheet as active, so we set the previously active sheet as active again.
				SetActiveSheet( activeSheetName );
			}
		}
		#endregion

		#region Sheet operations - Margins.
		/// <summary>
		/// Sets the top margin to the active sheet in the document.
		/// </summary>
		/// <param name="marginInMillimeter"></param>
		public void SetTopMargin( uint marginInMillimeter )
		{
			// Like the other margin setters, this affects only the active sheet. Switch sheets
			// with SetActiveSheet first.
			_theWrapper.SetTopMargin( marginInMillimeter );
		}

		/// <summary>
		/// Sets the bottom margin to the active sheet in the document.
		/// </summary>
		/// <param name="marginInMillimeter"></param>
		public void SetBottomMargin( uint marginInMillimeter )
		{
			_theWrapper.SetBottomMargin( marginInMillimeter );
		}

		/// <summary>
		/// Sets the left margin to the active sheet in the document.
		/// </summary>
		/// <param name="marginInMillimeter"></param>
		public void SetLeftMargin( uint marginInMillimeter )
		{
			_theWrapper.SetLeftMargin( marginInMillimeter );
		}

		/// <summary>
		/// Sets the right margin to the active sheet in the document.
		/// </summary>
		/// <param name="marginInMillimeter"></param>
		public void SetRightMargin( uint marginInMillimeter )
		{
			_theWrapper.SetRightMargin( marginInMillimeter );
		}

		/// <summary>
		/// Sets the header margin for page prints to the active sheet in the document.
		/// </summary>
		/// <param name="marginInMillimeter"></param>
		public void SetPrintHeaderMargin( uint marginInMillimeter )
		{
			_theWrapper.SetPrintHeaderMargin( marginInMillimeter );
		}

		/// <summary>
		/// Sets the footer margin for page prints to the active sheet in the document.
		/// </summary>
		/// <param name="marginInMillimeter"></param>
		public void SetPrintFooterMargin( uint marginInMillimeter )
		{
			_theWrapper.SetPrintFooterMargin( marginInMillimeter );
		}
		#endregion

		#region Sheet info - Get names, get indicies etc.
		/// <summary>
		/// Sets a sheet by the name specified in the document as active.
		/// </summary>
		/// <param name="sheetName"></param>
		/// <exception cref="ExcelException"></exception>
		public void SetActiveSheet( string sheetName )
		{
			if( string.IsNullOrWhiteSpace( sheetName ) )
			{
				ExcelException.Throw( $"( {sheetName} ): Namnet får inte vara tomt eller bara bestå av whitespace." );
			}

			int indexForSheet = GetSheetIndexFromName( sheetName );

			if( -1 == indexForSheet )
			{
				ExcelException.Throw( $"( {sheetName} ): Det finns inget sheet med det namnet." );
			}

			_theWrapper.SetActiveSheet( indexForSheet );
		}

		/// <summary>
		/// Sets a sheet by the index in the document as active.
		/// </summary>
		/// <param name="sheetIndex"></param>
		/// <exception cref="ExcelException"></exception>
		public void SetActiveSheet( uint sheetIndex )
		{
			// The uint parameter rules out negative indices, so only the upper bound needs
			// checking. Valid values are 0 to count - 1.
			if( sheetIndex >= _theWrapper.GetNoOfSheetsInDocument() )
			{
				ExcelException.Throw( $"( {sheetIndex} ): Angivet index är större än antalet sheets i dokumentet." );
			}

			_theWrapper.SetActiveSheet( (int)sheetIndex );
		}

		/// <summary>
		/// Sets the name of the active sheet.
		/// </summary>
		/// <param name="sheetName"></param>
		/// <exception cref="ExcelException"></exception>
		public void SetNameOnActiveSheet( string sheetName )
		{
			// Only blank names are rejected here. Uniqueness is checked when sheets are added, not
			// on rename.
			if( string.IsNullOrWhiteSpace( sheetName ) )
			{
				ExcelException.Throw( $"( {sheetName} ): Namnet får inte vara tomt eller bara bestå av whitespace." );
			}

			_theWrapper.SetNameOnActiveSheet( sheetName );
		}

		/// <summary>
		/// Sets the sheets orientation, landscape or portrait.
		/// </summary>
		/// <param name="orientation"></param>
		public void SetSheetOrientation( SheetOrientation orientation )
		{
			_theWrapper.SetSheetOrientation( orientation );
		}

		/// <summary>
		/// Returns the name of the currently active sheet.
		/// </summary>
		/// <returns></returns>
		public string GetActiveSheetName()
		{
			return _theWrapper.GetActiveSheetName();
		}

		/// <summary>
		/// Returns the index of the currently active sheet.
		/// </summary>
		/// <returns></returns>
		public int GetActiveSheetIndex()
		{
			return _theWrapper.GetActiveSheetIndex();
		}
		#endregion

		#region Setting values
		/// <summary>
		/// Sets a numeric value in multiple cells, specified by the notation in the "cells" parameter.
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="value"></param>
		/// <param name="cells"></param>
		/// <exception cref="ExcelException"></exception>
		public void SetValue( double value, string cells )
		{
			// Only single cells and cell ranges are accepted. Row or column notation throws before
			// anything is written.
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.no, AllowColumns.no );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetValue( (CellCoordinate_ZeroBased)c, value );
			}
		}

		/// <summary>
		/// Sets a numeric value in a single cell.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="singleCell"></param>
		public void SetValue( double value, CellCoordinate_ZeroBased singleCell )
		{
			_theWrapper.SetValue( singleCell, value );
		}

		/// <summary>
		/// Sets a string value in multiple cells, specified by the notation in the "cells" parameter.
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// You can also clear cells by setting empty string as the value, like SetValue( "", "A1:A10" )
		/// </summary>
		/// <param name="value"></param>
		/// <param name="cells"></param>
		/// <exception cref="ExcelException"></exception>
		public void SetValue( string value, string cells )
		{
			// Null, empty or whitespace-only strings clear the cells instead of writing blanks.
			bool shouldClearCell = string.IsNullOrWhiteSpace( value );
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.no, AllowColumns.no );
			foreach( Coordinate c in cellEnumeration )
			{
				// Translate empty strings to cleared cells.
				if( shouldClearCell )
				{
					_theWrapper.ClearCell( (CellCoordinate_ZeroBased) c );
				}
				else
				{
					_theWrapper.SetValue( (CellCoordinate_ZeroBased)c, value );
				}
			}
		}

		/// <summary>
		/// Sets a string value in a single cell.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="cell"></param>
		public void SetValue( string value, CellCoordinate_ZeroBased cell )
		{
			// Null or whitespace clears the cell, as in the string overload.
			if( string.IsNullOrWhiteSpace( value ) )
			{
				_theWrapper.ClearCell( cell );
				return;
			}

			_theWrapper.SetValue( cell, value );
		}
		#endregion

		#region Cell operations - Clear, resize

		/// <summary>
		/// Clears the content of a cell or a range of cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		public void ClearCell( string cells )
		{
			// Rows and columns are accepted and expanded cell by cell, up to and including
			// _maxColumn and _maxRow: about a million calls per column with the default limits.
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				switch( c.Type )
				{
					case Coordinate.CoordType.Cell:
						_theWrapper.ClearCell( (CellCoordinate_ZeroBased) c );
						break;
					case Coordinate.CoordType.Row:
						for( uint column = 0; column <= _maxColumn; column++ )
						{
							_theWrapper.ClearCell( new CellCoordinate_ZeroBased( ( (RowCoordinate_ZeroBased) c ).Row, column ) );
						}
						break;
					case Coordinate.CoordType.Column:
						for( uint row =0; row <= _maxRow; row++ )
						{
							_theWrapper.ClearCell( new CellCoordinate_ZeroBased( row, ( (ColumnCoordinate_ZeroBased) c ).Column ) );
						}
						break;
					// Guards against a CoordType added later without a case here.
					default:
						ExcelException.Throw( "(): Unhandled coordinate type." );
						break;
				}
			}
		}

		/// <summary>
		/// Clears the content of a single cell specified by cell.
		/// </summary>
		/// <param name="cell"></param>
		public void ClearCell( CellCoordinate_ZeroBased cell )
		{
			_theWrapper.ClearCell( cell );
		}


		/// <summary>
		/// Sets the width of one or more columns.
		/// </summary>
		public void SetColumnWidth( double width, string columns )
		{
			// Column notation only, e.g. "A-C:F". Cells or rows throw.
			IEnumerable<Coordinate> columnEnumeration = CoordinateParser.ParseCoordinates( columns, AllowCells.no, AllowRows.no, AllowColumns.yes );
			foreach( Coordinate c in columnEnumeration )
			{
				_theWrapper.SetColumnWidth( (ColumnCoordinate_ZeroBased)c, width );
			}
		}

		/// <summary>
		/// Set one or more columns hidden.
		/// </summary>
		/// <param name="hidden"></param>
		/// <param name="columns"></param>
		public void SetColumnHidden( bool hidden, string columns )
		{
			IEnumerable<Coordinate> columnEnumeration = CoordinateParser.ParseCoordinates( columns, AllowCells.no, AllowRows.no, AllowColumns.yes );
			foreach( Coordinate c in columnEnumeration )
			{
				_theWrapper.SetColumnHidden( (ColumnCoordinate_ZeroBased)c, hidden );
			}
		}

		/// <summary>
		/// Sets the height of one or multiple rows.
		/// </summary>
		/// <param name="height"></param>
		/// <param name="rows"></param>
		public void SetRowHeight( double height, string rows )
		{
			// Row notation only, e.g. "1-3:7". Cells or columns throw.
			IEnumerable<Coordinate> rowEnumeration = CoordinateParser.ParseCoordinates( rows, AllowCells.no, AllowRows.yes, AllowColumns.no );
			foreach( Coordinate c in rowEnumeration )
			{
				_theWrapper.SetRowHeight( (RowCoordinate_ZeroBased) c, height );
			}
		}

		/// <summary>
		/// Turns on or off automatic sizing for one or multiple rows.
		/// </summary>
		/// <param name="enableAutoSize"></param>
		/// <param name="rows"></param>
		public void SetRowHeightAuto( bool enableAutoSize, string rows )
		{
			IEnumerable<Coordinate> rowEnumeration = CoordinateParser.ParseCoordinates( rows, AllowCells.no, AllowRows.yes, AllowColumns.no );
			foreach( Coordinate c in rowEnumeration )
			{
				_theWrapper.SetRowHeightAuto( (RowCoordinate_ZeroBased)c, enableAutoSize );
			}
		}
		#endregion

		#region Formatting
		/// <summary>
		/// Sets a border for all four sides on a cell or a range of cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="border"></param>
		/// <param name="borderSize"></param>
		/// <param name="cells"></param>
		public void SetBorder( Border border, BorderSize borderSize, string cells )
		{
			// Unlike ClearCell, rows and columns go to the wrapper as whole coordinates and are
			// not expanded into cells.
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetBorder( c, new BorderSettings( border, borderSize ) );
			}
		}

		/// <summary>
		/// Sets text cells bold / non-bold, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="bold"></param>
		/// <param name="cells"></param>
		public void SetBold( bool bold, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetBold( c, bold );
			}
		}

		/// <summary>
		/// Sets text cells italic true / false, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="italicEnabled"></param>
		/// <param name="cells"></param>
		public void SetItalic( bool italicEnabled, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetItalic( c, italicEnabled );
			}
		}

		/// <summary>
		/// Sets text cells strikethrough true / false, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="strikethroughEnabled"></param>
		/// <param name="cells"></param>
		public void SetStrikethrough( bool strikethroughEnabled, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetStrikethrough( c, strikethroughEnabled );
			}
		}

		/// <summary>
		/// Sets number format to a cell or cells, format should be a valid Excel format.
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="format"></param>
		/// <param name="cells"></param>
		public void SetNumberFormat( string format, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetFormat( c, format );
			}
		}

		/// <summary>
		/// Sets horizontal alignment for text cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="alignment"></param>
		/// <param name="cells"></param>
		public void SetHorizontalAlignment( HorizontalAlignment alignment, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetHorizontalAlignment( c, alignment );
			}
		}

		/// <summary>
		/// Sets vertical alignment for text cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="alignment"></param>
		/// <param name="cells"></param>
		public void SetVerticalAlignment( VerticalAlignment alignment, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetVerticalAlignment( c, alignment );
			}
		}


		/// <summary>
		/// Sets font style for text cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="fontName"></param>
		/// <param name="cells"></param>
		public void SetFontName( string fontName, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetFontName( c, fontName );
			}
		}

		/// <summary>
		/// Sets font style for text cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="color"></param>
		/// <param name="cells"></param>
		public void SetFontColor( System.Drawing.Color color, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetFontColor( c, color );
			}
		}

		/// <summary>
		/// Sets font style for text cells, specified by parameter string "cells"
		/// Cells should be almost in EXCEL format, like this:
		/// Regular single cell: A1, BC657
		/// Cell ranges: A1-A10, BX54-BY90
		/// Joined: A1-A5:A10:BX54-BY60
		/// </summary>
		/// <param name="size"></param>
		/// <param name="cells"></param>
		public void SetFontSize( double size, string cells )
		{
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetFontSize( c, size );
			}
		}
		#endregion

		#region Styling
		/// <summary>
		/// Creates a new style with the specified name. Will throw an ExcelException if a style with that name already exists.
		/// </summary>
		/// <param name="uniqueName"></param>
		/// <returns></returns>
		public ExcelStyle CreateStyle( string uniqueName )
		{
			// Invalid, style with that name already exist.
			if( _styles.ContainsKey( uniqueName ) )
			{
				ExcelException.Throw( $"( {uniqueName} ): Det finns redan en Style med det namnet." );
			}

			// Create new Style object.
			var newStyle = new ExcelStyle( uniqueName );

			// Push the Style object to our dictionary.
			_styles.Add( uniqueName, newStyle );

			// Return the style so the client can fill it with properties and apply to any range of cells at any time using any doc-instance.
			return newStyle;
		}

		/// <summary>
		/// Retrieves a style by name. Will throw an ExcelException if there is no style with that name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public ExcelStyle GetStyle( string name )
		{

			ExcelStyle foundStyle;
			if( false == _styles.TryGetValue( name, out foundStyle ) )
			{
				// ExcelException.Throw always throws, so the unassigned foundStyle is never
				// returned.
				ExcelException.Throw( $"( {name} ): Det finns ingen Style med det namnet." );
			}
			return foundStyle;
		}

		/// <summary>
		/// Applies a supplied name to the specified cells. Cell notation should be Excel-like and does support ranges as well.
		/// Check read-me file for cell notation instructions.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="cells"></param>
		public void ApplyStyleOnCells( ExcelStyle style, string cells )
		{
			// Copies only the six font properties, read at the time of this call. Changing the
			// style later doesn't change cells already styled. Alignment, borders and number
			// format are untouched.
			IEnumerable<Coordinate> cellEnumeration = CoordinateParser.ParseCoordinates( cells, AllowCells.yes, AllowRows.yes, AllowColumns.yes );
			foreach( Coordinate c in cellEnumeration )
			{
				_theWrapper.SetFontName( c, style.FontName );
				_theWrapper.SetFontSize( c, style.FontSize );
				_theWrapper.SetFontColor( c, style.FontColor );
				_theWrapper.SetBold( c, style.Bold );
				_theWrapper.SetItalic( c, style.Italic );
				_theWrapper.SetStrikethrough( c, style.Strikeout );
			}
		}

		/// <summary>
		/// Applies a style on cells by style name. Will throw ExcelException if no Style with the supplied name is found.
		/// Cell notation should be Excel-like and does support ranges as well. Check read-me file for cell notation instructions.
		/// Example: ApplyStyleOnCell( "MyNormalTextStyle", "A1-B15" );
		/// </summary>
		/// <param name="styleName"></param>
		/// <param name="cells"></param>
		public void ApplyStyleOnCells( string styleName, string cells )
		{
			// Throws if the name isn't registered on this document.
			ExcelStyle style = GetStyle( styleName );
			ApplyStyleOnCells( style, cells );
		}
		#endregion

		/// <summary>
		/// Linear scan with ordinal, case-sensitive comparison. Returns -1 when no sheet matches.
		/// </summary>
		private int GetSheetIndexFromName( string sheetName )
		{
			for( int index = 0; index < _theWrapper.GetNoOfSheetsInDocument(); index++ )
			{
				if( 0 == string.CompareOrdinal( _theWrapper.GetSheetNameByIndex( index ), sheetName ) )
				{
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Becomes null after a successful SaveDocument.
		/// </summary>
		private IExcelLibWrapper _theWrapper;
	    /// <summary>
	    /// Upper bounds used when ClearCell expands whole rows or columns.
	    /// </summary>
	    private uint _maxRow;
	    private uint _maxColumn;
	    /// <summary>
	    /// Holds the styles created on this document, keyed by ExcelStyle.Name.
	    /// </summary>
	    private readonly Dictionary<string, ExcelStyle> _styles = new Dictionary<string, ExcelStyle>();
	}
}
