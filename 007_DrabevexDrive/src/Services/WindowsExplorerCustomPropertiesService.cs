/*
 * Attaches custom Windows storage-provider properties to files and folders, so Explorer can show
 * an item's type, id and health state. Each public method builds a fixed set of
 * StorageProviderItemProperty values, keyed by the private enum's ids, and passes it to one shared
 * helper. The helper resolves the path to a StorageFolder or a StorageFile and writes the
 * properties. It then sends a flushed shell change notification so Explorer refreshes.
 */
using System.Runtime.InteropServices;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Drive.Utilities;
using Vanara.PInvoke;
using Windows.Storage;
using Windows.Storage.Provider;
using static Vanara.PInvoke.Shell32;

namespace Drabevex.Drive.Services;

public class WindowsExplorerCustomPropertiesService : IWindowsExplorerCustomPropertiesService
{
	/// <summary>
	/// Icon resources in the module,index form that IconResource takes; IconNone leaves the module
	/// part empty.
	/// </summary>
	private const string IconErrror = "shell32.dll,-240";
	private const string IconNone = ",0";
	private const string ItemHealthState_OK = "ok";

	public async Task SetErrorStateForItem(string itemPath, SyncErrorState syncErrorState)
	{
		// Only HealthState is written here: the enum member's name becomes the shown value, and it
		// appears with the error icon.
		IEnumerable<StorageProviderItemProperty> props = new[]
		{
			new StorageProviderItemProperty
			{
				Id = (int)SyncVirtualDriveCustomPropertyType.HealthState,
				Value = syncErrorState.ToString(),
				IconResource = IconErrror
			}
		};

		await SetStorageProviderItemProperties(itemPath, props);
	}

	public async Task ResetErrorStateForItemPaths(IEnumerable<string> fullPaths)
	{
		IEnumerable<StorageProviderItemProperty> props = new[]
		{
				new StorageProviderItemProperty
				{
					Id = (int)SyncVirtualDriveCustomPropertyType.HealthState,
					Value = ItemHealthState_OK,
					IconResource = IconNone
				}
			};

		// Paths are processed one at a time, each awaited. An exception on one path ends the loop,
		// so later paths keep their old state. An empty sequence writes nothing.
		foreach (string path in fullPaths)
		{
			await SetStorageProviderItemProperties(path, props);
		}
	}

	public async Task SetCustomPropertiesForDrabevexPlaceholderItem(string pathPlaceholder, string drabevexItemId, string drabevexItemType)
	{
		// All three properties are written in one call, so the placeholder gets its type, its id
		// and an ok health state together.
		IEnumerable<StorageProviderItemProperty> props = new[]
		{
			new StorageProviderItemProperty
			{
				Id = (int)SyncVirtualDriveCustomPropertyType.ItemType,
				Value = drabevexItemType,
				IconResource = IconNone
			},
			new StorageProviderItemProperty
			{
				Id = (int)SyncVirtualDriveCustomPropertyType.ItemId,
				Value = drabevexItemId,
				IconResource = IconNone
			},
			new StorageProviderItemProperty
			{
				Id = (int)SyncVirtualDriveCustomPropertyType.HealthState,
				Value = ItemHealthState_OK,
				IconResource = IconNone
			}
		};

		await SetStorageProviderItemProperties(pathPlaceholder, props);
	}

	private static async Task SetStorageProviderItemProperties(string pathPlaceholder, IEnumerable<StorageProviderItemProperty> props)
	{
		// File.GetAttributes throws if the path does not exist, so every public method needs an
		// existing path. Folders and files need different storage objects, and the Directory
		// attribute bit picks between them.
		if ((File.GetAttributes(pathPlaceholder) & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
		{
			StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(pathPlaceholder);
			await StorageProviderItemProperties.SetAsync(folder, props);
		}
		else
		{
			StorageFile file = await StorageFile.GetFileFromPathAsync(pathPlaceholder);
			await StorageProviderItemProperties.SetAsync(file, props);
		}

		// SHCNF_FLUSH makes the notification complete before returning, so Explorer picks up the
		// new values.
		NativeLibraryImports.SHChangeNotify(SHCNE.SHCNE_ALLEVENTS, SHCNF.SHCNF_FLUSH | SHCNF.SHCNF_PATHW, pathPlaceholder, IntPtr.Zero);
	}

	/// <summary>
	/// Ids that key each stored property; all public methods above draw on these same three.
	/// </summary>
	private enum SyncVirtualDriveCustomPropertyType
	{
		ItemType = 1001, // folder or file
		ItemId = 1002, // item id
		HealthState = 1003 // ok or error
	}
}
