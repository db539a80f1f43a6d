/*
 * Maps translation key strings to typed enum members, so a caller can name a translation at
 * compile time and still recover the exact key text. The key travels in a System.ComponentModel
 * DescriptionAttribute on each member. Nothing in the member name is read as the key. The enum
 * sets no explicit values, so the compiler numbers the members by position: the first is 0 and the
 * last is 265. Reading a key means reflecting over the field that matches a value and taking the
 * attribute's Description string.
 */
using System.ComponentModel;

namespace Drabevex.L10N
{
    /// <summary>
    /// The backing type is the default int, and no member is given a value, so each number equals
    /// the member's zero-based position in this list. Enum.GetValues therefore returns the keys in
    /// the same order they are declared. Casting an int outside 0..265 compiles and runs but gives
    /// a value with no field behind it. For such a value, Enum.IsDefined returns false, ToString
    /// returns the digits, and Type.GetField on that string finds nothing, so no key can be read.
    /// </summary>
    public enum TranslationKeysAsEnum
    {
        /// <summary>
        /// This member holds value 0, which is also default(TranslationKeysAsEnum). An unassigned
        /// field, a zeroed struct member or a default parameter of this type therefore names this
        /// key without any explicit choice. Keep that in mind before reordering or inserting above
        /// it.
        /// </summary>
        [Description("AboutView_Feedback_ButtonName")]
        ABOUTVIEW_FEEDBACK_BUTTONNAME,

        /// <summary>
        /// Worked example of the lookup: ABOUTVIEW_GITHASH has value 1. Its ToString() gives the
        /// member name "ABOUTVIEW_GITHASH". GetField with that name, followed by
        /// GetCustomAttribute&lt;DescriptionAttribute&gt;(), gives "AboutView_GitHash". Only that
        /// second string matches the key text. Passing ToString() output where a key is expected
        /// gives the upper-cased name, which is a different string.
        /// </summary>
        [Description("AboutView_GitHash")]
        ABOUTVIEW_GITHASH,

        [Description("AboutView_Learning_ButtonName")]
        ABOUTVIEW_LEARNING_BUTTONNAME,

        [Description("AboutView_TabItem_Links")]
        ABOUTVIEW_TABITEM_LINKS,

        [Description("AboutView_TabItem_Versions")]
        ABOUTVIEW_TABITEM_VERSIONS,

        [Description("AboutView_Version")]
        ABOUTVIEW_VERSION,

        [Description("AboutView_VersionInfo")]
        ABOUTVIEW_VERSIONINFO,

        /// <summary>
        /// Entries keep the case-sensitive ordinal order of their key strings, so a new key is
        /// easiest to find and check when inserted at its ordinal place. Inserting anywhere but the
        /// end still renumbers every member after it.
        /// </summary>
        [Description("ActivityView_HealthHeader_NoSyncInProgress")]
        ACTIVITYVIEW_HEALTHHEADER_NOSYNCINPROGRESS,

        [Description("ActivityView_HealthHeader_Traffic")]
        ACTIVITYVIEW_HEALTHHEADER_TRAFFIC,

        [Description("ActivityView_TabActivities_ColumnActivity")]
        ACTIVITYVIEW_TABACTIVITIES_COLUMNACTIVITY,

        [Description("ActivityView_TabActivities_ColumnDetails")]
        ACTIVITYVIEW_TABACTIVITIES_COLUMNDETAILS,

        [Description("ActivityView_TabActivities_ColumnTime")]
        ACTIVITYVIEW_TABACTIVITIES_COLUMNTIME,

        [Description("ActivityView_TabItem_Activities")]
        ACTIVITYVIEW_TABITEM_ACTIVITIES,

        [Description("ActivityView_TabItem_Downloads")]
        ACTIVITYVIEW_TABITEM_DOWNLOADS,

        [Description("ActivityView_TabItem_Errors")]
        ACTIVITYVIEW_TABITEM_ERRORS,

        [Description("ActivityView_TabItem_Uploads")]
        ACTIVITYVIEW_TABITEM_UPLOADS,

        /// <summary>
        /// APPSTATE_ERROR sits at position 16, so its number is 16 and comes only from where it
        /// stands in this list. Any code that stores or compares these numbers sees them change
        /// when earlier members are added or removed.
        /// </summary>
        [Description("AppState_Error")]
        APPSTATE_ERROR,

        [Description("AppState_None")]
        APPSTATE_NONE,

        [Description("AppState_Normal")]
        APPSTATE_NORMAL,

        [Description("AppState_NotAuthenticated")]
        APPSTATE_NOTAUTHENTICATED,

        [Description("AppState_Synchronizing")]
        APPSTATE_SYNCHRONIZING,

        [Description("AppState_ToolTip_InError")]
        APPSTATE_TOOLTIP_INERROR,

        [Description("AppState_ToolTip_None")]
        APPSTATE_TOOLTIP_NONE,

        [Description("AppState_ToolTip_Normal")]
        APPSTATE_TOOLTIP_NORMAL,

        [Description("AppState_ToolTip_NotAuthenticated")]
        APPSTATE_TOOLTIP_NOTAUTHENTICATED,

        [Description("AppState_ToolTip_Synchronizing")]
        APPSTATE_TOOLTIP_SYNCHRONIZING,

