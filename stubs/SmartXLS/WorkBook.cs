// Stand-in for the commercial SmartXLS library: a workbook with only the members that IOLibs'
// SmartXlsWrapper calls, handing the work on to ClosedXML, so that writeXLSX writes a real .xlsx.
using System;
using ClosedXML.Excel;

namespace SmartXLS
{
    /// <summary>
    /// Sheets, rows and columns are zero-based here and one-based in ClosedXML. Cell, selection,
    /// style and page setup calls act on the active sheet.
    /// </summary>
    public class WorkBook : IDisposable
    {
        #region Member data

        private readonly XLWorkbook _workbook = new XLWorkbook();
        private IXLWorksheet _activeSheet;
        private int _selectionRow1, _selectionColumn1, _selectionRow2, _selectionColumn2;

        #endregion

        #region Workbook and sheets

        /// <summary>
        /// A new workbook holds one sheet, "Sheet1", which is active.
        /// </summary>
        public WorkBook()
        {
            _workbook.Worksheets.Add("Sheet1");
            Sheet = 0;
        }

        public void Dispose()
        {
            _workbook.Dispose();
        }

        public int NumSheets => _workbook.Worksheets.Count;

        /// <summary>
        /// The index of the active sheet, which is also the tab shown when the file is opened.
        /// </summary>
        public int Sheet
        {
            get => _activeSheet.Position - 1;
            set
            {
                _activeSheet = GetWorksheet(value);
                _activeSheet.SetTabActive();
            }
        }

        /// <summary>
        /// The new sheets take positions index.. index + count - 1 and the first of them becomes
        /// active. An index equal to NumSheets appends them.
        /// </summary>
        public void insertSheets(int index, int count)
        {
            if (index < 0 || index > NumSheets)
            {
                throw new ArgumentOutOfRangeException(nameof(index), index, "No such sheet position.");
            }

            for (var i = 0; i < count; i++)
            {
                var number = NumSheets + 1;
                while (_workbook.Worksheets.Contains("Sheet" + number))
                {
                    number++;
                }
                _workbook.Worksheets.Add("Sheet" + number, index + i + 1);
            }
            Sheet = index;
        }

        public void setSheetName(int index, string name)
        {
            GetWorksheet(index).Name = name;
        }

        public string getSheetName(int index)
        {
            return GetWorksheet(index).Name;
        }

        public void writeXLSX(string path)
        {
            _workbook.SaveAs(path);
        }

        #endregion

        #region Cells, rows and columns

        public void setNumber(int row, int column, double value)
        {
            Cell(row, column).Value = value;
        }

        /// <summary>
        /// Stores the text as it is, even when it looks like a number or a formula.
        /// </summary>
        public void setText(int row, int column, string text)
        {
            Cell(row, column).Value = text;
        }

        /// <summary>
        /// Reads the text as an entry typed into the cell: one starting with "=" is a formula, and
        /// so is one wrapped in quotes, "=A1*2" with the quotes. Anything else is stored as text.
        /// </summary>
        public void setEntry(int row, int column, string entry)
        {
            if (entry.StartsWith("\"=") && entry.EndsWith("\""))
            {
                entry = entry.Substring(1, entry.Length - 2);
            }

            if (entry.StartsWith("="))
            {
                Cell(row, column).FormulaA1 = entry;
            }
            else
            {
                Cell(row, column).Value = entry;
            }
        }

        /// <summary>
        /// Clears the value or formula and keeps the formatting. An empty cell is left alone.
        /// </summary>
        public void clearCell(int row, int column)
        {
            var cell = Cell(row, column);
            if (!cell.IsEmpty())
            {
                cell.Clear(XLClearOptions.Contents);
            }
        }

        /// <summary>
        /// The width is in 1/256 of a character.
        /// </summary>
        public void setColWidth(int column, int width)
        {
            _activeSheet.Column(column + 1).Width = width / 256.0;
        }

        public void setColHidden(int column, bool hidden)
        {
            if (hidden)
            {
                _activeSheet.Column(column + 1).Hide();
            }
            else
            {
                _activeSheet.Column(column + 1).Unhide();
            }
        }

        /// <summary>
        /// The height is in twentieths of a point.
        /// </summary>
        public void setRowHeight(int row, int height)
        {
            _activeSheet.Row(row + 1).Height = height / 20.0;
        }

        /// <summary>
        /// An automatic row has no height of its own and is fitted to its content by the program
        /// that opens the file. Turning it off keeps the row at the height it has now.
        /// </summary>
        public void setRowHeightAuto(int row, bool automatic)
        {
            var theRow = _activeSheet.Row(row + 1);
            if (automatic)
            {
                theRow.ClearHeight();
            }
            else
            {
                theRow.Height = theRow.Height;
            }
        }

        #endregion

        #region Selection and style

