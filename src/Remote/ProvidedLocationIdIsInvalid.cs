/*
 * Exception carrying the server endpoint and location Id of a failed connection, both readable by
 * whoever catches it.
 */
using System;

namespace AgentCore.Data.Remote
{
	[System.Serializable]
	public class ProvidedLocationIdIsInvalid : System.ApplicationException
	{
		public Uri EndpointAddress { get; private set; }
		public Guid LocationId { get; private set; }

		protected ProvidedLocationIdIsInvalid()
		{
		}

		/// <summary>
		/// Builds the message from both values, as "Cannot connect to the server {endpoint} with
		/// provided location [{id}]", and passes them to the three-argument constructor, which
		/// stores them.
		/// </summary>
		public ProvidedLocationIdIsInvalid(Uri endpointAddress, Guid locationId)
			: this($@"Cannot connect to the server {endpointAddress} with provided location [{locationId}]", endpointAddress,
				locationId)
		{
			LocationId = locationId;
		}

		public ProvidedLocationIdIsInvalid(string message, Uri endpointAddress, Guid locationId) : base(message)
		{
			EndpointAddress = endpointAddress;
			LocationId = locationId;
		}

		protected ProvidedLocationIdIsInvalid(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