        /// <summary>
        /// "AppState_ToolTip_UploadDownload" precedes "AppState_UploadOrDownloadInProgress" because
        /// after the shared "AppState_" prefix, 'T' (84) sorts below 'U' (85).
        /// </summary>
        [Description("AppState_ToolTip_UploadDownload")]
        APPSTATE_TOOLTIP_UPLOADDOWNLOAD,

        [Description("AppState_UploadOrDownloadInProgress")]
        APPSTATE_UPLOADORDOWNLOADINPROGRESS,

        [Description("BoxSelection_BoxList_Filter")]
        BOXSELECTION_BOXLIST_FILTER,

        [Description("BoxSelection_BoxList_HeaderRow_BoxName")]
        BOXSELECTION_BOXLIST_HEADERROW_BOXNAME,

        [Description("BoxSelection_BoxList_HeaderRow_BoxType")]
        BOXSELECTION_BOXLIST_HEADERROW_BOXTYPE,

        [Description("BoxSelection_BoxList_SelectAll")]
        BOXSELECTION_BOXLIST_SELECTALL,

        [Description("BoxSelection_BoxList_SelectNone")]
        BOXSELECTION_BOXLIST_SELECTNONE,

        [Description("BoxSelection_KeyboardAccelerator_SelectAll")]
        BOXSELECTION_KEYBOARDACCELERATOR_SELECTALL,

        [Description("BoxSelection_KeyboardAccelerator_SelectNone")]
        BOXSELECTION_KEYBOARDACCELERATOR_SELECTNONE,

        [Description("BoxSelection_ToolTip_AccountInfo")]
        BOXSELECTION_TOOLTIP_ACCOUNTINFO,

        /// <summary>
        /// Ordinal ordering puts these all-upper-case CLI_ keys ahead of "CancelDownloads_...".
        /// After the shared 'C', 'L' (76) is below 'a' (97), whereas a culture-aware sort would
        /// place them differently.
        /// </summary>
        [Description("CLI_ARGUMENT_SEND_TO")]
        CLI_ARGUMENT_SEND_TO,

        [Description("CLI_COMMAND_MAP")]
        CLI_COMMAND_MAP,

        [Description("CLI_DESCRIPTION")]
        CLI_DESCRIPTION,

        [Description("CLI_HelpAdditionalArgumentsTitle")]
        CLI_HELPADDITIONALARGUMENTSTITLE,

        [Description("CLI_HelpArgumentsTitle")]
        CLI_HELPARGUMENTSTITLE,

        [Description("CLI_HelpCommandsTitle")]
        CLI_HELPCOMMANDSTITLE,

        [Description("CLI_HelpDescriptionTitle")]
        CLI_HELPDESCRIPTIONTITLE,

        [Description("CLI_HelpOptionDescription")]
        CLI_HELPOPTIONDESCRIPTION,

        [Description("CLI_HelpOptionsTitle")]
        CLI_HELPOPTIONSTITLE,

        [Description("CLI_HelpUsageTitle")]
        CLI_HELPUSAGETITLE,

        /// <summary>
        /// For keys written entirely in upper case with underscores, the member name and the
        /// Description are the same string. Here ToString() happens to equal the key, but the same
        /// shortcut gives the wrong text for mixed-case keys such as the AboutView_ entries.
        /// </summary>
        [Description("CLI_LANGUAGE_WAS_CHANGED")]
        CLI_LANGUAGE_WAS_CHANGED,

        [Description("CLI_OPTION_LANGUAGE")]
        CLI_OPTION_LANGUAGE,

        [Description("CLI_OPTION_VERSION_INFORMATION")]
        CLI_OPTION_VERSION_INFORMATION,

        [Description("CLI_OUTPUT_VERSION")]
        CLI_OUTPUT_VERSION,

        [Description("CLI_VersionOptionDescription")]
        CLI_VERSIONOPTIONDESCRIPTION,

        /// <summary>
        /// CANCELDOWNLOADS_CONFIRMATIONDIALOG_MESSAGE is member 51 of the list. Adding one member
        /// anywhere above it makes this 52, and its old number 51 would then name a different key.
        /// </summary>
        [Description("CancelDownloads_ConfirmationDialog_Message")]
        CANCELDOWNLOADS_CONFIRMATIONDIALOG_MESSAGE,

        [Description("CancelDownloads_ConfirmationDialog_Title")]
        CANCELDOWNLOADS_CONFIRMATIONDIALOG_TITLE,

        [Description("CancelSync_ConfirmationDailog_Message")]
        CANCELSYNC_CONFIRMATIONDAILOG_MESSAGE,

        [Description("CancelSync_ConfirmationDialog_CancelButton")]
        CANCELSYNC_CONFIRMATIONDIALOG_CANCELBUTTON,

        [Description("CancelSync_ConfirmationDialog_ContinueButton")]
        CANCELSYNC_CONFIRMATIONDIALOG_CONTINUEBUTTON,

        [Description("CancelSync_ConfirmationDialog_Title")]
        CANCELSYNC_CONFIRMATIONDIALOG_TITLE,

        /// <summary>
        /// "ConfirmationDialog_" precedes "ContentDialog_" because the strings first differ at the
        /// fourth character, where 'f' (102) is below 't' (116).
        /// </summary>
        [Description("ConfirmationDialog_DangerZone_ConfirmText")]
        CONFIRMATIONDIALOG_DANGERZONE_CONFIRMTEXT,

        [Description("ConfirmationDialog_DangerZone_Headline")]
        CONFIRMATIONDIALOG_DANGERZONE_HEADLINE,

