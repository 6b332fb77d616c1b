// Stand-in for Extensibility.ext_DisconnectMode: why an add-in is unloaded.
namespace Extensibility
{
    public enum ext_DisconnectMode
    {
        ext_dm_HostShutdown = 0,
        ext_dm_UserClosed = 1
    }
}
