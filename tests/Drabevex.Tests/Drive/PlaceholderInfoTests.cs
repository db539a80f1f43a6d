/*
 * Checks the Cloud Files records that CreatePlaceholderInfoUtilities builds for folders and files,
 * and the operation info a callback's event args produce for an answer. It also checks the
 * attribute queries of ReadPlaceholderInfoService against a real temporary folder. xUnit creates
 * the class anew for each test, so each test gets its own folder and unmanaged identity string,
 * and Dispose frees both.
 */
using System.Runtime.InteropServices;
using Drabevex.Drive.Services;
using Drabevex.Drive.Utilities;
using Vanara.Extensions;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Tests.Drive;

/// <summary>
/// What the sync engine is given for a placeholder, how a callback is answered, and how the file
/// attributes it sets are read back.
/// </summary>
public sealed class PlaceholderInfoTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("drabevex-drive-").FullName;
    /// <summary>
    /// The identity is a Unicode string in CoTaskMem memory. The records must carry its pointer and
    /// byte size, which the folder test reads back through PtrToStringUni and Size.
    /// </summary>
    private readonly SafeCoTaskMemString _identity = new("drabevex.example_u1_f1", CharSet.Unicode);

    public void Dispose()
    {
        _identity.Dispose();
        // The delete is recursive because the attribute test writes offer.txt into the folder.
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void A_folder_is_an_in_sync_directory_without_on_demand_population()
    {
        var created = new DateTime(2025, 3, 1, 8, 30, 0, DateTimeKind.Utc);

        var info = CreatePlaceholderInfoUtilities.FromFolder("Contracts", _identity, created);

        Assert.Equal("Contracts", info.RelativeFileName);
        // A folder gets two flags: it is marked in sync, and on-demand population is disabled.
        Assert.Equal(CF_PLACEHOLDER_CREATE_FLAGS.CF_PLACEHOLDER_CREATE_FLAG_MARK_IN_SYNC | CF_PLACEHOLDER_CREATE_FLAGS.CF_PLACEHOLDER_CREATE_FLAG_DISABLE_ON_DEMAND_POPULATION, info.Flags);
        Assert.Equal(FileFlagsAndAttributes.FILE_ATTRIBUTE_DIRECTORY, info.FsMetadata.BasicInfo.FileAttributes);
        Assert.Equal(0, info.FsMetadata.FileSize);
        Assert.Equal("drabevex.example_u1_f1", Marshal.PtrToStringUni(info.FileIdentity));
        Assert.Equal((uint)_identity.Size, info.FileIdentityLength);
        var basic = info.FsMetadata.BasicInfo;
        // All four timestamps take the given creation time. ToDateTime converts each FILETIME back
        // for the comparison.
        Assert.All(new[] { basic.CreationTime, basic.LastWriteTime, basic.LastAccessTime, basic.ChangeTime },
            t => Assert.Equal(created, t.ToDateTime()));

        // Without a creation time it gets the current time.
        var before = DateTime.UtcNow;
        // A null creation time yields the current time, bracketed between the UtcNow read before
        // the call and the one read after it.
        Assert.InRange(CreatePlaceholderInfoUtilities.FromFolder("Box1", _identity, null).FsMetadata.BasicInfo.CreationTime.ToDateTime(), before, DateTime.UtcNow);
    }

    /// <summary>
    /// inSync true gives only MARK_IN_SYNC, and false gives no flag at all. The population flag
    /// appears only on folders.
    /// </summary>
    [Theory]
    [InlineData(true, CF_PLACEHOLDER_CREATE_FLAGS.CF_PLACEHOLDER_CREATE_FLAG_MARK_IN_SYNC)]
    [InlineData(false, (CF_PLACEHOLDER_CREATE_FLAGS)0)]
    public void A_file_carries_its_size_and_is_marked_in_sync_on_request(bool inSync, CF_PLACEHOLDER_CREATE_FLAGS expected)
    {
        var created = new DateTime(2024, 12, 24, 18, 0, 0, DateTimeKind.Utc);

        // The size 4711 is passed straight through to FsMetadata.FileSize.
        var info = CreatePlaceholderInfoUtilities.FromFile("offer.txt", _identity, created, 4711, inSync);

        Assert.Equal("offer.txt", info.RelativeFileName);
        Assert.Equal(expected, info.Flags);
        Assert.Equal(FileFlagsAndAttributes.FILE_ATTRIBUTE_NORMAL, info.FsMetadata.BasicInfo.FileAttributes);
        Assert.Equal(4711, info.FsMetadata.FileSize);
        Assert.Equal(created, info.FsMetadata.BasicInfo.LastWriteTime.ToDateTime());
    }

    [Fact]
    public void A_callback_answer_goes_to_the_request_that_raised_it()
    {
        // 0x1000 is an arbitrary pointer value; the test only checks that it is copied into the
        // answer.
        var callbackInfo = new CF_CALLBACK_INFO { FileIdentity = _identity, FileIdentityLength = (uint)_identity.Size, CorrelationVector = (IntPtr)0x1000 };

        var opInfo = new CloudSyncCallbackEventArgs<CF_CALLBACK_PARAMETERS.FETCHDATA>(callbackInfo, default).MakeOpInfo(CF_OPERATION_TYPE.CF_OPERATION_TYPE_TRANSFER_DATA);

        // StructSize must equal the marshalled size of CF_OPERATION_INFO.
        Assert.Equal((uint)Marshal.SizeOf<CF_OPERATION_INFO>(), opInfo.StructSize);
        Assert.Equal(CF_OPERATION_TYPE.CF_OPERATION_TYPE_TRANSFER_DATA, opInfo.Type);
        Assert.Equal((IntPtr)0x1000, opInfo.CorrelationVector);
    }

    [Fact]
    public void File_attributes_tell_directories_and_local_only_items()
    {
        string file = Path.Join(_folder, "offer.txt");
        File.WriteAllText(file, "offer");
        string missing = Path.Join(_folder, "gone.txt");
        var service = new ReadPlaceholderInfoService();

        Assert.True(service.IsDirectory(_folder));
        Assert.False(service.IsDirectory(file));
        // A missing path reports false instead of throwing.
        Assert.False(service.IsDirectory(missing));
        // A plain folder and a plain file that were never converted count as local-only.
        Assert.True(service.IsLocalOnlyFolder(_folder));
        Assert.True(service.IsLocalOnlyFile(file));
        Assert.False(service.IsLocalOnlyFile(_folder));
        // An ordinary file counts as downloaded and not pinned.
        Assert.True(service.IsDownloaded(file));
        Assert.False(service.IsPinned(file));
    }
}
