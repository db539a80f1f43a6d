/*
 * Supplies the text, links and commands for an About screen. Version data comes through the
 * assembly service from the assembly that contains this class, and tenant and URL data comes from
 * the branding service. Every property is recomputed on each read and none raises change
 * notifications, so a binding sees new branding or language values only when it reads again. Each
 * of the two launcher commands is exposed only when its matching URL is non-empty; otherwise the
 * property returns null.
 */
using System.Reflection;
using System.Windows.Input;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;

namespace Drabevex.Ui.ViewModels;

public class AboutViewModel
{
    private IAssemblyService _assemblyService;
    private IBrandingService _brandingService;
    private ICallWindowsLauncherCommand _callWindowsLauncherCommandFeedback;
    private ICallWindowsLauncherCommand _callWindowsLauncherCommandLearning;

    public AboutViewModel(IAssemblyService assemblyService, IBrandingService brandingService, ICallWindowsLauncherCommand callWindowsLauncherCommandFeedback, ICallWindowsLauncherCommand callWindowsLauncherCommandLearning)
    {
        _assemblyService = assemblyService;
        _brandingService = brandingService;
        _callWindowsLauncherCommandFeedback = callWindowsLauncherCommandFeedback;
        _callWindowsLauncherCommandLearning = callWindowsLauncherCommandLearning;
        // Captured once and shared by the three version properties, so they always describe the
        // assembly containing AboutViewModel.
        _assembly = typeof(AboutViewModel).Assembly;
    }

    public string Version => _assemblyService.GetAppVersion(_assembly).ToString() ?? string.Empty;

    /// <summary>
    /// "GitHash" is the metadata key looked up; a null result is shown as an empty string.
    /// </summary>
    public string GitHash => _assemblyService.GetAssemblyMetadata(_assembly, "GitHash") ?? string.Empty;

    public string VersionInfo => _assemblyService.GetAssemblyInformationalVersion(_assembly) ?? string.Empty;
    
    /// <summary>
    /// Uses the same host-to-URL conversion as AboutView_DrabevexPlatform_Link, prefixed with the
    /// tenant name and ": ".
    /// </summary>
    public string AboutView_DrabevexPlatform_Name => _brandingService.TenantName + ": " + _brandingService.UrlDefaultPlatformHost.HostnameToServerUrl();
    public string AboutView_GiveFeedback_ButtonName => LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.ABOUTVIEW_FEEDBACK_BUTTONNAME);
    
    /// <summary>
    /// Uses the same empty check as CallLearningUrl, so a hidden learning button and a null command
    /// always coincide.
    /// </summary>
    public bool ShowLearningLink => !string.IsNullOrEmpty(_brandingService.UrlLearning);
    public string AboutView_LearningPlatform_ButtonName => LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.ABOUTVIEW_LEARNING_BUTTONNAME);
    
    public string AboutView_LearningPlatform_Link => _brandingService.UrlLearning;
    public string AboutView_DrabevexPlatform_Link => _brandingService.UrlDefaultPlatformHost.HostnameToServerUrl();
    /// <summary>
    /// Help, imprint and privacy URLs go through language replacement to follow the UI language;
    /// the learning and feedback URLs are returned unchanged.
    /// </summary>
    public string AboutView_Help_Link => LocalizationResourceManager.ReplaceUrlToTwoLetterISOLanguageName(_brandingService.UrlHelp);
    public string AboutView_Inprint_Link => LocalizationResourceManager.ReplaceUrlToTwoLetterISOLanguageName(_brandingService.UrlInprint);
    public string AboutView_DataPrivacy_Link => LocalizationResourceManager.ReplaceUrlToTwoLetterISOLanguageName(_brandingService.UrlPrivacy);
    public string AboutView_GiveFeedback_Link => _brandingService.UrlFeedbackPortal;

    /// <summary>
    /// Both commands share one interface type, so which instance serves feedback and which serves
    /// learning depends only on constructor argument order. With no feedback URL the binding
    /// receives null.
    /// </summary>
    public ICommand CallFeedbackUrl => !string.IsNullOrEmpty(_brandingService.UrlFeedbackPortal) ? _callWindowsLauncherCommandFeedback : null!;
    public ICommand CallLearningUrl => !string.IsNullOrEmpty(_brandingService.UrlLearning) ? _callWindowsLauncherCommandLearning : null!;
    
    private readonly Assembly _assembly;
}
