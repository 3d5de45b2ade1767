/*
 * Describes the library-facing layer beneath the document API, where each call takes one typed
 * coordinate instead of a string and sheet indexes are zero-based ints. SmartXlsWrapper implements
 * it over SmartXLS and picks a single cell, a whole row or a whole column from the Coordinate's
 * type.
 */
using System.Drawing;

namespace IOLibs
{
    public interface IExcelLibWrapper
    {
        void SaveDocument(string path);
        /// <summary>
        /// Declared as a plain method rather than by inheriting IDisposable, so a using statement
        /// cannot release a wrapper held through this interface type; callers call it directly.
        /// </summary>
        void Dispose();
        void SetBottomMargin(uint marginInMillimeters);
        void SetLeftMargin(uint marginInMillimeters);
        void SetRightMargin(uint marginInMillimeters);
        void SetTopMargin(uint marginInMillimeters);
        void SetPrintFooterMargin(uint marginInMillimeters);
        void SetPrintHeaderMargin(uint marginInMillimeters);
        void AddSheetToDocument(string sheetName);
        /// <summary>
        /// SmartXlsWrapper inserts the new sheet at this index and names the sheet found at that
        /// same index.
        /// </summary>
        void AddSheetToDocument(string sheetName, uint zeroBasedIndexWhereNewSheetWillBeInsertedAfter);
        string GetActiveSheetName();
        int GetActiveSheetIndex();
        int GetNoOfSheetsInDocument();
        string GetSheetNameByIndex(int sheetIndex_ZeroBased);
        /// <summary>
        /// Changes the sheet that later value, margin and formatting calls act on.
        /// </summary>
        void SetActiveSheet(int sheetIndex_ZeroBased);
        void SetNameOnActiveSheet(string sheetName);
        void SetSheetOrientation(SheetOrientation orientation);
        void ClearCell(CellCoordinate_ZeroBased cell);
        /// <summary>
        /// The coordinate can be a cell, a row or a column; in SmartXlsWrapper the row and column
        /// forms reach out to the maximum row or column it was built with.
        /// </summary>
        void SetBold(Coordinate coordinate, bool bold);
        void SetBorder(Coordinate coordinate, BorderSettings borderSettings);
        void SetColumnHidden(ColumnCoordinate_ZeroBased column, bool hidden);
        void SetColumnWidth(ColumnCoordinate_ZeroBased column, double width);
        void SetRowHeight(RowCoordinate_ZeroBased row, double height);
        void SetRowHeightAuto(RowCoordinate_ZeroBased row, bool enableAutoSize);
        void SetFontColor(Coordinate coordinate, Color color);
        void SetFontName(Coordinate coordinate, string fontName);
        void SetFontSize(Coordinate coordinate, double size);
        void SetFormat(Coordinate coordinate, string format);
        void SetHorizontalAlignment(Coordinate coordinate, HorizontalAlignment alignment);
        void SetItalic(Coordinate coordinate, bool italic);
        void SetStrikethrough(Coordinate coordinate, bool strikethrough);
        void SetValue(CellCoordinate_ZeroBased cell, double value);
        void SetValue(CellCoordinate_ZeroBased cell, string stringToSet);
        void SetVerticalAlignment(Coordinate coordinate, VerticalAlignment alignment);
    }
}
