/*
 * Implements IExcelLibWrapper on one SmartXLS WorkBook that the instance owns and releases in
 * Dispose. Sheet, value and print calls act on the workbook's current sheet, which SetActiveSheet
 * changes and SaveDocument steps through in turn. Each formatting call first selects the range for
 * its coordinate through SetSelection, reads the range style, changes one property and writes the
 * style back, so the selection is shared state that each call overwrites. Library exceptions are
 * caught and passed on through ExcelException with the arguments of the failing call. Margins,
 * widths, heights and font sizes are scaled here into the numbers the library's setters receive.
 */
using System;
using System.Drawing;
using SmartXLS;

namespace IOLibs
{
    internal class SmartXlsWrapper : IExcelLibWrapper
    {
        #region Constants

        /// <summary>
        /// Roughly 1/25.4, so 25 mm becomes about 0.984 inches.
        /// </summary>
        private const double InchesPerMillimeter = 0.039370079;
        /// <summary>
        /// Every margin in inches is multiplied by this factor (about 0.3529) before it reaches the
        /// workbook; for example, 20 mm gives 0.787 in and then about 0.278.
        /// </summary>
        private const double MarginFactor = (3.0/8.5);

        #endregion

        #region Member data
        /// <summary>
        /// Together with _maxColumn, used only by SetSelection as the far end when a whole row or
        /// column is selected; the values are stored unchecked and cast to int there.
        /// </summary>
        private readonly uint _maxRow;
        private readonly uint _maxColumn;
        /// <summary>
        /// Owned by this instance from construction; Dispose releases it, and any call after that
        /// works on a disposed workbook.
        /// </summary>
        private readonly WorkBook _workbook = new WorkBook();

        #endregion

        #region Public methods

        public SmartXlsWrapper(uint maxRow, uint maxColumn)
        {
            _maxRow = maxRow;
            _maxColumn = maxColumn;
        }

        public void Dispose()
        {
            _workbook.Dispose();
        }

        /// <summary>
        /// Applies the same print setup to every sheet before writing, because each print property
        /// applies to the sheet that is active at the time. The loop leaves the last sheet active,
        /// and with zero sheets it is skipped.
        /// </summary>
        public void SaveDocument(string path)
        {
            for (var i = 0; i < _workbook.NumSheets; i++)
            {
                SetActiveSheet(i);
                _workbook.PrintGridLines = false;
                _workbook.PrintHeader = "";
                _workbook.PrintFooter = "";
                _workbook.PrintAutoPageNumbering = true;
                // Fits the print to one page wide, with up to 10000 pages tall, so only the width
                // is forced to fit.
                _workbook.PrintScaleFitToPage = true;
                _workbook.PrintScaleFitHPages = 1;
                _workbook.PrintScaleFitVPages = 10000;
            }

            try
            {
                // Any failure while writing is handed to ExcelException.Throw with the path and
                // the library message, and the original exception is kept as the inner one.
                _workbook.writeXLSX(path);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", path, ex.Message), ex);
            }
        }

        public void AddSheetToDocument(string sheetName)
        {
            // Appends the new sheet at the end: with 2 sheets the index passed is 2.
            AddSheetToDocument(sheetName, (uint) _workbook.NumSheets);
        }

        public void AddSheetToDocument(string sheetName, uint zeroBasedIndexWhereNewSheetWillBeInsertedAfter)
        {
            try
            {
                // The sheet is inserted at the given index, and the name is then set on the sheet
                // at that same index, which is the one just inserted.
                _workbook.insertSheets((int)zeroBasedIndexWhereNewSheetWillBeInsertedAfter, 1);
                _workbook.setSheetName((int) zeroBasedIndexWhereNewSheetWillBeInsertedAfter, sheetName);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", sheetName, ex.Message), ex);    
            }
        }

        public int GetNoOfSheetsInDocument()
        {
            try
            {
                return _workbook.NumSheets;
            }
            catch (Exception ex)
            {
                // A catch block in a method that returns a value must end in a throw, so the
                // result of ExcelException.New is thrown here rather than passed to Throw.
                throw ExcelException.New(String.Format("(): Exception från SmartXLS.\n{0}", ex.Message), ex);
            }
        }

