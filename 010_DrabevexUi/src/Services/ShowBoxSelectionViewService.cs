/*
 * Opens the box-selection window for one host key and fills it with the boxes and user stored for
 * that key. After RegisterToBoxSelectionRequiredEvent, each BoxSelectionRequiredEvent from the
 * sync task service leads to ShowBoxSelection. ShowBoxSelection does all window work inside a task
 * queued through the dispatcher wrapper. That task shows the window, loads the box list and maps
 * each box to a list item. It then passes the items and a user display string to the view model.
 * Exceptions that reach ShowBoxSelection are logged, not rethrown.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Utilities;
using Drabevex.Ui.ViewModels.ListViewItems;
using Drabevex.Ui.Views;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using Drabevex.Utilities.Extensions;

namespace Drabevex.Ui.Services;

public class ShowBoxSelectionViewService : IShowBoxSelectionViewService
{
    private ILogger _logger;
    private ISyncTaskService _syncTaskService;
    private INavigationService _navigationService;
    private IDrabevexDbAccessService _drabevexDbAccessService;
    private IDispatcherWrapper _dispatcherWrapper;
    private IImageService _imageService;

    public ShowBoxSelectionViewService(ILogger logger, ISyncTaskService syncTaskService, INavigationService navigationService, IDrabevexDbAccessService drabevexDbAccessService, IDispatcherWrapper dispatcherWrapper, IImageService imageService)
    {
        _logger = logger;
        _syncTaskService = syncTaskService;
        _navigationService = navigationService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _dispatcherWrapper = dispatcherWrapper;
        _imageService = imageService;
    }

    public void RegisterToBoxSelectionRequiredEvent()
    {
        _syncTaskService.BoxSelectionRequiredEvent += OnBoxSelectionRequired;
    }

    public void UnregisterFromBoxSelectionRequiredEvent()
    {
        _syncTaskService.BoxSelectionRequiredEvent -= OnBoxSelectionRequired;
    }

    public async Task ShowBoxSelection(DrabevexHostKey hostKey)
    {
        try
        {
            // Showing the window, the database reads and the view-model update all run inside this
            // queued task, in that order.
            await _dispatcherWrapper.TryEnqueueTask(async () =>
            {
                _navigationService.ShowWindow<ISelectBoxesView>();
                var view = _navigationService.GetWindow<ISelectBoxesView>();
                // Shouldn't happen. Window is shown as window so view should be found
                if (view == null)
                    throw new InvalidOperationException(
                        "Box selection view could not be shown successfully. No view was found in open windows.");

                var boxListFromServer = await _drabevexDbAccessService.GetAllBoxesByServerAndUser(hostKey);
                await SetDataForViewModel(hostKey, view, boxListFromServer);
            });
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, "Error during showing box selection view");
        }
    }

    /// <summary>
    /// A missing user still fills the list; only the user display falls back to an empty string.
    /// </summary>
    private async Task SetDataForViewModel(DrabevexHostKey hostKey, ISelectBoxesView view, IEnumerable<BoxModel> boxListFromServer)
    {
        var listViewItems = CreateListViewItems(boxListFromServer);
        var user = await _drabevexDbAccessService.GetUser(hostKey);
        var userDisplay = user != null ? DisplayInfoHelper.CreateDisplayInfoFromUser(user) : string.Empty;
        view.ViewModel.SetData(listViewItems, userDisplay);
    }

    /// <summary>
    /// Select is lazy, so the items are built each time the view model enumerates them, and the
    /// image service is called again per item on each pass. Null descriptions and null icon paths
    /// become empty strings. BoxType is shown by its enum name.
    /// </summary>
    private IEnumerable<BoxListViewItemModel> CreateListViewItems(IEnumerable<BoxModel> boxList)
    {
        return boxList.Select(b => new BoxListViewItemModel
        {
            HostKey = b.DrabevexHostKey,
            DrabevexId = b.DrabevexId,
            BoxName = b.Name,
            Description = b.Description ?? string.Empty,
            BoxType = b.BoxType.ToString(),
            IsSelectedForSync = b.SelectedForSync,
            BoxTypeImagePath = _imageService.GetPathToBoxTypeIcon(b.BoxType) ?? string.Empty
        });
    }

    private async Task OnBoxSelectionRequired(object? sender, BoxSelectionRequiredEventArgs eventArgs)
    {
        await ShowBoxSelection(eventArgs.HostKey);
    }
}
