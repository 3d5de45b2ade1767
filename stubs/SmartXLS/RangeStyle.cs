// Stand-in for the commercial SmartXLS library: the style of a selection, handing the work on to
// ClosedXML. Only the members that IOLibs' SmartXlsWrapper calls are here.
using System;
using ClosedXML.Excel;

namespace SmartXLS
{
    /// <summary>
    /// The changes to make to the selected cells. A property left null is not touched by
    /// WorkBook.setRangeStyle, so each cell keeps what it had.
    /// </summary>
    public class RangeStyle
    {
        #region Properties

        /// <summary>
        /// Border codes: 0 none, 1 thin, 2 medium, 5 thick.
        /// </summary>
        public short? TopBorder { get; set; }
        public short? BottomBorder { get; set; }
        public short? LeftBorder { get; set; }
        public short? RightBorder { get; set; }
        public bool? FontBold { get; set; }
        public bool? FontItalic { get; set; }
        public bool? FontStrikeout { get; set; }
        public string CustomFormat { get; set; }
        /// <summary>
        /// 1 left, 2 center, 3 right.
        /// </summary>
        public short? HorizontalAlignment { get; set; }
        /// <summary>
        /// 0 top, 1 center, 2 bottom.
        /// </summary>
        public short? VerticalAlignment { get; set; }
        public string FontName { get; set; }
        /// <summary>
        /// Packed ARGB, as Color.ToArgb gives it.
        /// </summary>
        public int? FontColor { get; set; }
        /// <summary>
        /// In twentieths of a point.
        /// </summary>
        public int? FontSize { get; set; }

        #endregion

        internal void ApplyTo(IXLStyle style)
        {
            if (TopBorder.HasValue) style.Border.TopBorder = ToBorderStyle(TopBorder.Value);
            if (BottomBorder.HasValue) style.Border.BottomBorder = ToBorderStyle(BottomBorder.Value);
            if (LeftBorder.HasValue) style.Border.LeftBorder = ToBorderStyle(LeftBorder.Value);
            if (RightBorder.HasValue) style.Border.RightBorder = ToBorderStyle(RightBorder.Value);
            if (FontBold.HasValue) style.Font.Bold = FontBold.Value;
            if (FontItalic.HasValue) style.Font.Italic = FontItalic.Value;
            if (FontStrikeout.HasValue) style.Font.Strikethrough = FontStrikeout.Value;
            if (CustomFormat != null) style.NumberFormat.Format = CustomFormat;
            if (HorizontalAlignment.HasValue) style.Alignment.Horizontal = HorizontalAlignment.Value switch
            {
                1 => XLAlignmentHorizontalValues.Left,
                2 => XLAlignmentHorizontalValues.Center,
                3 => XLAlignmentHorizontalValues.Right,
                _ => throw new ArgumentOutOfRangeException(nameof(HorizontalAlignment), HorizontalAlignment, "Unknown alignment code.")
            };
            if (VerticalAlignment.HasValue) style.Alignment.Vertical = VerticalAlignment.Value switch
            {
                0 => XLAlignmentVerticalValues.Top,
                1 => XLAlignmentVerticalValues.Center,
                2 => XLAlignmentVerticalValues.Bottom,
                _ => throw new ArgumentOutOfRangeException(nameof(VerticalAlignment), VerticalAlignment, "Unknown alignment code.")
            };
            if (FontName != null) style.Font.FontName = FontName;
            if (FontColor.HasValue) style.Font.FontColor = XLColor.FromArgb(FontColor.Value);
            if (FontSize.HasValue) style.Font.FontSize = FontSize.Value / 20.0;
        }

        private static XLBorderStyleValues ToBorderStyle(short code) => code switch
        {
            0 => XLBorderStyleValues.None,
            1 => XLBorderStyleValues.Thin,
            2 => XLBorderStyleValues.Medium,
            5 => XLBorderStyleValues.Thick,
            _ => throw new ArgumentOutOfRangeException(nameof(code), code, "Unknown border code.")
        };
    }
}
