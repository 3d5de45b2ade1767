using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace IOLibs
{
	/// <summary>
	/// This is the base exception in the framework, use it to throw all exceptions from the IOLibs framework to the client.
	/// </summary>
	[Serializable]
	public class ExcelException : Exception
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ExcelException() : base( "Orsak okänd" )
		{
		}

		/// <summary>
		/// Custom constructor.
		/// </summary>
		/// <param name="message"></param>
		public ExcelException( string message ) : base( message )
		{
		}

		/// <summary>
		/// Custom constructor.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="inner"></param>
		public ExcelException( string message, Exception inner ) : base( message, inner )
		{
		}

		/// <summary>
		/// New-and-throw convenience method, creates a new ExcelException and throws it.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="e"></param>
		/// <exception cref="ExcelException"></exception>
		public static void Throw( string message, Exception e = null )
		{
			throw( New( message, e ) );
		}

		/// <summary>
		/// Creates a new ExcelException and fills it with information about which method the exception came from.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="e"></param>
		/// <exception cref="ExcelException"></exception>
		public static ExcelException New( string message, Exception e = null )
		{
			// The frames of this class, New and Throw, are passed over, so the frame taken is the
			// method that made or threw the exception. "Type::Method" is put in front of the
			// message with no separator, so the messages passed in start with "(".
			StackFrame frame = new StackTrace().GetFrames().First( f => f.GetMethod()?.DeclaringType != typeof( ExcelException ) );
			var methodBase = frame.GetMethod();
			return ( new ExcelException( methodBase.ReflectedType.Name + "::" + methodBase.Name + message, e ) );
		}
	}
}