        [Description("ConfirmationDialog_DangerZone_Text")]
        CONFIRMATIONDIALOG_DANGERZONE_TEXT,

        [Description("ContentDialog_Cancel_ButtonName")]
        CONTENTDIALOG_CANCEL_BUTTONNAME,

        [Description("ContentDialog_Continue_ButtonName")]
        CONTENTDIALOG_CONTINUE_BUTTONNAME,

        [Description("ContentDialog_Ok_ButtonName")]
        CONTENTDIALOG_OK_BUTTONNAME,

        /// <summary>
        /// The Description argument is an ordinary string constant, and the compiler never checks
        /// it against any resource file. A misspelled key compiles without warning and only shows
        /// up when the key is looked up.
        /// </summary>
        [Description("DUMMY_EmptyText_To_EnforceKey")]
        DUMMY_EMPTYTEXT_TO_ENFORCEKEY,

        [Description("DUMMY_HELLO_WORLD")]
        DUMMY_HELLO_WORLD,

        [Description("DUMMY_PLURAL_TEXT_SELECTED_ITEMS")]
        DUMMY_PLURAL_TEXT_SELECTED_ITEMS,

        [Description("DUMMY_TextWith_Index0_Index1_Placeholder")]
        DUMMY_TEXTWITH_INDEX0_INDEX1_PLACEHOLDER,

        [Description("DUMMY_TextWith_Index0_Placeholder")]
        DUMMY_TEXTWITH_INDEX0_PLACEHOLDER,

        [Description("DUMMY_TextWith_Newline_Placeholder")]
        DUMMY_TEXTWITH_NEWLINE_PLACEHOLDER,

        [Description("DUMMY_TextWith_Space_Placeholder")]
        DUMMY_TEXTWITH_SPACE_PLACEHOLDER,

        [Description("DUMMY_TextWith_Tab_Placeholder")]
        DUMMY_TEXTWITH_TAB_PLACEHOLDER,

        /// <summary>
        /// "ErrorMessage_" precedes "ExitApp_" because, at the second character, 'r' (114) is below
        /// 'x' (120).
        /// </summary>
        [Description("ErrorMessage_DatabaseError_Content")]
        ERRORMESSAGE_DATABASEERROR_CONTENT,

        [Description("ErrorMessage_DatabaseError_Headline")]
        ERRORMESSAGE_DATABASEERROR_HEADLINE,

        [Description("ExitApp_ConfirmationDialog_CancelButton")]
        EXITAPP_CONFIRMATIONDIALOG_CANCELBUTTON,

        [Description("ExitApp_ConfirmationDialog_ConfirmButton")]
        EXITAPP_CONFIRMATIONDIALOG_CONFIRMBUTTON,

        [Description("ExitApp_ConfirmationDialog_Message")]
        EXITAPP_CONFIRMATIONDIALOG_MESSAGE,

        [Description("ExitApp_ConfirmationDialog_Title")]
        EXITAPP_CONFIRMATIONDIALOG_TITLE,

        /// <summary>
        /// The upper-case LOGIN_ERROR_ keys come before "LoginSso_" and "LoginView_". At the second
        /// character, 'O' (79) is below 'o' (111).
        /// </summary>
        [Description("LOGIN_ERROR_EMAIL_OR_PASSWORD_EMPTY")]
        LOGIN_ERROR_EMAIL_OR_PASSWORD_EMPTY,

        [Description("LOGIN_ERROR_INVALID_CREDENTIALS")]
        LOGIN_ERROR_INVALID_CREDENTIALS,

        [Description("LOGIN_ERROR_INVALID_DOMAIN")]
        LOGIN_ERROR_INVALID_DOMAIN,

        [Description("LOGIN_ERROR_INVALID_EMAIL")]
        LOGIN_ERROR_INVALID_EMAIL,

        [Description("LOGIN_ERROR_SERVER_NOT_AVAILABLE")]
        LOGIN_ERROR_SERVER_NOT_AVAILABLE,

        [Description("LOGIN_ERROR_TIMEOUT_OCCURRED")]
        LOGIN_ERROR_TIMEOUT_OCCURRED,

        [Description("LOGIN_ERROR_TWO_FACTOR_AUTH_BLOCKED")]
        LOGIN_ERROR_TWO_FACTOR_AUTH_BLOCKED,

        [Description("LOGIN_ERROR_TWO_FACTOR_AUTH_NOT_AVAILABLE")]
        LOGIN_ERROR_TWO_FACTOR_AUTH_NOT_AVAILABLE,

        [Description("LOGIN_ERROR_TWO_FACTOR_AUTH_VERIFICATION_CODE_EXPIRED")]
        LOGIN_ERROR_TWO_FACTOR_AUTH_VERIFICATION_CODE_EXPIRED,

        [Description("LOGIN_ERROR_TWO_FACTOR_AUTH_VERIFICATION_CODE_INVALID")]
        LOGIN_ERROR_TWO_FACTOR_AUTH_VERIFICATION_CODE_INVALID,

        [Description("LOGIN_ERROR_USER_ALREADY_IN_USE")]
        LOGIN_ERROR_USER_ALREADY_IN_USE,

        /// <summary>
        /// Enum.Parse with the key "LoginSso_Example_SsoUrl" fails under the default case-sensitive
        /// comparison, because the member name is LOGINSSO_EXAMPLE_SSOURL. Parsing a key back to a
        /// member therefore needs either ignoreCase or a search over the Description strings.
        /// </summary>
        [Description("LoginSso_Example_SsoUrl")]
        LOGINSSO_EXAMPLE_SSOURL,

