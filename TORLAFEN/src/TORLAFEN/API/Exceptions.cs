using System;

namespace TORLAFEN.API
{
	///<summary>Base class for exceptions raised by the API.</summary>
	public class TORLAFENException : Exception
	{
		/// <summary>
		/// Keeps the inner exception and uses the message verbatim, without formatting.
		/// </summary>
		internal TORLAFENException(string message, Exception innerException) : base(message, innerException)
		{}

		/// <summary>
		/// The message is always a format string, even when args is empty.
		/// </summary>
		internal TORLAFENException(string message, params object[] args) : base(string.Format(message, args))
		{}
	}

	///<summary>Raised when the server sends a response the client does not understand.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public sealed class UnknownServerResponseException : TORLAFENException
	{
		internal UnknownServerResponseException() : base("Unknown server response. Please update client software")
		{}

		/// <summary>
		/// This goes through string.Format with no arguments, so any brace in the message must be
		/// doubled or a FormatException is thrown.
		/// </summary>
		internal UnknownServerResponseException(string message) : base(message)
		{}
	}

	///<summary>Raised when an order comment is not allowed.</summary>
	public sealed class ProhibitedOrderCommentException : TORLAFENException
	{
		internal ProhibitedOrderCommentException(string comment) : base("Order comment is prohibited: {0}", comment)
		{}
	}

	///<summary>Raised when order parts are invalid.</summary>
	public sealed class InvalidOrderPartsException : TORLAFENException
	{
		internal InvalidOrderPartsException(OrderParts parts) : base("Invalid order parts: {0}", parts)
		{}
	}

	///<summary>Raised on an internal software error.</summary>
	public sealed class SoftwareErrorException : TORLAFENException
	{
		internal SoftwareErrorException(Exception innerException) : base("Software error", innerException)
		{}
	}
}
