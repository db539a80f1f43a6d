/*
 * Builds links into the web frontend for a box, folder or file held in the local database,
 * choosing the URL pattern by the item's runtime type and the requested action. Each link starts
 * with https and the item's host name, adds "/new" when the app settings select the new frontend,
 * and ends in a hash route. Files need their parent folder's box id, which a second database
 * lookup supplies. A missing item, parent id or parent folder yields an empty string, while an
 * action the type does not support raises InvalidOperationException.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Network
{
    public class WebFrontendUrlBuilderService : IWebFrontendUrlBuilderService
    {
        private IDrabevexDbAccessService _drabevexDbAccessService;
        private IAppSettingsService _appSettingsService;

        public WebFrontendUrlBuilderService(
            IDrabevexDbAccessService drabevexDbAccessService,
            IAppSettingsService appSettingsService)
        {
            _drabevexDbAccessService = drabevexDbAccessService;
            _appSettingsService = appSettingsService;
        }

        public async Task<string> GetUrl(DrabevexHostKey drabevexHostKey, string drabevexId, WebFrontendAction webFrontendAction, CancellationToken cancellationToken = default)
        {
            var item = await _drabevexDbAccessService.GetDrabevexItemByKey(drabevexHostKey, drabevexId, cancellationToken);

            // Any other item type, or a null item, falls through to the empty string.
            switch (item)
            {
                case BoxModel box:
                    return GetUrlForBox(box, webFrontendAction);
                case FolderModel folder:
                    return GetUrlForFolder(folder, webFrontendAction);
                case FileModel file:
                    // The file route needs a box id, and here it is taken from the parent folder
                    // record rather than the file.
                    if (file.ParentFolderId != null)
                    {
                        // This lookup is made without the caller's cancellation token.
                        var parentFolder = await _drabevexDbAccessService.GetFolderByKey(drabevexHostKey, file.ParentFolderId);
                        if (parentFolder != null)
                        {
                            return GetUrlForFile(file, parentFolder.DrabevexBoxId, webFrontendAction);
                        }
                    }
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// The host comes from the item's own host key, so links always point at the server the
        /// item belongs to.
        /// </summary>
        private string GetBaseUrl(DrabevexItemModel item)
        {
            var newFrontendPath = _appSettingsService.UseNewFrontend ? "/new" : "";
            return $"https://{item.DrabevexHostKey.HostName}{newFrontendPath}";
        }

        /// <summary>
        /// Boxes accept OPEN and PROPERTIES, folders only OPEN, and files only PROPERTIES; every
        /// other combination throws.
        /// </summary>
        private string GetUrlForBox(BoxModel box, WebFrontendAction webFrontendAction)
        {
            return webFrontendAction switch
            {
                WebFrontendAction.OPEN => $"{GetBaseUrl(box)}/#/main/box/{box.DrabevexId}",
                WebFrontendAction.PROPERTIES => $"{GetBaseUrl(box)}/#/main/box/{box.DrabevexId}/settings",
                _ => throw new InvalidOperationException($"Action '{webFrontendAction}' is not supported for a box!")
            };
        }

        private string GetUrlForFolder(FolderModel folder, WebFrontendAction webFrontendAction)
        {
            return webFrontendAction switch
            {
                WebFrontendAction.OPEN => $"{GetBaseUrl(folder)}/#/main/box/{folder.DrabevexBoxId}/folder/{folder.DrabevexId}",
                _ => throw new InvalidOperationException($"Action '{webFrontendAction}' is not supported for a folder!")
            };
        }

        private string GetUrlForFile(FileModel file, string boxId, WebFrontendAction webFrontendAction)
        {
            return webFrontendAction switch
            {
                WebFrontendAction.PROPERTIES => $"{GetBaseUrl(file)}/#/main/box/{boxId}/folder/{file.ParentFolderId}/file/{file.DrabevexId}/properties",
                _ => throw new InvalidOperationException($"Action '{webFrontendAction}' is not supported for a file!")
            };
        }
    }
}