        public void SetTopMargin(uint marginInMillimeters)
        {
            try
            {
                // For example, 10 mm gives 0.3937 in, which becomes about 0.139 after
                // MarginFactor; the other margin setters follow the same two steps.
                var marginInInches = marginInMillimeters * InchesPerMillimeter;
                _workbook.PrintTopMargin = marginInInches*MarginFactor;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", marginInMillimeters, ex.Message), ex);
            }
        }

        public void SetBottomMargin(uint marginInMillimeters)
        {
            try
            {
                var marginInInches = marginInMillimeters * InchesPerMillimeter;
                _workbook.PrintBottomMargin = marginInInches*MarginFactor;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", marginInMillimeters, ex.Message), ex);
            }
        }

        public void SetLeftMargin(uint marginInMillimeters)
        {
            try
            {
                var marginInInches = marginInMillimeters * InchesPerMillimeter;
                _workbook.PrintLeftMargin = marginInInches*MarginFactor;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", marginInMillimeters, ex.Message), ex);
            }
        }

        public void SetRightMargin(uint marginInMillimeters)
        {
            try
            {
                var marginInInches = marginInMillimeters * InchesPerMillimeter;
                _workbook.PrintRightMargin = marginInInches*MarginFactor;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", marginInMillimeters, ex.Message), ex);
            }
        }

        public void SetPrintHeaderMargin(uint marginInMillimeters)
        {
            try
            {
                var marginInInches = marginInMillimeters*InchesPerMillimeter;
                _workbook.PrintHeaderMargin = marginInInches*MarginFactor;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", marginInMillimeters, ex.Message), ex);
            }
        }

        public void SetPrintFooterMargin(uint marginInMillimeters)
        {
            try
            {
                var marginInInches = marginInMillimeters*InchesPerMillimeter;
                _workbook.PrintFooterMargin = marginInInches*MarginFactor;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", marginInMillimeters, ex.Message), ex);
            }
        }

        public void SetActiveSheet(int sheetIndex_ZeroBased)
        {
            try
            {
                // Every later value, name, margin and formatting call goes to the sheet chosen
                // here until it is changed again, including by SaveDocument.
                _workbook.Sheet = sheetIndex_ZeroBased;
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", sheetIndex_ZeroBased, ex.Message), ex);
            }
        }

        public string GetActiveSheetName()
        {
            // Goes through GetSheetNameByIndex so that a failure is wrapped the same way as a
            // lookup by index.
            return GetSheetNameByIndex(_workbook.Sheet);
        }

        public int GetActiveSheetIndex()
        {
            // Reads the library property directly, with no try block, so a library error here is
            // not wrapped.
            return _workbook.Sheet;
        }

        public string GetSheetNameByIndex(int sheetIndex_ZeroBased)
        {
            try
            {
                return _workbook.getSheetName(sheetIndex_ZeroBased);
            }
            catch (Exception ex)
            {
                throw ExcelException.New(String.Format("( {0} ): Exception från SmartXLS.\n{1}", sheetIndex_ZeroBased, ex.Message), ex);
            }
        }

        public void SetNameOnActiveSheet(string sheetName)
        {
            try
            {
                // Renames the sheet at the workbook's current index; the error message includes
                // that index as well as the new name.
                _workbook.setSheetName(_workbook.Sheet, sheetName);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", _workbook.Sheet, sheetName,ex.Message), ex);
            }
        }

        public void SetValue(CellCoordinate_ZeroBased cell, double value)
        {
            try
            {
                // The library takes the row before the column; the uint coordinates are cast to
                // int for it.
                _workbook.setNumber((int)cell.Row, (int)cell.Column, value);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", cell, value, ex.Message), ex);
            }
        }

        public void SetValue(CellCoordinate_ZeroBased cell, string stringToSet)
        {
            // Null, empty and whitespace-only strings are passed to ExcelException.Throw before
            // anything reaches the workbook.
            if (String.IsNullOrWhiteSpace(stringToSet))
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): stringToSet cannot be null or whitespace.", cell,stringToSet), null);
            }

