/*
 * Keeps the full list of an account's boxes plus a filtered copy for display, and turns the check
 * marks into stored box settings. SetData loads the list and applies the current filter.
 * FilterText and the select-all and select-none commands rebuild the visible collection from the
 * full list. The start command counts the boxes that would leave the sync and asks for
 * confirmation only if there are any. It then writes every changed mark to the database, raises
 * SelectionSaved and starts a sync for all active sessions without waiting for it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.ViewModels.ListViewItems;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.ViewModels;

/// <summary>
/// The boxes of one account with a check mark each. Start writes the marks back to the boxes (after
/// a confirmation when boxes are taken out of the sync) and starts a sync, which removes the local
/// data of the boxes taken out.
/// </summary>
public partial class SelectBoxesViewModel : INotifyPropertyChanged
{
    private readonly ILogger _logger;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IUserInteractionService _userInteractionService;
    private readonly ISyncService _syncService;
    /// <summary>
    /// Unfiltered list. Items holds the same item objects, so marks set through the visible list
    /// are also seen here and by WriteSelection.
    /// </summary>
    private List<BoxListViewItemModel> _allItems = [];
    private string _filterText = string.Empty;
    private string _userDisplay = string.Empty;

    public SelectBoxesViewModel(ILogger logger, IDrabevexDbAccessService drabevexDbAccessService,
        IUserInteractionService userInteractionService, ISyncService syncService)
    {
        _logger = logger;
        _drabevexDbAccessService = drabevexDbAccessService;
        _userInteractionService = userInteractionService;
        _syncService = syncService;

        SelectAllCommand = new DelegateCommand(() => SetSelection(true));
        SelectNoneCommand = new DelegateCommand(() => SetSelection(false));
        // Wraps the async StartSync; failures inside it are caught and logged there.
        StartSyncCommand = new DelegateCommand(async () => await StartSync());
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Raised after the selection was written (or the user declined the removal).
    /// </summary>
    public event EventHandler? SelectionSaved;

    public ObservableCollection<BoxListViewItemModel> Items { get; } = [];

    public ICommand SelectAllCommand { get; }
    public ICommand SelectNoneCommand { get; }
    public ICommand StartSyncCommand { get; }

    public string UserDisplay
    {
        get => _userDisplay;
        private set { _userDisplay = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// Shows only the boxes whose name or description contains the text (case-insensitive).
    /// </summary>
    public string FilterText
    {
        get => _filterText;
        set
        {
            // A null filter is stored as empty, which shows all boxes.
            _filterText = value ?? string.Empty;
            OnPropertyChanged();
            ApplyFilter();
        }
    }

    public void SetData(IEnumerable<BoxListViewItemModel> items, string userDisplay)
    {
        // ToList copies the sequence, so later changes to the caller's collection don't alter the
        // list; the current filter text still applies.
        _allItems = items.ToList();
        UserDisplay = userDisplay;
        ApplyFilter();
    }

    /// <summary>
    /// Writes each box's mark to its stored box.
    /// </summary>
    internal async Task WriteSelection()
    {
        // Covers every box, including those hidden by the filter, and loads each stored box by
        // host key and id.
        foreach (var item in _allItems)
        {
            var box = await _drabevexDbAccessService.GetBoxByKey(item.HostKey, item.DrabevexId);
            // Boxes that are no longer stored are skipped, and unchanged ones are not rewritten,
            // so only real changes reach the database.
            if (box == null || box.SelectedForSync == item.IsSelectedForSync)
            {
                continue;
            }

            box.SelectedForSync = item.IsSelectedForSync;
            await _drabevexDbAccessService.InsertOrUpdateBox(box);
        }
    }

    private async Task StartSync()
    {
        try
        {
            var deselectedCount = 0;
            // Counts the boxes about to leave the sync: unmarked now but stored as selected. For
            // example, three unmarked items of which two are stored as selected give 2, which
            // fills the totalNumberOfRemovedItems placeholder. Boxes that were already unselected,
            // or that are not stored, don't count.
            foreach (var item in _allItems.Where(i => !i.IsSelectedForSync))
            {
                var box = await _drabevexDbAccessService.GetBoxByKey(item.HostKey, item.DrabevexId);
                if (box?.SelectedForSync == true) deselectedCount++;
            }

            if (deselectedCount > 0)
            {
                var result = await _userInteractionService.ShowDialog(
                    LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_MESSAGE)!.FillPlaceholder("totalNumberOfRemovedItems", deselectedCount),
                    (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_CONFIRMBUTTON), () => { }),
                    (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_CANCELBUTTON), () => { }),
                    headline: LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_TITLE));
                // The first (confirm) button yields Primary. Cancelling, or closing the dialog
                // another way, returns here before anything is written, so SelectionSaved is not
                // raised.
                if (result != DialogResult.Primary)
                {
                    return;
                }
            }

            // The marks are stored before SelectionSaved fires and before the sync is started.
            await WriteSelection();
            SelectionSaved?.Invoke(this, EventArgs.Empty);
            // The sync task is not awaited, so the command completes as soon as the sync has been
            // started.
            _ = _syncService.SyncForAllActiveSessions();
        }
        catch (Exception ex)
        {
            // A failure while counting, asking or writing is logged here; boxes written before the
            // failure keep their new marks.
            _logger.LogExceptionWithScope(ex, "Error during saving the box selection.");
        }
    }

    private void SetSelection(bool selected)
    {
        // Only the visible items change, so with a filter set, select all marks just the matching
        // boxes; the list is then rebuilt with the same filter.
        foreach (var item in Items)
        {
            item.IsSelectedForSync = selected;
        }

        ApplyFilter();
    }

    private void ApplyFilter()
    {
        Items.Clear();
        // Case-insensitive substring match on name or description; an empty filter keeps every
        // box, in its original order.
        foreach (var item in _allItems.Where(i => string.IsNullOrEmpty(_filterText)
                     || i.BoxName.Contains(_filterText, StringComparison.OrdinalIgnoreCase)
                     || i.Description.Contains(_filterText, StringComparison.OrdinalIgnoreCase)))
        {
            Items.Add(item);
        }
    }

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new(propertyName));
}
