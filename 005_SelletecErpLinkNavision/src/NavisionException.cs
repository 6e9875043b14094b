/*
 * Exception for errors on the Navision side; the parameterless constructor supplies a default
 * message, and the protected constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Selletec.ErpLink.Navision
{
	[Serializable]
	public class NavisionException : Exception
	{
		public NavisionException()
			: base("Unknown error during working with Navision side.")
		{ }

		public NavisionException(string message)
			: base(message)
		{ }

		public NavisionException(string message, Exception inner)
			: base(message, inner)
		{ }

		protected NavisionException(
			SerializationInfo info,
			StreamingContext context
			)
			: base(info, context)
		{ }
	}
}
