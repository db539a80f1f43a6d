/*
 * Pairs a relative path with its sync error state.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

public class SyncItemStateModel
{
    public string RelativePath { get; set; }
    public SyncErrorState SyncState { get; set; }
}
