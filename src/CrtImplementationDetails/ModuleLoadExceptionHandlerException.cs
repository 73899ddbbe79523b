/*
 * Carries two failures at once: the primary exception as InnerException and a later one as
 * NestedException. ToString formats both into one report. The nested exception is kept across
 * serialization, because GetObjectData writes it under the "NestedException" key and the
 * serialization constructor reads it back.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		public Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		public override string ToString()
		{
			string innerText = InnerException != null ? InnerException.ToString() : string.Empty;
			string nestedText = NestedException != null ? NestedException.ToString() : string.Empty;
			// A null Message, InnerException or NestedException becomes empty text, so all four
			// template slots get a value; slot {0} receives the runtime type.
			return string.Format(formatString, GetType(), Message != null ? Message : string.Empty, innerText, nestedText);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key must match the one read in the serialization constructor, or NestedException
			// is lost on deserialization.
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}
	}
}
