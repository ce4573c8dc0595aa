/*
 * Exception for a failed connection to the agent server. Constructors without a message, including
 * the one taking only an inner exception, use the fixed default text; the protected one restores
 * an instance during runtime serialization.
 */
namespace AgentCore.Data.Remote
{
	[System.Serializable]
	public class CannotConnectToTheServerException : System.ApplicationException
	{
		private const string DefaultMessage = @"Cannot connect to the agent server";

		public CannotConnectToTheServerException() : this(DefaultMessage)
		{
		}

		public CannotConnectToTheServerException(string message) : base(message)
		{
		}

		public CannotConnectToTheServerException(System.Exception innerException) : base(DefaultMessage, innerException)
		{
		}
		public CannotConnectToTheServerException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
		protected CannotConnectToTheServerException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
