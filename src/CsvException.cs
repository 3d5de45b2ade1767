using System;
using System.Diagnostics;
using System.Linq;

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
			// The frames of this class, New and Throw, are passed over, so the frame taken is the
			// method that made or threw the exception. Its type and name are put in front of the
			// message with no separator. That is why the messages passed in start with "(" or
			// "( x )".
			StackFrame frame = new StackTrace().GetFrames().First( f => f.GetMethod()?.DeclaringType != typeof( CsvException ) );
			var methodBase = frame.GetMethod();
			return ( new CsvException( methodBase.ReflectedType.Name + "::" + methodBase.Name + message, e ) );
		}
	}
}
