using System.IO;
using ClosedXML.Excel;
using IOLibs;

namespace IOLibs.Tests
{
	/// <summary>
	/// Saves documents into new temporary folders and reads them back with ClosedXML.
	/// </summary>
	internal static class Saved
	{
		public static string NewFolder()
		{
			return Directory.CreateTempSubdirectory( "iolibs-" ).FullName;
		}

		public static XLWorkbook Open( ExcelDocument document )
		{
			string path = Path.Combine( NewFolder(), "saved.xlsx" );
			document.SaveDocument( path );
			return new XLWorkbook( path );
		}
	}
}
