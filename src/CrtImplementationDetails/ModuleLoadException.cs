using System;
using System.Runtime;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
	/// <summary>
	/// The exception that is thrown when a module that represents either an application or a dynamic-link library fails to load.
	/// </summary>
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Specifies the message that is prepended to the exception message when a nested exception occurs.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleLoadException" /> class.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleLoadException" /> class with a specified error message and inner exception.
		/// </summary>
		/// <param name="message">A <see cref="T:System.String" /> that describes this exception.</param>
		/// <param name="innerException">The <see cref="T:System.Exception" /> that is the underlying cause of the current <see cref="ModuleLoadException" />.</param>
		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleLoadException" /> class with a specified error message.
		/// </summary>
		/// <param name="message">A <see cref="T:System.String" /> that describes this exception.</param>
		public ModuleLoadException(string message) : base(message)
		{
		}
	}
}
