/*
 * Declares three internal single-method contracts: supplying a calling assembly, returning a token
 * string and accepting a message string.
 */
namespace C1.Win
{
	//----------------------------------------------------------
	#region ** Misc

	internal interface ICallerAssemblyProvider
	{
		System.Reflection.Assembly GetCallingAssembly();
	}
	internal interface ITokenProvider
	{
		string GetToken();
	}
	internal interface IMessageReceiver
	{
		void Receive(string message);
	}

	#endregion
}
