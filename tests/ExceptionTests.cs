using IOLibs;
using Xunit;

namespace IOLibs.Tests
{
	/// <summary>
	/// An exception's message starts with the method it came from, whether it was made with New
	/// or thrown with Throw.
	/// </summary>
	public class ExceptionTests
	{
		[Fact]
		public void ExcelException_NamesTheMethodThatThrewIt()
		{
			var thrown = Assert.Throws<ExcelException>( () => new ExcelDocument().AddSheetToDocument( "", true ) );
			Assert.StartsWith( "ExcelDocument::AddSheetToDocument(", thrown.Message );
			var made = Assert.Throws<ExcelException>( () => new ExcelDocument().SetValue( 1, "A0" ) );
			Assert.StartsWith( "CoordinateParser::ParseCoordinate(", made.Message );
		}

		[Fact]
		public void CsvException_NamesTheMethodThatThrewIt()
		{
			CsvException thrown = null;
			try
			{
				CsvException.Throw( "( x ): fel" );
			}
			catch( CsvException e )
			{
				thrown = e;
			}
			Assert.Equal( "ExceptionTests::CsvException_NamesTheMethodThatThrewIt( x ): fel", thrown?.Message );
		}
	}
}