        [Description("LoginSso_Explanation_SsoUrl")]
        LOGINSSO_EXPLANATION_SSOURL,

        [Description("LoginView_ContentDialog_Message_LoginFailed")]
        LOGINVIEW_CONTENTDIALOG_MESSAGE_LOGINFAILED,

        [Description("LoginView_ContentDialog_Message_LoginSuccessful")]
        LOGINVIEW_CONTENTDIALOG_MESSAGE_LOGINSUCCESSFUL,

        [Description("LoginView_ContentDialog_Title_LoginFailed")]
        LOGINVIEW_CONTENTDIALOG_TITLE_LOGINFAILED,

        [Description("LoginView_ContentDialog_Title_LoginSuccessful")]
        LOGINVIEW_CONTENTDIALOG_TITLE_LOGINSUCCESSFUL,

        [Description("LoginView_DataPrivacy_ButtonName")]
        LOGINVIEW_DATAPRIVACY_BUTTONNAME,

        [Description("LoginView_ErrorMessage_HostnameNotMatching")]
        LOGINVIEW_ERRORMESSAGE_HOSTNAMENOTMATCHING,

        [Description("LoginView_ErrorMessage_InvalidUriFormatServerUrl")]
        LOGINVIEW_ERRORMESSAGE_INVALIDURIFORMATSERVERURL,

        [Description("LoginView_ErrorMessage_InvalidUrlSsoLoginUrl")]
        LOGINVIEW_ERRORMESSAGE_INVALIDURLSSOLOGINURL,

        [Description("LoginView_ErrorMessage_LoginFailedUnexpected")]
        LOGINVIEW_ERRORMESSAGE_LOGINFAILEDUNEXPECTED,

        [Description("LoginView_ErrorMessage_PasswordChangeEnforced")]
        LOGINVIEW_ERRORMESSAGE_PASSWORDCHANGEENFORCED,

        [Description("LoginView_ErrorMessage_TooManyAttempts")]
        LOGINVIEW_ERRORMESSAGE_TOOMANYATTEMPTS,

        [Description("LoginView_ErrorMessage_TotpSetupRequired")]
        LOGINVIEW_ERRORMESSAGE_TOTPSETUPREQUIRED,

        [Description("LoginView_ErrorMessage_UnknownApiError")]
        LOGINVIEW_ERRORMESSAGE_UNKNOWNAPIERROR,

        [Description("LoginView_ErrorMessage_Wrong2ndFactor")]
        LOGINVIEW_ERRORMESSAGE_WRONG2NDFACTOR,

        [Description("LoginView_ErrorMessage_WrongCredentials")]
        LOGINVIEW_ERRORMESSAGE_WRONGCREDENTIALS,

        [Description("LoginView_ErrorMessage_WrongSsoUser")]
        LOGINVIEW_ERRORMESSAGE_WRONGSSOUSER,

        [Description("LoginView_ForgotPassword_ButtonName")]
        LOGINVIEW_FORGOTPASSWORD_BUTTONNAME,

        [Description("LoginView_Header")]
        LOGINVIEW_HEADER,

        [Description("LoginView_Help_ButtonName")]
        LOGINVIEW_HELP_BUTTONNAME,

        [Description("LoginView_Inprint_ButtonName")]
        LOGINVIEW_INPRINT_BUTTONNAME,

        [Description("LoginView_LoginWithSso_ButtonName")]
        LOGINVIEW_LOGINWITHSSO_BUTTONNAME,

        /// <summary>
        /// "LoginView_LoginWithSso_ButtonName" precedes "LoginView_Login_ButtonName". After
        /// "Login", 'W' (87) sorts below '_' (95) in ordinal comparison.
        /// </summary>
        [Description("LoginView_Login_ButtonName")]
        LOGINVIEW_LOGIN_BUTTONNAME,

        [Description("LoginView_Password_PlaceholderText")]
        LOGINVIEW_PASSWORD_PLACEHOLDERTEXT,

        [Description("LoginView_ResendSms_ButtonName")]
        LOGINVIEW_RESENDSMS_BUTTONNAME,

        [Description("LoginView_SecondFactor_PlaceholderText")]
        LOGINVIEW_SECONDFACTOR_PLACEHOLDERTEXT,

        [Description("LoginView_ShowAbout_ButtonName")]
        LOGINVIEW_SHOWABOUT_BUTTONNAME,

        [Description("LoginView_SubHeader")]
        LOGINVIEW_SUBHEADER,

        [Description("LoginView_Tab_1stFactor_BasicAuth")]
        LOGINVIEW_TAB_1STFACTOR_BASICAUTH,

        [Description("LoginView_Tab_1stFactor_SSO")]
        LOGINVIEW_TAB_1STFACTOR_SSO,

        [Description("LoginView_Tab_2ndFactor_LoginCard")]
        LOGINVIEW_TAB_2NDFACTOR_LOGINCARD,

        [Description("LoginView_Tab_2ndFactor_SMS")]
        LOGINVIEW_TAB_2NDFACTOR_SMS,

        [Description("LoginView_Tab_2ndFactor_TOTP")]
        LOGINVIEW_TAB_2NDFACTOR_TOTP,

        [Description("LoginView_Title")]
        LOGINVIEW_TITLE,

