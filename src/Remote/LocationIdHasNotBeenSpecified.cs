/*
 * Exception for a missing location Id; the parameterless constructor supplies a fixed message, and
 * the protected constructor supports runtime serialization.
 */
using System;


namespace AgentCore.Data.Remote
{
	[Serializable]
	public class LocationIdHasNotBeenSpecified : System.ApplicationException
	{
		public LocationIdHasNotBeenSpecified()
			: this(@"Location Id is not available")
		{
		}

		public LocationIdHasNotBeenSpecified(string message)
			: base(message)
		{
		}

		public LocationIdHasNotBeenSpecified(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		protected LocationIdHasNotBeenSpecified(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
