/*
 * Holds the file, folder and error message for one failed sync item.
 */
namespace Drabevex.Ui.ViewModels.ListViewItems;

public class SyncItemErrorDetailsModel
{
    public required string FileName { get; set; }

    public required string FolderName { get; set; }

    public required string ErrorMessage { get; set; }
}