        [Description("LoginView_UserName_PlaceholderText")]
        LOGINVIEW_USERNAME_PLACEHOLDERTEXT,

        [Description("NewAppVersionAvailableView_Button_Ok")]
        NEWAPPVERSIONAVAILABLEVIEW_BUTTON_OK,

        [Description("NewAppVersionAvailableView_Headline1")]
        NEWAPPVERSIONAVAILABLEVIEW_HEADLINE1,

        [Description("NewAppVersionAvailableView_InfoBoxFingerprint_Message")]
        NEWAPPVERSIONAVAILABLEVIEW_INFOBOXFINGERPRINT_MESSAGE,

        [Description("NewAppVersionAvailableView_InfoBoxFingerprint_Title")]
        NEWAPPVERSIONAVAILABLEVIEW_INFOBOXFINGERPRINT_TITLE,

        [Description("NewAppVersionAvailableView_VersionCurrent")]
        NEWAPPVERSIONAVAILABLEVIEW_VERSIONCURRENT,

        [Description("NewAppVersionAvailableView_VersionOnline")]
        NEWAPPVERSIONAVAILABLEVIEW_VERSIONONLINE,

        [Description("RemoveAccount_AreYouSure_CancelButton")]
        REMOVEACCOUNT_AREYOUSURE_CANCELBUTTON,

        [Description("RemoveAccount_AreYouSure_ConfirmButton")]
        REMOVEACCOUNT_AREYOUSURE_CONFIRMBUTTON,

        [Description("RemoveAccount_AreYouSure_Message")]
        REMOVEACCOUNT_AREYOUSURE_MESSAGE,

        [Description("RemoveAccount_AreYouSure_Title")]
        REMOVEACCOUNT_AREYOUSURE_TITLE,

        [Description("RemoveLocalBoxes_ConfirmationDialog_CancelButton")]
        REMOVELOCALBOXES_CONFIRMATIONDIALOG_CANCELBUTTON,

        [Description("RemoveLocalBoxes_ConfirmationDialog_ConfirmButton")]
        REMOVELOCALBOXES_CONFIRMATIONDIALOG_CONFIRMBUTTON,

        [Description("RemoveLocalBoxes_ConfirmationDialog_Message")]
        REMOVELOCALBOXES_CONFIRMATIONDIALOG_MESSAGE,

        [Description("RemoveLocalBoxes_ConfirmationDialog_Title")]
        REMOVELOCALBOXES_CONFIRMATIONDIALOG_TITLE,

        [Description("RemoveLocalBoxes_LocalChangesInfoDialog_Message")]
        REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_MESSAGE,

        [Description("RemoveLocalBoxes_LocalChangesInfoDialog_OkButton")]
        REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_OKBUTTON,

        [Description("RemoveLocalBoxes_LocalChangesInfoDialog_Title")]
        REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_TITLE,

        /// <summary>
        /// These upper-case SYNC_ERROR_ keys precede "SelectBoxesView_". At the second character,
        /// 'Y' (89) is below 'e' (101).
        /// </summary>
        [Description("SYNC_ERROR_AUTHENTICATION")]
        SYNC_ERROR_AUTHENTICATION,

        [Description("SYNC_ERROR_AUTHORIZATION")]
        SYNC_ERROR_AUTHORIZATION,

        [Description("SYNC_ERROR_CANNOT_MODIFY")]
        SYNC_ERROR_CANNOT_MODIFY,

        [Description("SYNC_ERROR_CANNOT_MODIFY_PARENT_ITEM")]
        SYNC_ERROR_CANNOT_MODIFY_PARENT_ITEM,

        [Description("SYNC_ERROR_CONNECTION_NOT_POSSIBLE")]
        SYNC_ERROR_CONNECTION_NOT_POSSIBLE,

        [Description("SYNC_ERROR_ENTRY_NO_LONGER_EXISTS")]
        SYNC_ERROR_ENTRY_NO_LONGER_EXISTS,

        [Description("SYNC_ERROR_OUTSIDE_TIME_INTERVAL")]
        SYNC_ERROR_OUTSIDE_TIME_INTERVAL,

        [Description("SYNC_ERROR_SYNC_NOT_ALLOWED")]
        SYNC_ERROR_SYNC_NOT_ALLOWED,

        [Description("SYNC_ERROR_UNEXPECTED_RESPONSE")]
        SYNC_ERROR_UNEXPECTED_RESPONSE,

        [Description("SYNC_ERROR_UNKNOWN")]
        SYNC_ERROR_UNKNOWN,

        [Description("SelectBoxesView_InstructionText")]
        SELECTBOXESVIEW_INSTRUCTIONTEXT,

        [Description("SelectBoxesView_InstructionTitle")]
        SELECTBOXESVIEW_INSTRUCTIONTITLE,

        [Description("SelectBoxesView_StartSyncButton")]
        SELECTBOXESVIEW_STARTSYNCBUTTON,

        /// <summary>
        /// Each member here is reached only through its own field's attribute. Two members may
        /// share a number only if someone adds explicit values, so with implicit numbering each
        /// value maps to exactly one key.
        /// </summary>
        [Description("SettingsView_BoxSelectionBehaviour_AlwaysAdd")]
        SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_ALWAYSADD,

        [Description("SettingsView_BoxSelectionBehaviour_NeverAdd")]
        SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_NEVERADD,