        /// <summary>
        /// Selects the rectangle between the two corners, both included.
        /// </summary>
        public void setSelection(int row1, int column1, int row2, int column2)
        {
            _selectionRow1 = row1;
            _selectionColumn1 = column1;
            _selectionRow2 = row2;
            _selectionColumn2 = column2;
        }

        /// <summary>
        /// A style with nothing changed yet; fill in what is to change and hand it to
        /// setRangeStyle.
        /// </summary>
        public RangeStyle getRangeStyle()
        {
            return new RangeStyle();
        }

        /// <summary>
        /// Applies the changed properties of the style to the selection. A selection of every row
        /// is styled through whole columns and one of every column through whole rows: cell by
        /// cell it would take seconds and write megabytes.
        /// </summary>
        public void setRangeStyle(RangeStyle style)
        {
            if (_selectionRow1 == 0 && _selectionRow2 == XLHelper.MaxRowNumber - 1)
            {
                style.ApplyTo(_activeSheet.Columns(_selectionColumn1 + 1, _selectionColumn2 + 1).Style);
            }
            else if (_selectionColumn1 == 0 && _selectionColumn2 == XLHelper.MaxColumnNumber - 1)
            {
                style.ApplyTo(_activeSheet.Rows(_selectionRow1 + 1, _selectionRow2 + 1).Style);
            }
            else
            {
                style.ApplyTo(_activeSheet.Range(_selectionRow1 + 1, _selectionColumn1 + 1, _selectionRow2 + 1, _selectionColumn2 + 1).Style);
            }
        }

        #endregion

        #region Page setup of the active sheet

        /// <summary>
        /// Margins are in inches.
        /// </summary>
        public double PrintTopMargin
        {
            set => _activeSheet.PageSetup.Margins.Top = value;
        }

        public double PrintBottomMargin
        {
            set => _activeSheet.PageSetup.Margins.Bottom = value;
        }

        public double PrintLeftMargin
        {
            set => _activeSheet.PageSetup.Margins.Left = value;
        }

        public double PrintRightMargin
        {
            set => _activeSheet.PageSetup.Margins.Right = value;
        }

        public double PrintHeaderMargin
        {
            set => _activeSheet.PageSetup.Margins.Header = value;
        }

        public double PrintFooterMargin
        {
            set => _activeSheet.PageSetup.Margins.Footer = value;
        }

        public bool PrintLandscape
        {
            set => _activeSheet.PageSetup.PageOrientation = value ? XLPageOrientation.Landscape : XLPageOrientation.Portrait;
        }

        public bool PrintGridLines
        {
            set => _activeSheet.PageSetup.ShowGridlines = value;
        }

        /// <summary>
        /// The text of the printed header, in its centre section; "" prints none.
        /// </summary>
        public string PrintHeader
        {
            set => SetCentreText(_activeSheet.PageSetup.Header, value);
        }

        public string PrintFooter
        {
            set => SetCentreText(_activeSheet.PageSetup.Footer, value);
        }

        /// <summary>
        /// Automatic numbering starts at the page the printout begins with; turned off, the first
        /// page is number 1.
        /// </summary>
        public bool PrintAutoPageNumbering
        {
            set => _activeSheet.PageSetup.FirstPageNumber = value ? null : 1;
        }

        /// <summary>
        /// Fits the printout to PrintScaleFitHPages pages wide and PrintScaleFitVPages tall instead
        /// of printing it at 100 %.
        /// </summary>
        public bool PrintScaleFitToPage
        {
            get => _activeSheet.PageSetup.PagesWide > 0 || _activeSheet.PageSetup.PagesTall > 0;
            set
            {
                if (!value)
                {
                    _activeSheet.PageSetup.AdjustTo(100);
                }
                else if (!PrintScaleFitToPage)
                {
                    _activeSheet.PageSetup.FitToPages(1, 1);
                }
            }
        }

        public int PrintScaleFitHPages
        {
            set => _activeSheet.PageSetup.PagesWide = value;
        }

        public int PrintScaleFitVPages
        {
            set => _activeSheet.PageSetup.PagesTall = value;
        }

        #endregion

        #region Private methods

        private IXLWorksheet GetWorksheet(int index)
        {
            if (index < 0 || index >= NumSheets)
            {
                throw new ArgumentOutOfRangeException(nameof(index), index, "No such sheet.");
            }
            return _workbook.Worksheet(index + 1);
        }

        private IXLCell Cell(int row, int column)
        {
            return _activeSheet.Cell(row + 1, column + 1);
        }

        private static void SetCentreText(IXLHeaderFooter headerOrFooter, string text)
        {
            headerOrFooter.Center.Clear();
            if (!string.IsNullOrEmpty(text))
            {
                headerOrFooter.Center.AddText(text);
            }
        }

        #endregion
    }
}
