/*
 * Checks how GenericCsvDocument writes its fields: which fields get quoted, how quotes inside them
 * are doubled, the separator after every field including the last, a bare "\n" after each line,
 * and the switch that refuses overwriting.
 */
using System.IO;
using IOLibs;
using Xunit;

namespace IOLibs.Tests
{
	public class CsvTests
	{
		[Fact]
		public void WriteDataToFile_QuotesFieldsThatNeedItAndEndsEachWithTheSeparator()
		{
			// The "ny" folder does not exist yet, so the write is expected to create it.
			string path = Path.Combine( Saved.NewFolder(), "ny", "data.csv" );
			var csv = new GenericCsvDocument();
			csv.AddField( "namn" );
			csv.AddField( "för efternamn" );
			csv.AddField( "a;b" );
			csv.AddNewLine();
			csv.AddField( "\"x\"y\"" );
			csv.AddField( "" );
			csv.AddNewLine();
			csv.WriteDataToFile( path, ';' );

			// A field already wrapped in quotes keeps them and doubles only the inner quote, and
			// the empty field writes nothing between its separators.
			Assert.Equal( "namn;\"för efternamn\";\"a;b\";\n\"x\"\"y\";;\n", File.ReadAllText( path ) );
		}

		[Fact]
		public void WriteDataToFile_QuotesAFieldWithAQuoteAtOneEndOnly()
		{
			string path = Path.Combine( Saved.NewFolder(), "data.csv" );
			var csv = new GenericCsvDocument();
			csv.AddField( "say \"hi\"" );
			csv.AddField( "\"hi\" you" );
			csv.WriteDataToFile( path );

			// A quote at one end only gets the whole field wrapped, with every quote inside
			// doubled.
			Assert.Equal( "\"say \"\"hi\"\"\",\"\"\"hi\"\" you\",", File.ReadAllText( path ) );
		}

		[Fact]
		public void WriteDataToFile_WithoutPaddingWritesFieldsAsTheyAre()
		{
			string path = Path.Combine( Saved.NewFolder(), "data.csv" );
			var csv = new GenericCsvDocument();
			csv.AddField( "a b" );
			csv.AddField( "\"c" );
			csv.WriteDataToFile( path, ',', false );

			Assert.Equal( "a b,\"c,", File.ReadAllText( path ) );
		}

		[Fact]
		public void WriteDataToFile_RefusesToOverwriteOnlyWhenAskedTo()
		{
			string path = Path.Combine( Saved.NewFolder(), "data.csv" );
			File.WriteAllText( path, "gammal" );
			var csv = new GenericCsvDocument();
			csv.AddField( "ny" );

			// With the fourth argument false, an existing file makes the write throw and stays
			// untouched; the defaults overwrite it.
			Assert.Throws<CsvException>( () => csv.WriteDataToFile( path, ',', true, false ) );
			Assert.Equal( "gammal", File.ReadAllText( path ) );
			csv.WriteDataToFile( path );
			Assert.Equal( "ny,", File.ReadAllText( path ) );
		}
	}
}