        [Description("SettingsView_BoxSelectionBehaviour_ShowDialogAfterLogin")]
        SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_SHOWDIALOGAFTERLOGIN,

        [Description("SettingsView_Btn_AutoStart_Description")]
        SETTINGSVIEW_BTN_AUTOSTART_DESCRIPTION,

        [Description("SettingsView_Btn_AutoStart_Text")]
        SETTINGSVIEW_BTN_AUTOSTART_TEXT,

        [Description("SettingsView_Btn_DeleteBrowserDataFolder")]
        SETTINGSVIEW_BTN_DELETEBROWSERDATAFOLDER,

        [Description("SettingsView_Btn_OpenPathToLogFiles")]
        SETTINGSVIEW_BTN_OPENPATHTOLOGFILES,

        /// <summary>
        /// This key spells "CheckBox" while the next spells "Checkbox". Both upper-case to CHECKBOX
        /// in their member names, so only the Description keeps the original casing. A
        /// case-sensitive key store needs exactly these strings.
        /// </summary>
        [Description("SettingsView_CheckBox_AutoDeleteBrowserDataFolder")]
        SETTINGSVIEW_CHECKBOX_AUTODELETEBROWSERDATAFOLDER,

        /// <summary>
        /// This key sorts after the previous "CheckBox" key because 'B' (66) is below 'b' (98).
        /// Ordinal order is therefore decided at that letter, not later in the string.
        /// </summary>
        [Description("SettingsView_Checkbox_AutomaticDownloads")]
        SETTINGSVIEW_CHECKBOX_AUTOMATICDOWNLOADS,

        [Description("SettingsView_ContentDialog_Close_Btn_Primary")]
        SETTINGSVIEW_CONTENTDIALOG_CLOSE_BTN_PRIMARY,

        [Description("SettingsView_ContentDialog_Close_Btn_Secondary")]
        SETTINGSVIEW_CONTENTDIALOG_CLOSE_BTN_SECONDARY,

        [Description("SettingsView_ContentDialog_Close_Content")]
        SETTINGSVIEW_CONTENTDIALOG_CLOSE_CONTENT,

        [Description("SettingsView_ContentDialog_Close_Title")]
        SETTINGSVIEW_CONTENTDIALOG_CLOSE_TITLE,

        [Description("SettingsView_Header_AutoMount")]
        SETTINGSVIEW_HEADER_AUTOMOUNT,

        [Description("SettingsView_Header_AutoSyncIntervalInMinutes")]
        SETTINGSVIEW_HEADER_AUTOSYNCINTERVALINMINUTES,

        [Description("SettingsView_Header_BoxSelectionBehaviour")]
        SETTINGSVIEW_HEADER_BOXSELECTIONBEHAVIOUR,

        [Description("SettingsView_Header_FullpathToBrowserData")]
        SETTINGSVIEW_HEADER_FULLPATHTOBROWSERDATA,

        [Description("SettingsView_Header_FullpathToLogFiles")]
        SETTINGSVIEW_HEADER_FULLPATHTOLOGFILES,

        [Description("SettingsView_Header_Languages")]
        SETTINGSVIEW_HEADER_LANGUAGES,

        [Description("SettingsView_Header_ProxyConfig")]
        SETTINGSVIEW_HEADER_PROXYCONFIG,

        [Description("SettingsView_Header_Themes")]
        SETTINGSVIEW_HEADER_THEMES,

        [Description("SettingsView_Proxy_Address")]
        SETTINGSVIEW_PROXY_ADDRESS,

        [Description("SettingsView_Proxy_Port")]
        SETTINGSVIEW_PROXY_PORT,

        [Description("SettingsView_Tooltip_AutoSyncIntervalInMinutes")]
        SETTINGSVIEW_TOOLTIP_AUTOSYNCINTERVALINMINUTES,

        /// <summary>
        /// The "SyncOverviewView_" keys come before the "SyncOverview_" keys further down. After
        /// "SyncOverview", 'V' (86) sorts below '_' (95).
        /// </summary>
        [Description("SyncOverviewView_CancelButton")]
        SYNCOVERVIEWVIEW_CANCELBUTTON,

        [Description("SyncOverviewView_CancelDownloads")]
        SYNCOVERVIEWVIEW_CANCELDOWNLOADS,

        [Description("SyncOverviewView_CancelSync")]
        SYNCOVERVIEWVIEW_CANCELSYNC,

        [Description("SyncOverviewView_Details_Group_Accounts")]
        SYNCOVERVIEWVIEW_DETAILS_GROUP_ACCOUNTS,

        [Description("SyncOverviewView_Details_Group_MetaData")]
        SYNCOVERVIEWVIEW_DETAILS_GROUP_METADATA,

        [Description("SyncOverviewView_Details_Group_UpDownload")]
        SYNCOVERVIEWVIEW_DETAILS_GROUP_UPDOWNLOAD,

        [Description("SyncOverviewView_Details_Header_Busy")]
        SYNCOVERVIEWVIEW_DETAILS_HEADER_BUSY,

        [Description("SyncOverviewView_Details_Header_NotBusy")]
        SYNCOVERVIEWVIEW_DETAILS_HEADER_NOTBUSY,

