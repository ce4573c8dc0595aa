namespace AgentCore.Data.Remote
{
	/// <summary>
	/// Unknown is 0, so a MeterEvent whose Status was never set can still be serialized.
	/// </summary>
	public enum MeterStatus
	{
		Unknown = 0
	}
}
