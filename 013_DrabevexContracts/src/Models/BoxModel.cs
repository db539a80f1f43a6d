/*
 * Extends the shared item data with a box's type, optional expiry, content change time, size, root
 * folder id, sync selection and optional access interval.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

public class BoxModel : DrabevexItemModel
{
    public string OriginalName { get; set; }
    public BoxType BoxType { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public DateTime LastContentChangedAt { get; set; }
    public long Bytes { get; set; }
    public string RootFolderId { get; set; }
    public bool SelectedForSync { get; set; }
    public AccessValidityIntervalModel? AccessValidityInterval { get; set; }
}
