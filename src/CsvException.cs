using System;
using System.Diagnostics;

namespace IOLibs
{
	/// <summary>
	/// This is the base exception in the framework, use it to throw all exceptions from the IOLibs framework to the client.
	/// </summary>
	[Serializable]
	public class CsvException : Exception
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CsvException() : base( "Orsak okänd" )
		{
		}

		/// <summary>
		/// Custom constructor.
		/// </summary>
		/// <param name="message"></param>
		public CsvException( string message ) : base( message )
		{
		}

		/// <summary>
		/// Custom constructor.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="inner"></param>
		public CsvException( string message, Exception inner ) : base( message, inner )
		{
		}

		/// <summary>
		/// New-and-throw convenience method, creates a new CsvException and throws it.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="e"></param>
		/// <exception cref="CsvException"></exception>
		public static void Throw( string message, Exception e = null )
		{
			// New is called from here, so the stack frame New records is this method and not its
			// caller.
			throw( New( message, e ) );
		}

		/// <summary>
		/// Creates a new CsvException and fills it with information about which method the exception came from.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="e"></param>
		/// <exception cref="CsvException"></exception>
		public static CsvException New( string message, Exception e = null )
		{
			// Frame 0 is New itself and frame 1 is the method that called New. Its type and name
			// are put in front of the message with no separator. That is why the messages passed
			// in start with "(" or "( x )".
			StackFrame frame = new StackTrace().GetFrame( 1 );
			var methodBase = frame.GetMethod();
			return ( new CsvException( methodBase.ReflectedType.Name + "::" + methodBase.Name + message, e ) );
		}
	}
}
