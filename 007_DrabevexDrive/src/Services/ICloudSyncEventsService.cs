/*
 * Contract for connecting and disconnecting sync-root transfer callbacks as a pair.
 */
using Vanara.PInvoke;
using Windows.Storage.Provider;

namespace Drabevex.Drive.Services;
public interface ICloudSyncEventsService
{
	void ConnectSyncRootTransferCallbacks();
	void DisconnectSyncRootTransferCallbacks();
}
