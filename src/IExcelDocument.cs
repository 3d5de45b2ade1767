/*
 * Describes the document-level Excel API, where cells, columns and rows are named by strings and
 * single cells can also be given as zero-based coordinates. Margins are whole millimetres and
 * sheets are addressed by name or by unsigned index. Styles are created under a unique name and
 * then applied either as an object or by that name.
 */
using System.Drawing;

namespace IOLibs
{
    public interface IExcelDocument
    {
        void SaveDocument(string pathAndFilename);
        void SetTopMargin(uint marginInMillimeter);
        void SetBottomMargin(uint marginInMillimeter);
        void SetLeftMargin(uint marginInMillimeter);
        void SetRightMargin(uint marginInMillimeter);
        void SetPrintHeaderMargin(uint marginInMillimeter);
        void SetPrintFooterMargin(uint marginInMillimeter);
        void AddSheetToDocument(string sheetName, bool setSheetAsActive);
        /// <summary>
        /// This overload takes the index of the sheet the new one should follow, plus whether the
        /// new sheet becomes the active one.
        /// </summary>
        void AddSheetToDocument(string sheetName, uint sheetIndexWhereNewSheetWillBeInsertedAfter, bool setSheetAsActive);
        // ReSharper disable once UnusedMemberInSuper.Global
        void SetActiveSheet(string sheetName);
        // ReSharper disable once UnusedMemberInSuper.Global
        void SetActiveSheet(uint sheetIndex);
        /// <summary>
        /// Renames whichever sheet is currently active, not a sheet chosen by argument.
        /// </summary>
        void SetNameOnActiveSheet(string sheetName);
        void SetSheetOrientation(SheetOrientation orientation);
        string GetActiveSheetName();
        int GetActiveSheetIndex();
        void ClearCell(string cells);
        void ClearCell(CellCoordinate_ZeroBased cell);
        void SetBorder(Border border, BorderSize borderSize, string cells);
        void SetBold(bool bold, string cells);
        void SetColumnWidth(double width, string columns);
        void SetColumnHidden(bool hidden, string columns);
        void SetRowHeight(double height, string rows);
        void SetRowHeightAuto(bool enableAutoSize, string rows);
        void SetFontColor(Color color, string cells);
        void SetFontName(string fontName, string cells);
        void SetFontSize(double size, string cells);
        void SetHorizontalAlignment(HorizontalAlignment alignment, string cells);
        void SetItalic(bool italicEnabled, string cells);
        void SetNumberFormat(string format, string cells);
        void SetStrikethrough(bool strikethroughEnabled, string cells);
        /// <summary>
        /// Single-cell writes take either a cell string or a zero-based coordinate, while the
        /// formatting setters above take strings that can name several cells.
        /// </summary>
        void SetValue(double value, string singleCell);
        void SetValue(double value, CellCoordinate_ZeroBased cell);
        void SetValue(string value, string singleCell);
        void SetValue(string value, CellCoordinate_ZeroBased cell);
        void SetVerticalAlignment(VerticalAlignment alignment, string cells);

        /// <summary>
        /// The name given here is how GetStyle and the name-taking ApplyStyleOnCells overload find
        /// this style again.
        /// </summary>
        ExcelStyle CreateStyle(string uniqueName);
        ExcelStyle GetStyle(string name);
        void ApplyStyleOnCells(ExcelStyle style, string cells);
        void ApplyStyleOnCells(string styleName, string cells);
    }
}
