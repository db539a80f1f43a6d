/*
 * Checks ExcludeFilesFromSyncService's name rules and its system-file lookup, with both
 * collaborators replaced by NSubstitute doubles. The theory builds a path below a box folder,
 * tells the placeholder double whether that path is a directory, and checks IsTempFile and
 * ShouldBeExcluded on the same path. The fact checks which paths are probed when a folder's system
 * files are to be excluded.
 */
using Drabevex.Contracts.Services;
using Drabevex.Drive.Services;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;

namespace Drabevex.Tests.Drive;

public class ExcludeFilesFromSyncServiceTests
{
    private readonly IReadPlaceholderInfoService _placeholderInfo = Substitute.For<IReadPlaceholderInfoService>();
    private readonly IFileExplorerInteractionService _explorer = Substitute.For<IFileExplorerInteractionService>();
    private readonly ExcludeFilesFromSyncService _service;

    public ExcludeFilesFromSyncServiceTests() =>
        _service = new ExcludeFilesFromSyncService(NullLogger.Instance, _placeholderInfo, _explorer);

    // Temporary: files with no, ".tmp" or ".~tmp" extension, and any name starting with "~" or ".~"
    // (directories too). Excluded on top: desktop.ini, thumbs.db and links, in any case.
    [Theory]
    [InlineData("report.docx", false, false, false)]
    [InlineData("~$report.docx", false, true, true)]
    [InlineData(".~lock.report.odt#", false, true, true)]
    [InlineData("Upload.TMP", false, true, true)]
    [InlineData("save.~tmp", false, true, true)]
    [InlineData("Makefile", false, true, true)]
    [InlineData("Contracts", true, false, false)]
    [InlineData("~Drafts", true, true, true)]
    [InlineData("Desktop.ini", false, false, true)]
    [InlineData("THUMBS.DB", false, false, true)]
    [InlineData("Offer.LNK", false, false, true)]
    public void Keeps_temporary_system_and_link_files_out_of_the_sync(string name, bool isDirectory, bool isTemp, bool isExcluded)
    {
        string path = Path.Join("sync", "Box1", name);
        // IsDirectory is stubbed per case, which decides the no-extension rule: "Makefile" is
        // stubbed as a file and counts as temporary, while "Contracts" is stubbed as a directory
        // and does not.
        _placeholderInfo.IsDirectory(path).Returns(isDirectory);

        Assert.Equal(isTemp, _service.IsTempFile(path));
        // Every temporary case is also excluded, but desktop.ini, thumbs.db and .lnk names are
        // excluded without being temporary; THUMBS.DB and Offer.LNK check that letter case is
        // ignored.
        Assert.Equal(isExcluded, _service.ShouldBeExcluded(path));
    }

    [Fact]
    public void Looks_for_the_system_files_directly_in_the_folder()
    {
        _service.SetAllSystemFilesInFolderToExcluded("Box1");

        _explorer.Received(1).FileExists(Path.Join("Box1", "desktop.ini"));
        _explorer.Received(1).FileExists(Path.Join("Box1", "thumbs.db"));
        // A substitute's FileExists returns false by default, so neither file is found.
        // ReceivedCalls counts every call on the explorer double, so these two probes must be its
        // only interaction.
        Assert.Equal(2, _explorer.ReceivedCalls().Count());
    }
}
