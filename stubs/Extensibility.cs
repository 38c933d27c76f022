// Stand-in for the Extensibility interop assembly: the interface that Excel calls on a COM add-in
// as it loads and unloads it. Excel itself can't be had here; see README.md.
namespace Extensibility
{
	public enum ext_ConnectMode
	{
		ext_cm_AfterStartup = 0,
		ext_cm_Startup = 1,
		ext_cm_External = 2,
		ext_cm_CommandLine = 3
	}

	public enum ext_DisconnectMode
	{
		ext_dm_HostShutdown = 0,
		ext_dm_UserClosed = 1
	}

	public interface IDTExtensibility2
	{
		void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref System.Array custom);
		void OnDisconnection(ext_DisconnectMode disconnectMode, ref System.Array custom);
		void OnAddInsUpdate(ref System.Array custom);
		void OnStartupComplete(ref System.Array custom);
		void OnBeginShutdown(ref System.Array custom);
	}
}
