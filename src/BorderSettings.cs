/*
 * Pairs a border choice with a size, both fixed at construction, and turns the size into a numeric
 * width on request.
 */
namespace IOLibs
{
    public class BorderSettings
    {
        public BorderSettings( Border border, BorderSize borderSize )
        {
            _border = border;
            _borderSize = borderSize;
        }

        public Border _border { get; private set; }
        public BorderSize _borderSize { get; private set; }

        /// <summary>
        /// Maps None, Thin, Medium and Thick to 0, 1, 2 and 5; any other value throws an
        /// ExcelException, so the return is reached only from a matching case.
        /// </summary>
        public short TranslateBorderSize()
        {
            short theSize = 0;

            switch( _borderSize )
            {
                case BorderSize.None:
                    theSize = 0;
                    break;
                case BorderSize.Thin:
                    theSize = 1;
                    break;
                case BorderSize.Medium:
                    theSize = 2;
                    break;
                case BorderSize.Thick:
                    theSize = 5;
                    break;
                default:
                    ExcelException.Throw( $"( borderSize {_borderSize} ): Unhandled switch-case." );
                    break;
            }

            return theSize;
        }
	}
}
