/*
 * Fills a read-only update notice. The constructor starts loading the download info from the
 * update service without waiting for it. Once the info arrives, Show copies each field into a
 * string or Uri property and raises PropertyChanged for all six. Until then, and for good when the
 * service returns null, every property keeps its empty default. When a dispatcher was given, Show
 * runs on it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;

namespace Drabevex.Ui.ViewModels;

/// <summary>
/// Shows the installed and the offered version with the download link and its SHA-256, read once
/// from the update service when the view model is created.
/// </summary>
public partial class NewAppVersionAvailableViewModel : INotifyPropertyChanged
{
    private readonly IDispatcherWrapper? _dispatcherWrapper;

    public NewAppVersionAvailableViewModel(IAppUpdateService appUpdateService, IDispatcherWrapper? dispatcherWrapper)
    {
        _dispatcherWrapper = dispatcherWrapper;
        // The load task is discarded, so the constructor returns at once and bindings first see
        // the empty defaults.
        _ = LoadAsync(appUpdateService);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public string VersionApplication { get; private set; } = string.Empty;
    public string VersionUpdate { get; private set; } = string.Empty;
    public string UpdateInfo { get; private set; } = string.Empty;
    public string DisplayName { get; private set; } = string.Empty;
    public Uri? DownloadUri { get; private set; }
    public string SHA256 { get; private set; } = string.Empty;

    private async Task LoadAsync(IAppUpdateService appUpdateService)
    {
        var info = await appUpdateService.GetDownloadInfo();
        // With no update info there is nothing to show: the properties stay empty and no change
        // event is raised.
        if (info == null)
        {
            return;
        }

        // With a dispatcher, the property writes and change events are queued onto it; without one
        // they run on whatever thread resumed the await.
        if (_dispatcherWrapper != null)
            _dispatcherWrapper.TryEnqueue(() => Show(info));
        else
            Show(info);
    }

    private void Show(AppUpdateInfo info)
    {
        VersionApplication = info.VersionApplication?.ToString() ?? string.Empty;
        VersionUpdate = info.VersionUpdate?.ToString() ?? string.Empty;
        DisplayName = info.DisplayName ?? string.Empty;
        // Only an absolute URL becomes a Uri; anything that doesn't parse that way leaves
        // DownloadUri null.
        DownloadUri = Uri.TryCreate(info.DownloadUrl, UriKind.Absolute, out var uri) ? uri : null;
        SHA256 = info.SHA256 ?? string.Empty;
        // Headline, a line break, then the size in mebibytes with one decimal and the timestamp in
        // the culture's short date format; for example, 5,242,880 bytes gives "5.0 MB".
        UpdateInfo = $"{LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_HEADLINE1)}{Environment.NewLine}" +
                     $"{info.FileSize / 1024.0 / 1024.0:0.0} MB, {info.Timestamp:d}";

        // The properties have private setters that raise nothing, so one change event per property
        // is sent after all of them are set.
        foreach (var name in new[] { nameof(VersionApplication), nameof(VersionUpdate), nameof(DisplayName), nameof(DownloadUri), nameof(SHA256), nameof(UpdateInfo) })
        {
            OnPropertyChanged(name);
        }
    }

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new(propertyName));
}