        [Description("SyncOverviewView_ErrorMessage_BoxAccessTimeRestricted")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_BOXACCESSTIMERESTRICTED,

        [Description("SyncOverviewView_ErrorMessage_FileLockFailed")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_FILELOCKFAILED,

        [Description("SyncOverviewView_ErrorMessage_FileUpdateFailed")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_FILEUPDATEFAILED,

        [Description("SyncOverviewView_ErrorMessage_FileUploadFailed")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_FILEUPLOADFAILED,

        [Description("SyncOverviewView_ErrorMessage_FolderCreationFailed")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_FOLDERCREATIONFAILED,

        [Description("SyncOverviewView_ErrorMessage_GetBoxContent")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT,

        [Description("SyncOverviewView_ErrorMessage_GetBoxContent_Cta")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT_CTA,

        [Description("SyncOverviewView_ErrorMessage_GetBoxContent_Erm")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT_ERM,

        [Description("SyncOverviewView_ErrorMessage_LocalItemCreatedOnSyncRoot")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_LOCALITEMCREATEDONSYNCROOT,

        [Description("SyncOverviewView_ErrorMessage_UnknownError")]
        SYNCOVERVIEWVIEW_ERRORMESSAGE_UNKNOWNERROR,

        [Description("SyncOverviewView_ShowAppActivitiesView_ButtonName")]
        SYNCOVERVIEWVIEW_SHOWAPPACTIVITIESVIEW_BUTTONNAME,

        [Description("SyncOverviewView_ShowLoginView_ButtonName")]
        SYNCOVERVIEWVIEW_SHOWLOGINVIEW_BUTTONNAME,

        /// <summary>
        /// These "SyncOverview_" keys follow every "SyncOverviewView_" key; see the comparison
        /// noted above. A new key in either group must be placed by that same character test.
        /// </summary>
        [Description("SyncOverview_CancelConfirmationDialog_CancelButton")]
        SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_CANCELBUTTON,

        [Description("SyncOverview_CancelConfirmationDialog_ConfirmButton")]
        SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_CONFIRMBUTTON,

        [Description("SyncOverview_CancelConfirmationDialog_Message")]
        SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_MESSAGE,

        [Description("SyncOverview_CancelConfirmationDialog_Title")]
        SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_TITLE,

        /// <summary>
        /// "SyncStateOverview_" follows "SyncOverview_" because 'S' (83) is above 'O' (79).
        /// "SysTrayMenu_" then follows because 's' (115) is above 'n' (110) at the third character.
        /// </summary>
        [Description("SyncStateOverview_Auth")]
        SYNCSTATEOVERVIEW_AUTH,

        [Description("SyncStateOverview_ReAuth")]
        SYNCSTATEOVERVIEW_REAUTH,

        [Description("SyncStateOverview_Success")]
        SYNCSTATEOVERVIEW_SUCCESS,

        [Description("SyncStateOverview_Synchronizing")]
        SYNCSTATEOVERVIEW_SYNCHRONIZING,

        [Description("SysTrayMenu_About")]
        SYSTRAYMENU_ABOUT,

        [Description("SysTrayMenu_Accounts")]
        SYSTRAYMENU_ACCOUNTS,

        [Description("SysTrayMenu_AddRemoveBoxes")]
        SYSTRAYMENU_ADDREMOVEBOXES,

        [Description("SysTrayMenu_Drive_Mount")]
        SYSTRAYMENU_DRIVE_MOUNT,

        [Description("SysTrayMenu_Drive_Register")]
        SYSTRAYMENU_DRIVE_REGISTER,

        [Description("SysTrayMenu_Drive_Title")]
        SYSTRAYMENU_DRIVE_TITLE,

        [Description("SysTrayMenu_Drive_Unmount")]
        SYSTRAYMENU_DRIVE_UNMOUNT,

        [Description("SysTrayMenu_Drive_Unregister")]
        SYSTRAYMENU_DRIVE_UNREGISTER,

        [Description("SysTrayMenu_Exit")]
        SYSTRAYMENU_EXIT,

        [Description("SysTrayMenu_HideMainWindow")]
        SYSTRAYMENU_HIDEMAINWINDOW,

        [Description("SysTrayMenu_RemoveUserAccount")]
        SYSTRAYMENU_REMOVEUSERACCOUNT,

        /// <summary>
        /// "SysTrayMenu_Report_Tree_Ids_as_CSV" precedes "SysTrayMenu_Reports". After "Report", '_'
        /// (95) is below 's' (115).
        /// </summary>
        [Description("SysTrayMenu_Report_Tree_Ids_as_CSV")]
        SYSTRAYMENU_REPORT_TREE_IDS_AS_CSV,

        [Description("SysTrayMenu_Reports")]
        SYSTRAYMENU_REPORTS,

        [Description("SysTrayMenu_Settings")]
        SYSTRAYMENU_SETTINGS,

        [Description("SysTrayMenu_Settings_Languages")]
        SYSTRAYMENU_SETTINGS_LANGUAGES,

        [Description("SysTrayMenu_Settings_Languages_De")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_DE,

        /// <summary>
        /// "SysTrayMenu_Settings_Languages_Dev" follows "..._De" because a string sorts after any
        /// string that is its own prefix.
        /// </summary>
        [Description("SysTrayMenu_Settings_Languages_Dev")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_DEV,

        [Description("SysTrayMenu_Settings_Languages_En")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_EN,

        [Description("SysTrayMenu_Settings_Languages_FollowSystem")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_FOLLOWSYSTEM,

        [Description("SysTrayMenu_Settings_Languages_Fr")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_FR,

        [Description("SysTrayMenu_Settings_Languages_It")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_IT,

        [Description("SysTrayMenu_Settings_Languages_Key")]
        SYSTRAYMENU_SETTINGS_LANGUAGES_KEY,

        [Description("SysTrayMenu_Settings_Themes")]
        SYSTRAYMENU_SETTINGS_THEMES,

        [Description("SysTrayMenu_Settings_Themes_Dark")]
        SYSTRAYMENU_SETTINGS_THEMES_DARK,

        [Description("SysTrayMenu_Settings_Themes_FollowSystem")]
        SYSTRAYMENU_SETTINGS_THEMES_FOLLOWSYSTEM,

        [Description("SysTrayMenu_Settings_Themes_HighContrast")]
        SYSTRAYMENU_SETTINGS_THEMES_HIGHCONTRAST,

        [Description("SysTrayMenu_Settings_Themes_Light")]
        SYSTRAYMENU_SETTINGS_THEMES_LIGHT,

        [Description("SysTrayMenu_ShowAppSettingsWindow")]
        SYSTRAYMENU_SHOWAPPSETTINGSWINDOW,

        [Description("SysTrayMenu_ShowLoginWindow")]
        SYSTRAYMENU_SHOWLOGINWINDOW,

        [Description("SysTrayMenu_ShowLogoutWindow")]
        SYSTRAYMENU_SHOWLOGOUTWINDOW,

        [Description("SysTrayMenu_ShowMainWindow")]
        SYSTRAYMENU_SHOWMAINWINDOW,

        [Description("SysTrayMenu_Sync")]
        SYSTRAYMENU_SYNC,

        [Description("SysTrayMenu_Sync_CancelSync")]
        SYSTRAYMENU_SYNC_CANCELSYNC,

        [Description("SysTrayMenu_Sync_StartSync")]
        SYSTRAYMENU_SYNC_STARTSYNC,

        [Description("TrayIcon_ToolTip")]
        TRAYICON_TOOLTIP,

        /// <summary>
        /// This group keeps the key's mixed case in the member name, so ToString() equals the key.
        /// Enum.Parse with the key also succeeds here, unlike for the upper-cased members.
        /// </summary>
        [Description("UserInteraction_InstallationIssues_Body")]
        UserInteraction_InstallationIssues_Body,

        [Description("UserInteraction_InstallationIssues_Title")]
        UserInteraction_InstallationIssues_Title,

        [Description("UserInteraction_OK")]
        UserInteraction_OK,

        /// <summary>
        /// In this group the member names carry a middle segment that differs from the
        /// "DrabevexType" segment of the keys. Neither can be derived from the other, so only the
        /// attribute gives the key. Renaming the member leaves the key unchanged, and editing the
        /// Description leaves the member name unchanged.
        /// </summary>
        [Description("WinExplorer_DrabevexType_Dataroom")]
        WINEXPLORER_IDGARDTYPE_DATAROOM,

        [Description("WinExplorer_DrabevexType_File")]
        WINEXPLORER_IDGARDTYPE_FILE,

        [Description("WinExplorer_DrabevexType_Folder")]
        WINEXPLORER_IDGARDTYPE_FOLDER,

        [Description("WinExplorer_DrabevexType_Note")]
        WINEXPLORER_IDGARDTYPE_NOTE,

        [Description("WinExplorer_DrabevexType_PrivacyBox")]
        WINEXPLORER_IDGARDTYPE_PRIVACYBOX,

        [Description("WinExplorer_DrabevexType_TemporaryBox")]
        WINEXPLORER_IDGARDTYPE_TEMPORARYBOX,

        [Description("WinExplorer_DrabevexType_Unknown")]
        WINEXPLORER_IDGARDTYPE_UNKNOWN,

        /// <summary>
        /// "WindowButton_" follows "WinExplorer_" because after "Win", 'E' (69) is below 'd' (100).
        /// </summary>
        [Description("WindowButton_Title_Close")]
        WINDOWBUTTON_TITLE_CLOSE,

        [Description("WindowButton_Title_Save")]
        WINDOWBUTTON_TITLE_SAVE,

        [Description("WindowTitle_About")]
        WINDOWTITLE_ABOUT,

        [Description("WindowTitle_Activities")]
        WINDOWTITLE_ACTIVITIES,

        [Description("WindowTitle_BoxSelection")]
        WINDOWTITLE_BOXSELECTION,

        [Description("WindowTitle_Login")]
        WINDOWTITLE_LOGIN,

        [Description("WindowTitle_NewAppVersion")]
        WINDOWTITLE_NEWAPPVERSION,

        [Description("WindowTitle_Overview")]
        WINDOWTITLE_OVERVIEW,

        [Description("WindowTitle_Settings")]
        WINDOWTITLE_SETTINGS,

        /// <summary>
        /// The lower-case title_ keys come last because 't' (116) is above every upper-case first
        /// letter used earlier. Their member names equal their keys, so ToString() returns the key
        /// directly.
        /// </summary>
        [Description("title_apiBox")]
        title_apiBox,

        [Description("title_box")]
        title_box,

        [Description("title_file")]
        title_file,

        [Description("title_folder")]
        title_folder,

        [Description("title_nbdBox")]
        title_nbdBox,

        /// <summary>
        /// title_tempBox is member 265, the last one. Appending a new member after it gives 266 and
        /// leaves every earlier number as it was. The trailing comma lets such an append touch only
        /// the new lines.
        /// </summary>
        [Description("title_tempBox")]
        title_tempBox,

    }
}
