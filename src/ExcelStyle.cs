/*
 * A named set of font settings, defaulting to Arial, size 10, black, with bold, italic and
 * strikeout off. The name is fixed at construction, and the other properties can be changed
 * afterwards.
 */
using System.Drawing;

namespace IOLibs
{
    public class ExcelStyle
    {
        #region Standard properties which should always be setup
        public ExcelStyle( string name )
        {
            Name = name;
            FontName = "Arial";
            FontSize = 10.0;
            FontColor = Color.Black;
            Bold = false;
            Italic = false;
            Strikeout = false;
        }

        public string Name { get; private set; }
        public string FontName { get; set; }
        public double FontSize { get; set; }
        public Color FontColor { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Strikeout { get; set; }
        #endregion
    }
}
