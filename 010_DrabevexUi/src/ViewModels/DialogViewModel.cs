/*
 * Holds the state of a reusable dialog with up to three buttons and an optional danger zone. When
 * the danger zone is shown, the user must type a localized confirmation text before the buttons
 * enable. Configure fills in the content and buttons each time the dialog is reused. Stored
 * properties go through SetProperty, which raises PropertyChanged only on a real change. Computed
 * properties such as visibility and AreButtonsEnabled are notified explicitly by the setters of
 * the fields they depend on.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Drabevex.Contracts.Enums;
using Drabevex.L10N;

namespace Drabevex.Ui.ViewModels;

public partial class DialogViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Resolved once per instance, in the UI language that is active when the dialog view model is
    /// created.
    /// </summary>
    private readonly string _expectedConfirmText = LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.CONFIRMATIONDIALOG_DANGERZONE_CONFIRMTEXT);
    private string _headline = string.Empty;
    private string _content = string.Empty;
    private bool _isDangerZoneVisible = false;
    private string _dangerConfirmText = string.Empty;
    private bool _isBusy = false;
    private DialogResult _dialogResult;
    
    private string _primaryButtonText = string.Empty;
    private string _secondaryButtonText = string.Empty;
    private string _tertiaryButtonText = string.Empty;
    
    public event PropertyChangedEventHandler? PropertyChanged;

    public void Configure(string content, (string Text, Action Action) primary, (string? Text, Action? Action)? secondary = null, (string? Text, Action? Action)? tertiary = null, string? headline = null, bool showDangerZone = false)
    {
        Content = content;
        // A null headline keeps the headline from an earlier Configure call.
        if (headline != null) 
            Headline = headline;
        IsDangerZoneVisible = showDangerZone;
        // Clearing the typed text means a reused dialog with the danger zone shown starts with its
        // buttons disabled.
        DangerConfirmText = string.Empty;
    
        PrimaryButtonText = primary.Text;
        PrimaryAction = primary.Action;
    
        // Secondary and tertiary values are overwritten only when text is given. After one
        // Configure call that passes a secondary button and a later call that passes none, the
        // earlier secondary text and action remain and the button stays visible.
        if (secondary?.Text != null)
        {
            SecondaryButtonText = secondary?.Text ?? string.Empty;
            // The action may still be null even though the text is set, despite the property's
            // non-nullable type.
            SecondaryAction = secondary?.Action;
        }

        if (tertiary?.Text != null)
        {
            TertiaryButtonText = tertiary?.Text ?? string.Empty;
            TertiaryAction = tertiary?.Action;
        }
    }
    
    public string Headline
    {
        get => _headline;
        set 
        { 
            SetProperty(ref _headline, value);
            OnPropertyChanged(nameof(IsHeadlineVisible));
        }
    }
    
    public bool IsHeadlineVisible => !string.IsNullOrEmpty(_headline);

    public string Content
    {
        get => _content;
        set
        {
            SetProperty(ref _content, value);
        }
    }
    
    public bool IsDangerZoneVisible
    {
        get => _isDangerZoneVisible;
        set 
        { 
            SetProperty(ref _isDangerZoneVisible, value);
            OnPropertyChanged(nameof(AreButtonsEnabled));
        }
    }
    
    public string DangerConfirmText
    {
        get => _dangerConfirmText;
        set 
        { 
            SetProperty(ref _dangerConfirmText, value);
            OnPropertyChanged(nameof(AreButtonsEnabled));
        }
    }
    
    /// <summary>
    /// String == is an exact, case-sensitive ordinal comparison; when the danger zone is hidden,
    /// the result is always true.
    /// </summary>
    public bool AreButtonsEnabled => !_isDangerZoneVisible || _dangerConfirmText == _expectedConfirmText;
    
    public bool IsBusy
    {
        get => _isBusy;
        set => SetProperty(ref _isBusy, value);
    }
    
    public DialogResult DialogResult 
    {
        get => _dialogResult;
        set => SetProperty(ref _dialogResult, value);
    }

    public string PrimaryButtonText 
    {
        get => _primaryButtonText;
        set => SetProperty(ref _primaryButtonText, value);
    }
    /// <summary>
    /// Stays null until Configure assigns it.
    /// </summary>
    public Action PrimaryAction { get; set; } = null!;

    public string SecondaryButtonText 
    {
        get => _secondaryButtonText;
        set 
        {
            SetProperty(ref _secondaryButtonText, value);
            OnPropertyChanged(nameof(IsSecondaryButtonVisible));
        }
    }
    public bool IsSecondaryButtonVisible => !string.IsNullOrEmpty(_secondaryButtonText);
    public Action SecondaryAction { get; set; } = null!;

    public string TertiaryButtonText 
    {
        get => _tertiaryButtonText;
        set 
        {
            SetProperty(ref _tertiaryButtonText, value);
            OnPropertyChanged(nameof(IsTertiaryButtonVisible));
        }
    }
    public bool IsTertiaryButtonVisible => !string.IsNullOrEmpty(_tertiaryButtonText);
    public Action TertiaryAction { get; set; } = null!;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new(propertyName));

    protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // The static Equals handles null on either side; for value types, both arguments are boxed
        // before comparison.
        if (Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
