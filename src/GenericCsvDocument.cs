using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;

namespace IOLibs
{
	/// <summary>
	/// CSV document holder and handler class.
	/// </summary>
	public class GenericCsvDocument : IGenericCsvDocument
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public GenericCsvDocument()
		{
		}

		/// <summary>
		/// Add a field to the current document.
		/// </summary>
		/// <param name="data"></param>
		public void AddField( string data )
		{
			// Fields are only buffered. Quoting and separators are applied in WriteDataToFile.
			_fileWriteBuffer.Add( data );
		}

		/// <summary>
		/// Add a new line.
		/// </summary>
		public void AddNewLine()
		{
			// A line break is stored as the field "\n". A field added with exactly that value is
			// written as a line break, since the two can't be told apart.
			_fileWriteBuffer.Add( "\n" );
		}

		/// <summary>
		/// Write the created CSV document to a file.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="separatorCharacter"></param>
		/// <param name="useDoubleQuotaPadding"></param>
		/// <param name="overwriteExistingFile"></param>
		public void WriteDataToFile( string filename, char separatorCharacter = ',', bool useDoubleQuotaPadding = true, bool overwriteExistingFile = true )
		{
			var outputBuilder = new StringBuilder();

			// FileInfo's constructor rejects null or malformed names. ValidateFileName turns those
			// errors into CsvException.
			ValidateFileName( filename );

			// When overwriting is allowed, the StreamWriter below replaces an existing file
			// because append is false.
			if( ( false == overwriteExistingFile ) && File.Exists( filename ) )
			{
				throw( new CsvException( "Filen finns redan, men får inte skrivas över." ) );
			}
		
			String directoryName = new FileInfo( filename ).Directory.FullName;

			// Missing parent folders are created, including intermediate ones.
			if( !Directory.Exists( directoryName ) )
			{
				Directory.CreateDirectory( directoryName );
			}

			foreach( var field in _fileWriteBuffer )
			{
				if( 0 == string.CompareOrdinal( field, "\n" ) )
				{
					outputBuilder.Append( field );
				}
				else
				{
					
					// Every field is followed by the separator. Fields "a", "b" and then a line
					// break come out as: a,b, followed by the newline.
					outputBuilder.Append( useDoubleQuotaPadding ? PadWithDoubleQuotas( field, separatorCharacter, useDoubleQuotaPadding ) : field );
					outputBuilder.Append( separatorCharacter );
				}
			}
			
			// StreamWriter with no encoding given writes UTF-8 without a byte order mark.
			using( StreamWriter file = new StreamWriter( filename, false ) )
			{
				file.Write( outputBuilder.ToString() );
			}
		}

		private void ValidateFileName( string filename )
		{
			try
			{
				new FileInfo( filename );
			}
			catch( ArgumentException )
			{
				throw( new CsvException( "Parametern filename är null" ) );
			}
			catch( SecurityException )
			{
				throw( new CsvException( $"Behörighet saknas till filen {filename}" ) );
			}
			catch( UnauthorizedAccessException )
			{
				throw( new CsvException( $"Behörighet saknas till filen {filename}" ) );
			}
			catch( PathTooLongException )
			{
				throw( new CsvException( "Sökvägen, filnamnet eller båda är för långt." ) );
			}
			catch( NotSupportedException )
			{
				throw( new CsvException( "Filnamnet har ett ogiltigt tecken." ) );
			}
		}

		/// <summary>
		/// Doubles embedded quotes. A field already wrapped in quotes keeps its outer pair: "x"y"
		/// becomes "x""y". The result is then quoted if it contains a space, a newline or the
		/// separator, unless it is wrapped in quotes at both ends: a,b becomes "a,b" and say "hi"
		/// becomes "say ""hi""".
		/// </summary>
		private string PadWithDoubleQuotas( string fieldInBufferBeforePadding, char separatorCharacter, bool useDoubleQuotaPadding )
		{
			if( !useDoubleQuotaPadding )
			{
				return fieldInBufferBeforePadding;
			}
			
			// Handle incorrectly padded fields.
			try
			{

				// On an empty field, Substring throws ArgumentOutOfRangeException, which is an
				// ArgumentException. The catch then returns the field unchanged.
				if( ( "\"" == fieldInBufferBeforePadding.Substring( 0, 1 ) ) && ( "\"" == fieldInBufferBeforePadding.Substring( fieldInBufferBeforePadding.Length - 1, 1 ) ) )
				{
					fieldInBufferBeforePadding = "\"" + fieldInBufferBeforePadding.Substring( 1, fieldInBufferBeforePadding.Length - 2 ).Replace( "\"", "\"\"" ) + "\"";
				}
				else
				{
					fieldInBufferBeforePadding = fieldInBufferBeforePadding.Replace( "\"", "\"\"" );
				}
			}
			catch( ArgumentException )
			{
				return fieldInBufferBeforePadding;
			}

			char[] specialChars = new[] { ' ', '\n', separatorCharacter };
			// The field can't be empty here because the empty case returned above, so these
			// Substring calls have a first and last character. Only a quote at both ends counts as
			// already wrapped.
			if( ( ( "\"" != ( fieldInBufferBeforePadding.Substring( 0, 1 ) ) )
				|| ( "\"" != ( fieldInBufferBeforePadding.Substring( fieldInBufferBeforePadding.Length - 1, 1 ) ) ) )
				&& ( -1 != fieldInBufferBeforePadding.IndexOfAny( specialChars ) ) )
			{
				fieldInBufferBeforePadding = "\"" + fieldInBufferBeforePadding + "\"";
			}

			return fieldInBufferBeforePadding;
		}

		private readonly List<string> _fileWriteBuffer = new List<string>();
	}
}
