/*
 * The proxy modes that the connection settings switch between.
 */
namespace AgentCore.Data.Remote
{
	public enum ProxyType
	{
		None,
		Http,
		System
	}
}