            try
            {
                // Text starting with = or with a double quote followed by = goes to setEntry, and
                // all other text goes to setText. For example, "=A1+1" uses setEntry and "Total"
                // uses setText.
                if (stringToSet.StartsWith("\"=") || (stringToSet.StartsWith("=")))
                {
                    _workbook.setEntry((int)cell.Row, (int)cell.Column, stringToSet);
                }
                else
                {
                    _workbook.setText((int)cell.Row, (int)cell.Column, stringToSet);
                }
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", cell, stringToSet, ex.Message), ex);
            }
        }

        public void ClearCell(CellCoordinate_ZeroBased cell)
        {
            try
            {
                _workbook.clearCell((int) cell.Row, (int) cell.Column);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0} ): Exception från SmartXLS.\n{1}", cell, ex.Message), ex);
            }
        }

        public void SetColumnWidth(ColumnCoordinate_ZeroBased column, double width)
        {
            try
            {
                // Width is multiplied by 256 and the fraction dropped: 10 becomes 2560, and 8.43
                // becomes 2158.
                _workbook.setColWidth((int)column.Column, (int)(width * 256));
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", column, width, ex.Message), ex);
            }
        }

        public void SetRowHeight(RowCoordinate_ZeroBased row, double height)
        {
            try
            {
                // Height is multiplied by 20 and truncated: 15 becomes 300, and 12.75 becomes 255.
                _workbook.setRowHeight((int) row.Row, (int) (height * 20));
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", row, height, ex.Message), ex);
            }
        }

        public void SetRowHeightAuto(RowCoordinate_ZeroBased row, bool enableAutoSize)
        {
            try
            {
                _workbook.setRowHeightAuto((int) row.Row, enableAutoSize);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", row, enableAutoSize, ex.Message), ex);
            }
        }

        public void SetColumnHidden(ColumnCoordinate_ZeroBased column, bool hidden)
        {
            try
            {
                _workbook.setColHidden((int) column.Column, hidden);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", column, hidden, ex.Message), ex);
            }
        }

        public void SetBorder(Coordinate coordinate, BorderSettings borderSettings)
        {
            try
            {
                // getRangeStyle and setRangeStyle take no coordinate, so the selection made here
                // decides which cells they read and change.
                SetSelection(coordinate);

                var range = _workbook.getRangeStyle();
                var borderSize = borderSettings.TranslateBorderSize();
                // Only the requested side is set; the other three sides keep the values that were
                // read from the range style.
                switch (borderSettings._border)
                {
                    case Border.Top:
                        range.TopBorder = borderSize;
                        break;
                    case Border.Bottom:
                        range.BottomBorder = borderSize;
                        break;
                    case Border.Left:
                        range.LeftBorder = borderSize;
                        break;
                    case Border.Right:
                        range.RightBorder = borderSize;
                        break;
                    default:
                        // This throw sits inside the try, so the catch below passes it to
                        // ExcelException.Throw again with the border and size added to the
                        // message.
                        throw ExcelException.New(string.Format("( {0}, border {1} ): Unhandled switch-case.",
                            coordinate, borderSettings._border), null);
                }

                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1}, {2} ): Exception från SmartXLS.\n{3}", coordinate, borderSettings._border, borderSettings._borderSize, ex.Message), ex);
            }
        }

        public void SetBold(Coordinate coordinate, bool bold)
        {
            try
            {
                // Same select, read, change and write-back sequence as SetBorder, with the font
                // bold flag as the only property changed.
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.FontBold = bold;
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, bold, ex.Message), ex);                
            }
        }

        public void SetItalic(Coordinate coordinate, bool italic)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.FontItalic = italic;
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, italic, ex.Message), ex);
            }
        }

        public void SetStrikethrough(Coordinate coordinate, bool strikethrough)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.FontStrikeout = strikethrough;
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, strikethrough, ex.Message), ex);
            }
        }

        public void SetFormat(Coordinate coordinate, string format)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.CustomFormat = format;
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, format, ex.Message), ex);
            }
        }

        public void SetVerticalAlignment(Coordinate coordinate, VerticalAlignment alignment)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.VerticalAlignment = TranslateVerticalAlignment(alignment);
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, alignment, ex.Message), ex);
            }
        }

        public void SetHorizontalAlignment(Coordinate coordinate, HorizontalAlignment alignment)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.HorizontalAlignment = TranslateHorizontalAlignment(alignment);
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, alignment, ex.Message), ex);
            }
        }

        public void SetFontName(Coordinate coordinate, string fontName)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                range.FontName = fontName;
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, fontName, ex.Message), ex);
            }
        }

        public void SetFontColor(Coordinate coordinate, Color color)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                // ToArgb packs alpha, red, green and blue into one int; for example, Color.Red
                // gives -65536.
                range.FontColor = color.ToArgb();
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, color, ex.Message), ex);
            }
        }

        public void SetFontSize(Coordinate coordinate, double size)
        {
            try
            {
                SetSelection(coordinate);
                var range = _workbook.getRangeStyle();
                // Size is multiplied by 20 and truncated: 11 becomes 220, and 10.5 becomes 210.
                range.FontSize = (int)(size*20);
                _workbook.setRangeStyle(range);
            }
            catch (Exception ex)
            {
                ExcelException.Throw(String.Format("( {0}, {1} ): Exception från SmartXLS.\n{2}", coordinate, size, ex.Message), ex);
            }
        }

        public void SetSheetOrientation(SheetOrientation orientation)
        {
            try
            {
                switch (orientation)
                {
                    case SheetOrientation.Portrait:
                        _workbook.PrintLandscape = false;
                        break;

                    case SheetOrientation.Landscape:
                        _workbook.PrintLandscape = true;
                        break;

                    default:
                        // Thrown inside the try, so the catch below turns it into a new
                        // ExcelException whose message starts with the method name.
                        throw ExcelException.New(String.Format("( {0} ): Ogiltig sid-orientering.", orientation), null);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one builds the exception with new and throws it
                // directly, naming the method through reflection, which gives SetSheetOrientation.
                throw new ExcelException(
                    String.Format("{0}( {1} ): Exception från SmartXLS.\n{2}",
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        orientation,
                        ex.Message), ex);
            }            
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Maps Top, Center and Bottom to codes 0, 1 and 2 for the range style; any other value
        /// goes to ExcelException.New and is thrown.
        /// </summary>
        private short TranslateVerticalAlignment(VerticalAlignment alignmentToTranslate)
        {
            short alignment;
            switch (alignmentToTranslate)
            {
                case VerticalAlignment.Top:
                    alignment = 0;
                    break;
                case VerticalAlignment.Center:
                    alignment = 1;
                    break;
                case VerticalAlignment.Bottom:
                    alignment = 2;
                    break;
                default:
                    throw ExcelException.New(String.Format("( {0} ): Unhandled switch-case.", alignmentToTranslate), null);
            }

            return alignment;
        }

        /// <summary>
        /// Maps Left, Center and Right to codes 1, 2 and 3, so no alignment value passed in becomes
        /// 0.
        /// </summary>
        private short TranslateHorizontalAlignment(HorizontalAlignment alignmentToTranslate)
        {
            short alignment;
            switch (alignmentToTranslate)
            {
                case HorizontalAlignment.Left:
                    alignment = 1;
                    break;
                case HorizontalAlignment.Center:
                    alignment = 2;
                    break;
                case HorizontalAlignment.Right:
                    alignment = 3;
                    break;
                default:
                    throw ExcelException.New(String.Format("( {0} ): Unhandled switch-case.", alignmentToTranslate), null);
            }

            return alignment;
        }

        /// <summary>
        /// Turns a coordinate into a selection rectangle of start row, start column, end row and
        /// end column. A cell selects only itself, and a row selects columns 0 to _maxColumn: row 4
        /// with _maxColumn 50 gives (4,0) to (4,50). A column selects rows 0 to _maxRow. The cast
        /// depends on Type matching the object's real class, and a mismatch throws
        /// InvalidCastException.
        /// </summary>
        private void SetSelection(Coordinate coordinate)
        {
            switch (coordinate.Type)
            {
                case Coordinate.CoordType.Cell:
                    var cellCoord = (CellCoordinate_ZeroBased)coordinate;
                    _workbook.setSelection((int)cellCoord.Row, (int)cellCoord.Column, (int)cellCoord.Row, (int)cellCoord.Column);
                    break;

                case Coordinate.CoordType.Row:
                    var rowCoord = (RowCoordinate_ZeroBased)coordinate;
                    _workbook.setSelection((int)rowCoord.Row, 0, (int)rowCoord.Row, (int)_maxColumn);
                    break;

                case Coordinate.CoordType.Column:
                    var columnCoord = (ColumnCoordinate_ZeroBased)coordinate;
                    _workbook.setSelection(0, (int)columnCoord.Column, (int)_maxRow, (int)columnCoord.Column);
                    break;

                default:
                    // Every caller calls this inside its own try, so this exception is wrapped
                    // again by that caller's catch.
                    throw ExcelException.New(String.Format("( {0} ) - Unhandled switch-case.", coordinate.Type), null);
            }
        }

        #endregion
    }
}
