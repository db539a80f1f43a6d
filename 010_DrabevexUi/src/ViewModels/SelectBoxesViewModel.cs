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
/// The boxes of one account with a check mark each. Start writes the marks back to the boxes,
/// removes the local data of boxes the user took out of the sync (after a confirmation) and
/// starts a sync.
/// </summary>
public partial class SelectBoxesViewModel : INotifyPropertyChanged
{
    private readonly ILogger _logger;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IRemoveBoxDataService _removeBoxDataService;
    private readonly IUserInteractionService _userInteractionService;
    private readonly ISyncService _syncService;
    private List<BoxListViewItemModel> _allItems = [];
    private string _filterText = string.Empty;
    private string _userDisplay = string.Empty;

    public SelectBoxesViewModel(ILogger logger, IDrabevexDbAccessService drabevexDbAccessService, IRemoveBoxDataService removeBoxDataService,
        IUserInteractionService userInteractionService, ISyncService syncService)
    {
        _logger = logger;
        _drabevexDbAccessService = drabevexDbAccessService;
        _removeBoxDataService = removeBoxDataService;
        _userInteractionService = userInteractionService;
        _syncService = syncService;

        SelectAllCommand = new DelegateCommand(() => SetSelection(true));
        SelectNoneCommand = new DelegateCommand(() => SetSelection(false));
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
            _filterText = value ?? string.Empty;
            OnPropertyChanged();
            ApplyFilter();
        }
    }

    public void SetData(IEnumerable<BoxListViewItemModel> items, string userDisplay)
    {
        _allItems = items.ToList();
        UserDisplay = userDisplay;
        ApplyFilter();
    }

    /// <summary>
    /// Writes each box's mark to its stored box; returns the boxes that were synced before and
    /// are no longer marked.
    /// </summary>
    internal async Task<List<BoxModel>> WriteSelection()
    {
        var removed = new List<BoxModel>();
        foreach (var item in _allItems)
        {
            var box = await _drabevexDbAccessService.GetBoxByKey(item.HostKey, item.DrabevexId);
            if (box == null || box.SelectedForSync == item.IsSelectedForSync)
            {
                continue;
            }

            if (box.SelectedForSync)
            {
                removed.Add(box);
            }

            box.SelectedForSync = item.IsSelectedForSync;
            await _drabevexDbAccessService.InsertOrUpdateBox(box);
        }

        return removed;
    }

    private async Task StartSync()
    {
        try
        {
            var deselectedCount = 0;
            foreach (var item in _allItems.Where(i => !i.IsSelectedForSync))
            {
                var box = await _drabevexDbAccessService.GetBoxByKey(item.HostKey, item.DrabevexId);
                if (box?.SelectedForSync == true) deselectedCount++;
            }

            if (deselectedCount > 0)
            {
                var result = await _userInteractionService.ShowDialog(
                    LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_MESSAGE, null, deselectedCount),
                    (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_CONFIRMBUTTON), () => { }),
                    (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_CANCELBUTTON), () => { }),
                    headline: LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_TITLE));
                if (result != DialogResult.Primary)
                {
                    return;
                }
            }

            var removed = await WriteSelection();
            if (removed.Count > 0)
            {
                await _removeBoxDataService.RemoveAllLocalDataForBoxes(removed);
            }

            SelectionSaved?.Invoke(this, EventArgs.Empty);
            _ = _syncService.SyncForAllActiveSessions();
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, "Error during saving the box selection.");
        }
    }

    private void SetSelection(bool selected)
    {
        foreach (var item in Items)
        {
            item.IsSelectedForSync = selected;
        }

        ApplyFilter();
    }

    private void ApplyFilter()
    {
        Items.Clear();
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
