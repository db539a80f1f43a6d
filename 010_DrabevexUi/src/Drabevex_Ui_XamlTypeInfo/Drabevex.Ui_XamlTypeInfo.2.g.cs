namespace Drabevex.Ui.Drabevex_Ui_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type userType = _typeTable[typeIndex];
            switch (typeIndex)
            {
                case 0: // StateSymbol
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userXamlType.Activator = Activate_0_StateSymbol;
                        userXamlType.StaticInitializer = StaticInitializer_0_StateSymbol;
                        userXamlType.AddMemberName("SymbolSquareSize");
                        userXamlType.AddMemberName("SymbolFontSize");
                        userXamlType.AddMemberName("SymbolBackgroundColor");
                        userXamlType.AddMemberName("SymbolForegroundColor");
                        userXamlType.AddMemberName("SymbolGlyph");
                        userXamlType.AddMemberName("SymbolRotationAngle");
                        userXamlType.AddMemberName("SymbolRotationCenterX");
                        userXamlType.AddMemberName("SymbolRotationCenterY");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 1:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 2:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 3:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 4:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 5: // Drabevex.Ui.UserControls.ListViewItemWithSymbol
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userXamlType.Activator = Activate_5_ListViewItemWithSymbol;
                        userXamlType.StaticInitializer = StaticInitializer_5_ListViewItemWithSymbol;
                        userXamlType.AddMemberName("SymbolBackgroundColor");
                        userXamlType.AddMemberName("SymbolForegroundColor");
                        userXamlType.AddMemberName("SymbolGlyph");
                        userXamlType.AddMemberName("DetailsHeader");
                        userXamlType.AddMemberName("DetailsText");
                        userXamlType.AddMemberName("SymbolRotationAngle");
                        userXamlType.AddMemberName("SymbolRotationCenterX");
                        userXamlType.AddMemberName("SymbolRotationCenterY");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 6: // Drabevex.Ui.UserControls.ListViewItemWithSymbolBinding
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userXamlType.Activator = Activate_6_ListViewItemWithSymbolBinding;
                        userXamlType.StaticInitializer = StaticInitializer_6_ListViewItemWithSymbolBinding;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 7: // Drabevex.Ui.UserControls.SpacerHorizontalInner
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userXamlType.Activator = Activate_7_SpacerHorizontalInner;
                        userXamlType.StaticInitializer = StaticInitializer_7_SpacerHorizontalInner;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 8: // Drabevex.Ui.UserControls.SpacerHorizontalOuter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userXamlType.Activator = Activate_8_SpacerHorizontalOuter;
                        userXamlType.StaticInitializer = StaticInitializer_8_SpacerHorizontalOuter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 9: // H.NotifyIcon.WinUI.TaskbarIcon
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                        userXamlType.Activator = Activate_9_TaskbarIcon;
                        userXamlType.StaticInitializer = StaticInitializer_9_TaskbarIcon;
                        userXamlType.AddMemberName("ContextMenuMode");
                        userXamlType.AddMemberName("NoLeftClickDelay");
                        userXamlType.AddMemberName("LeftClickCommand");
                        userXamlType.AddMemberName("DoubleClickCommand");
                        userXamlType.AddMemberName("TrayIcon");
                        userXamlType.AddMemberName("IsCreated");
                        userXamlType.AddMemberName("IsDisposed");
                        userXamlType.AddMemberName("SupportsCustomToolTips");
                        userXamlType.AddMemberName("DoubleClickCommandParameter");
                        userXamlType.AddMemberName("LeftClickCommandParameter");
                        userXamlType.AddMemberName("RightClickCommand");
                        userXamlType.AddMemberName("RightClickCommandParameter");
                        userXamlType.AddMemberName("MiddleClickCommand");
                        userXamlType.AddMemberName("MiddleClickCommandParameter");
                        userXamlType.AddMemberName("MenuActivation");
                        userXamlType.AddMemberName("IconSource");
                        userXamlType.AddMemberName("PopupActivation");
                        userXamlType.AddMemberName("TrayPopup");
                        userXamlType.AddMemberName("TrayPopupResolved");
                        userXamlType.AddMemberName("PopupPlacement");
                        userXamlType.AddMemberName("PopupOffset");
                        userXamlType.AddMemberName("Id");
                        userXamlType.AddMemberName("CustomName");
                        userXamlType.AddMemberName("Icon");
                        userXamlType.AddMemberName("ToolTipText");
                        userXamlType.AddMemberName("TrayToolTip");
                        userXamlType.AddMemberName("TrayToolTipResolved");
                        userXamlType.AddMemberName("ParentTaskbarIcon");
                        xamlType = userXamlType;
                        break;
                    }
                case 10:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 11: // H.NotifyIcon.ContextMenuMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_11_ContextMenuMode;
                        userXamlType.AddEnumValue("PopupMenu", global::H.NotifyIcon.ContextMenuMode.PopupMenu);
                        userXamlType.AddEnumValue("SecondWindow", global::H.NotifyIcon.ContextMenuMode.SecondWindow);
                        userXamlType.AddEnumValue("ActiveWindow", global::H.NotifyIcon.ContextMenuMode.ActiveWindow);
                        xamlType = userXamlType;
                        break;
                    }
                case 12: // System.Enum
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.StaticInitializer = StaticInitializer_12_Enum;
                        xamlType = userXamlType;
                        break;
                    }
                case 13: // System.ValueType
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_13_ValueType;
                        xamlType = userXamlType;
                        break;
                    }
                case 14:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 15:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 16: // System.Windows.Input.ICommand
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_16_ICommand;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 17: // H.NotifyIcon.TrayIcon
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_17_TrayIcon;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 18: // H.NotifyIcon.Core.PopupActivationMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_18_PopupActivationMode;
                        userXamlType.AddEnumValue("LeftClick", global::H.NotifyIcon.Core.PopupActivationMode.LeftClick);
                        userXamlType.AddEnumValue("RightClick", global::H.NotifyIcon.Core.PopupActivationMode.RightClick);
                        userXamlType.AddEnumValue("DoubleClick", global::H.NotifyIcon.Core.PopupActivationMode.DoubleClick);
                        userXamlType.AddEnumValue("LeftOrRightClick", global::H.NotifyIcon.Core.PopupActivationMode.LeftOrRightClick);
                        userXamlType.AddEnumValue("LeftOrDoubleClick", global::H.NotifyIcon.Core.PopupActivationMode.LeftOrDoubleClick);
                        userXamlType.AddEnumValue("MiddleClick", global::H.NotifyIcon.Core.PopupActivationMode.MiddleClick);
                        userXamlType.AddEnumValue("All", global::H.NotifyIcon.Core.PopupActivationMode.All);
                        userXamlType.AddEnumValue("None", global::H.NotifyIcon.Core.PopupActivationMode.None);
                        xamlType = userXamlType;
                        break;
                    }
                case 19:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 20:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 21:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 22:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 23: // Microsoft.UI.Xaml.Thickness
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.StaticInitializer = StaticInitializer_23_Thickness;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 24: // System.Guid
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.StaticInitializer = StaticInitializer_24_Guid;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 25: // System.Drawing.Icon
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.MarshalByRefObject"));
                        userXamlType.StaticInitializer = StaticInitializer_25_Icon;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 26: // System.MarshalByRefObject
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_26_MarshalByRefObject;
                        xamlType = userXamlType;
                        break;
                    }
                case 27:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 28:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 29: // Drabevex.Ui.CustomMarkupExtensions.L10NExtension
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Markup.MarkupExtension"));
                        userXamlType.Activator = Activate_29_L10NExtension;
                        userXamlType.StaticInitializer = StaticInitializer_29_L10NExtension;
                        userXamlType.AddMemberName("Key");
                        userXamlType.AddMemberName("DesignTimeMode");
                        userXamlType.AddMemberName("DesignTimeLanguage");
                        userXamlType.SetIsMarkupExtension();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 30:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 31: // Drabevex.L10N.TranslationKeysAsEnum
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_31_TranslationKeysAsEnum;
                        userXamlType.AddEnumValue("ABOUTVIEW_FEEDBACK_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_FEEDBACK_BUTTONNAME);
                        userXamlType.AddEnumValue("ABOUTVIEW_GITHASH", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_GITHASH);
                        userXamlType.AddEnumValue("ABOUTVIEW_LEARNING_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_LEARNING_BUTTONNAME);
                        userXamlType.AddEnumValue("ABOUTVIEW_TABITEM_LINKS", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_TABITEM_LINKS);
                        userXamlType.AddEnumValue("ABOUTVIEW_TABITEM_VERSIONS", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_TABITEM_VERSIONS);
                        userXamlType.AddEnumValue("ABOUTVIEW_VERSION", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_VERSION);
                        userXamlType.AddEnumValue("ABOUTVIEW_VERSIONINFO", global::Drabevex.L10N.TranslationKeysAsEnum.ABOUTVIEW_VERSIONINFO);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_HEALTHHEADER_NOSYNCINPROGRESS", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_HEALTHHEADER_NOSYNCINPROGRESS);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_HEALTHHEADER_TRAFFIC", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_HEALTHHEADER_TRAFFIC);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABACTIVITIES_COLUMNACTIVITY", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABACTIVITIES_COLUMNACTIVITY);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABACTIVITIES_COLUMNDETAILS", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABACTIVITIES_COLUMNDETAILS);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABACTIVITIES_COLUMNTIME", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABACTIVITIES_COLUMNTIME);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABITEM_ACTIVITIES", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABITEM_ACTIVITIES);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABITEM_DOWNLOADS", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABITEM_DOWNLOADS);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABITEM_ERRORS", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABITEM_ERRORS);
                        userXamlType.AddEnumValue("ACTIVITYVIEW_TABITEM_UPLOADS", global::Drabevex.L10N.TranslationKeysAsEnum.ACTIVITYVIEW_TABITEM_UPLOADS);
                        userXamlType.AddEnumValue("APPSTATE_ERROR", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_ERROR);
                        userXamlType.AddEnumValue("APPSTATE_NONE", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_NONE);
                        userXamlType.AddEnumValue("APPSTATE_NORMAL", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_NORMAL);
                        userXamlType.AddEnumValue("APPSTATE_NOTAUTHENTICATED", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_NOTAUTHENTICATED);
                        userXamlType.AddEnumValue("APPSTATE_SYNCHRONIZING", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_SYNCHRONIZING);
                        userXamlType.AddEnumValue("APPSTATE_TOOLTIP_INERROR", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_TOOLTIP_INERROR);
                        userXamlType.AddEnumValue("APPSTATE_TOOLTIP_NONE", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_TOOLTIP_NONE);
                        userXamlType.AddEnumValue("APPSTATE_TOOLTIP_NORMAL", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_TOOLTIP_NORMAL);
                        userXamlType.AddEnumValue("APPSTATE_TOOLTIP_NOTAUTHENTICATED", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_TOOLTIP_NOTAUTHENTICATED);
                        userXamlType.AddEnumValue("APPSTATE_TOOLTIP_SYNCHRONIZING", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_TOOLTIP_SYNCHRONIZING);
                        userXamlType.AddEnumValue("APPSTATE_TOOLTIP_UPLOADDOWNLOAD", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_TOOLTIP_UPLOADDOWNLOAD);
                        userXamlType.AddEnumValue("APPSTATE_UPLOADORDOWNLOADINPROGRESS", global::Drabevex.L10N.TranslationKeysAsEnum.APPSTATE_UPLOADORDOWNLOADINPROGRESS);
                        userXamlType.AddEnumValue("BOXSELECTION_BOXLIST_FILTER", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_BOXLIST_FILTER);
                        userXamlType.AddEnumValue("BOXSELECTION_BOXLIST_HEADERROW_BOXNAME", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_BOXLIST_HEADERROW_BOXNAME);
                        userXamlType.AddEnumValue("BOXSELECTION_BOXLIST_HEADERROW_BOXTYPE", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_BOXLIST_HEADERROW_BOXTYPE);
                        userXamlType.AddEnumValue("BOXSELECTION_BOXLIST_SELECTALL", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_BOXLIST_SELECTALL);
                        userXamlType.AddEnumValue("BOXSELECTION_BOXLIST_SELECTNONE", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_BOXLIST_SELECTNONE);
                        userXamlType.AddEnumValue("BOXSELECTION_KEYBOARDACCELERATOR_SELECTALL", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_KEYBOARDACCELERATOR_SELECTALL);
                        userXamlType.AddEnumValue("BOXSELECTION_KEYBOARDACCELERATOR_SELECTNONE", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_KEYBOARDACCELERATOR_SELECTNONE);
                        userXamlType.AddEnumValue("BOXSELECTION_TOOLTIP_ACCOUNTINFO", global::Drabevex.L10N.TranslationKeysAsEnum.BOXSELECTION_TOOLTIP_ACCOUNTINFO);
                        userXamlType.AddEnumValue("CLI_ARGUMENT_SEND_TO", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_ARGUMENT_SEND_TO);
                        userXamlType.AddEnumValue("CLI_COMMAND_MAP", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_COMMAND_MAP);
                        userXamlType.AddEnumValue("CLI_DESCRIPTION", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_DESCRIPTION);
                        userXamlType.AddEnumValue("CLI_HELPADDITIONALARGUMENTSTITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPADDITIONALARGUMENTSTITLE);
                        userXamlType.AddEnumValue("CLI_HELPARGUMENTSTITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPARGUMENTSTITLE);
                        userXamlType.AddEnumValue("CLI_HELPCOMMANDSTITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPCOMMANDSTITLE);
                        userXamlType.AddEnumValue("CLI_HELPDESCRIPTIONTITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPDESCRIPTIONTITLE);
                        userXamlType.AddEnumValue("CLI_HELPOPTIONDESCRIPTION", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPOPTIONDESCRIPTION);
                        userXamlType.AddEnumValue("CLI_HELPOPTIONSTITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPOPTIONSTITLE);
                        userXamlType.AddEnumValue("CLI_HELPUSAGETITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_HELPUSAGETITLE);
                        userXamlType.AddEnumValue("CLI_LANGUAGE_WAS_CHANGED", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_LANGUAGE_WAS_CHANGED);
                        userXamlType.AddEnumValue("CLI_OPTION_LANGUAGE", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_OPTION_LANGUAGE);
                        userXamlType.AddEnumValue("CLI_OPTION_VERSION_INFORMATION", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_OPTION_VERSION_INFORMATION);
                        userXamlType.AddEnumValue("CLI_OUTPUT_VERSION", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_OUTPUT_VERSION);
                        userXamlType.AddEnumValue("CLI_VERSIONOPTIONDESCRIPTION", global::Drabevex.L10N.TranslationKeysAsEnum.CLI_VERSIONOPTIONDESCRIPTION);
                        userXamlType.AddEnumValue("CANCELDOWNLOADS_CONFIRMATIONDIALOG_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.CANCELDOWNLOADS_CONFIRMATIONDIALOG_MESSAGE);
                        userXamlType.AddEnumValue("CANCELDOWNLOADS_CONFIRMATIONDIALOG_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CANCELDOWNLOADS_CONFIRMATIONDIALOG_TITLE);
                        userXamlType.AddEnumValue("CANCELSYNC_CONFIRMATIONDAILOG_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDAILOG_MESSAGE);
                        userXamlType.AddEnumValue("CANCELSYNC_CONFIRMATIONDIALOG_CANCELBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDIALOG_CANCELBUTTON);
                        userXamlType.AddEnumValue("CANCELSYNC_CONFIRMATIONDIALOG_CONTINUEBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDIALOG_CONTINUEBUTTON);
                        userXamlType.AddEnumValue("CANCELSYNC_CONFIRMATIONDIALOG_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDIALOG_TITLE);
                        userXamlType.AddEnumValue("CONFIRMATIONDIALOG_DANGERZONE_CONFIRMTEXT", global::Drabevex.L10N.TranslationKeysAsEnum.CONFIRMATIONDIALOG_DANGERZONE_CONFIRMTEXT);
                        userXamlType.AddEnumValue("CONFIRMATIONDIALOG_DANGERZONE_HEADLINE", global::Drabevex.L10N.TranslationKeysAsEnum.CONFIRMATIONDIALOG_DANGERZONE_HEADLINE);
                        userXamlType.AddEnumValue("CONFIRMATIONDIALOG_DANGERZONE_TEXT", global::Drabevex.L10N.TranslationKeysAsEnum.CONFIRMATIONDIALOG_DANGERZONE_TEXT);
                        userXamlType.AddEnumValue("CONTENTDIALOG_CANCEL_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.CONTENTDIALOG_CANCEL_BUTTONNAME);
                        userXamlType.AddEnumValue("CONTENTDIALOG_CONTINUE_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.CONTENTDIALOG_CONTINUE_BUTTONNAME);
                        userXamlType.AddEnumValue("CONTENTDIALOG_OK_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.CONTENTDIALOG_OK_BUTTONNAME);
                        userXamlType.AddEnumValue("DUMMY_EMPTYTEXT_TO_ENFORCEKEY", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_EMPTYTEXT_TO_ENFORCEKEY);
                        userXamlType.AddEnumValue("DUMMY_HELLO_WORLD", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_HELLO_WORLD);
                        userXamlType.AddEnumValue("DUMMY_PLURAL_TEXT_SELECTED_ITEMS", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_PLURAL_TEXT_SELECTED_ITEMS);
                        userXamlType.AddEnumValue("DUMMY_TEXTWITH_INDEX0_INDEX1_PLACEHOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_TEXTWITH_INDEX0_INDEX1_PLACEHOLDER);
                        userXamlType.AddEnumValue("DUMMY_TEXTWITH_INDEX0_PLACEHOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_TEXTWITH_INDEX0_PLACEHOLDER);
                        userXamlType.AddEnumValue("DUMMY_TEXTWITH_NEWLINE_PLACEHOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_TEXTWITH_NEWLINE_PLACEHOLDER);
                        userXamlType.AddEnumValue("DUMMY_TEXTWITH_SPACE_PLACEHOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_TEXTWITH_SPACE_PLACEHOLDER);
                        userXamlType.AddEnumValue("DUMMY_TEXTWITH_TAB_PLACEHOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.DUMMY_TEXTWITH_TAB_PLACEHOLDER);
                        userXamlType.AddEnumValue("ERRORMESSAGE_DATABASEERROR_CONTENT", global::Drabevex.L10N.TranslationKeysAsEnum.ERRORMESSAGE_DATABASEERROR_CONTENT);
                        userXamlType.AddEnumValue("ERRORMESSAGE_DATABASEERROR_HEADLINE", global::Drabevex.L10N.TranslationKeysAsEnum.ERRORMESSAGE_DATABASEERROR_HEADLINE);
                        userXamlType.AddEnumValue("EXITAPP_CONFIRMATIONDIALOG_CANCELBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_CANCELBUTTON);
                        userXamlType.AddEnumValue("EXITAPP_CONFIRMATIONDIALOG_CONFIRMBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_CONFIRMBUTTON);
                        userXamlType.AddEnumValue("EXITAPP_CONFIRMATIONDIALOG_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_MESSAGE);
                        userXamlType.AddEnumValue("EXITAPP_CONFIRMATIONDIALOG_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_TITLE);
                        userXamlType.AddEnumValue("LOGINSSO_EXAMPLE_SSOURL", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINSSO_EXAMPLE_SSOURL);
                        userXamlType.AddEnumValue("LOGINSSO_EXPLANATION_SSOURL", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINSSO_EXPLANATION_SSOURL);
                        userXamlType.AddEnumValue("LOGINVIEW_CONTENTDIALOG_MESSAGE_LOGINFAILED", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_CONTENTDIALOG_MESSAGE_LOGINFAILED);
                        userXamlType.AddEnumValue("LOGINVIEW_CONTENTDIALOG_MESSAGE_LOGINSUCCESSFUL", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_CONTENTDIALOG_MESSAGE_LOGINSUCCESSFUL);
                        userXamlType.AddEnumValue("LOGINVIEW_CONTENTDIALOG_TITLE_LOGINFAILED", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_CONTENTDIALOG_TITLE_LOGINFAILED);
                        userXamlType.AddEnumValue("LOGINVIEW_CONTENTDIALOG_TITLE_LOGINSUCCESSFUL", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_CONTENTDIALOG_TITLE_LOGINSUCCESSFUL);
                        userXamlType.AddEnumValue("LOGINVIEW_DATAPRIVACY_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_DATAPRIVACY_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_HOSTNAMENOTMATCHING", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_HOSTNAMENOTMATCHING);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_INVALIDURIFORMATSERVERURL", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURIFORMATSERVERURL);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_INVALIDURLSSOLOGINURL", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURLSSOLOGINURL);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_LOGINFAILEDUNEXPECTED", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_LOGINFAILEDUNEXPECTED);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_PASSWORDCHANGEENFORCED", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_PASSWORDCHANGEENFORCED);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_TOOMANYATTEMPTS", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_TOOMANYATTEMPTS);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_TOTPSETUPREQUIRED", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_TOTPSETUPREQUIRED);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_UNKNOWNAPIERROR", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_UNKNOWNAPIERROR);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_WRONG2NDFACTOR", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONG2NDFACTOR);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_WRONGCREDENTIALS", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONGCREDENTIALS);
                        userXamlType.AddEnumValue("LOGINVIEW_ERRORMESSAGE_WRONGSSOUSER", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONGSSOUSER);
                        userXamlType.AddEnumValue("LOGINVIEW_FORGOTPASSWORD_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_FORGOTPASSWORD_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_HEADER", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_HEADER);
                        userXamlType.AddEnumValue("LOGINVIEW_HELP_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_HELP_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_INPRINT_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_INPRINT_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_LOGINWITHSSO_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_LOGINWITHSSO_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_LOGIN_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_LOGIN_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_PASSWORD_PLACEHOLDERTEXT", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_PASSWORD_PLACEHOLDERTEXT);
                        userXamlType.AddEnumValue("LOGINVIEW_RESENDSMS_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_RESENDSMS_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_SECONDFACTOR_PLACEHOLDERTEXT", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_SECONDFACTOR_PLACEHOLDERTEXT);
                        userXamlType.AddEnumValue("LOGINVIEW_SHOWABOUT_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_SHOWABOUT_BUTTONNAME);
                        userXamlType.AddEnumValue("LOGINVIEW_SUBHEADER", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_SUBHEADER);
                        userXamlType.AddEnumValue("LOGINVIEW_TAB_1STFACTOR_BASICAUTH", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_TAB_1STFACTOR_BASICAUTH);
                        userXamlType.AddEnumValue("LOGINVIEW_TAB_1STFACTOR_SSO", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_TAB_1STFACTOR_SSO);
                        userXamlType.AddEnumValue("LOGINVIEW_TAB_2NDFACTOR_LOGINCARD", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_TAB_2NDFACTOR_LOGINCARD);
                        userXamlType.AddEnumValue("LOGINVIEW_TAB_2NDFACTOR_SMS", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_TAB_2NDFACTOR_SMS);
                        userXamlType.AddEnumValue("LOGINVIEW_TAB_2NDFACTOR_TOTP", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_TAB_2NDFACTOR_TOTP);
                        userXamlType.AddEnumValue("LOGINVIEW_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_TITLE);
                        userXamlType.AddEnumValue("LOGINVIEW_USERNAME_PLACEHOLDERTEXT", global::Drabevex.L10N.TranslationKeysAsEnum.LOGINVIEW_USERNAME_PLACEHOLDERTEXT);
                        userXamlType.AddEnumValue("NEWAPPVERSIONAVAILABLEVIEW_BUTTON_OK", global::Drabevex.L10N.TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_BUTTON_OK);
                        userXamlType.AddEnumValue("NEWAPPVERSIONAVAILABLEVIEW_HEADLINE1", global::Drabevex.L10N.TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_HEADLINE1);
                        userXamlType.AddEnumValue("NEWAPPVERSIONAVAILABLEVIEW_INFOBOXFINGERPRINT_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_INFOBOXFINGERPRINT_MESSAGE);
                        userXamlType.AddEnumValue("NEWAPPVERSIONAVAILABLEVIEW_INFOBOXFINGERPRINT_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_INFOBOXFINGERPRINT_TITLE);
                        userXamlType.AddEnumValue("NEWAPPVERSIONAVAILABLEVIEW_VERSIONCURRENT", global::Drabevex.L10N.TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_VERSIONCURRENT);
                        userXamlType.AddEnumValue("NEWAPPVERSIONAVAILABLEVIEW_VERSIONONLINE", global::Drabevex.L10N.TranslationKeysAsEnum.NEWAPPVERSIONAVAILABLEVIEW_VERSIONONLINE);
                        userXamlType.AddEnumValue("REMOVEACCOUNT_AREYOUSURE_CANCELBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_CANCELBUTTON);
                        userXamlType.AddEnumValue("REMOVEACCOUNT_AREYOUSURE_CONFIRMBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_CONFIRMBUTTON);
                        userXamlType.AddEnumValue("REMOVEACCOUNT_AREYOUSURE_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_MESSAGE);
                        userXamlType.AddEnumValue("REMOVEACCOUNT_AREYOUSURE_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_TITLE);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_CONFIRMATIONDIALOG_CANCELBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_CANCELBUTTON);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_CONFIRMATIONDIALOG_CONFIRMBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_CONFIRMBUTTON);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_CONFIRMATIONDIALOG_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_MESSAGE);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_CONFIRMATIONDIALOG_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_TITLE);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_MESSAGE);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_OKBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_OKBUTTON);
                        userXamlType.AddEnumValue("REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.REMOVELOCALBOXES_LOCALCHANGESINFODIALOG_TITLE);
                        userXamlType.AddEnumValue("SELECTBOXESVIEW_INSTRUCTIONTEXT", global::Drabevex.L10N.TranslationKeysAsEnum.SELECTBOXESVIEW_INSTRUCTIONTEXT);
                        userXamlType.AddEnumValue("SELECTBOXESVIEW_INSTRUCTIONTITLE", global::Drabevex.L10N.TranslationKeysAsEnum.SELECTBOXESVIEW_INSTRUCTIONTITLE);
                        userXamlType.AddEnumValue("SELECTBOXESVIEW_STARTSYNCBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.SELECTBOXESVIEW_STARTSYNCBUTTON);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_ALWAYSADD", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_ALWAYSADD);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_NEVERADD", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_NEVERADD);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_SHOWDIALOGAFTERLOGIN", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BOXSELECTIONBEHAVIOUR_SHOWDIALOGAFTERLOGIN);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BTN_AUTOSTART_DESCRIPTION", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BTN_AUTOSTART_DESCRIPTION);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BTN_AUTOSTART_TEXT", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BTN_AUTOSTART_TEXT);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BTN_DELETEBROWSERDATAFOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BTN_DELETEBROWSERDATAFOLDER);
                        userXamlType.AddEnumValue("SETTINGSVIEW_BTN_OPENPATHTOLOGFILES", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_BTN_OPENPATHTOLOGFILES);
                        userXamlType.AddEnumValue("SETTINGSVIEW_CHECKBOX_AUTODELETEBROWSERDATAFOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_CHECKBOX_AUTODELETEBROWSERDATAFOLDER);
                        userXamlType.AddEnumValue("SETTINGSVIEW_CHECKBOX_AUTOMATICDOWNLOADS", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_CHECKBOX_AUTOMATICDOWNLOADS);
                        userXamlType.AddEnumValue("SETTINGSVIEW_CONTENTDIALOG_CLOSE_BTN_PRIMARY", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_CONTENTDIALOG_CLOSE_BTN_PRIMARY);
                        userXamlType.AddEnumValue("SETTINGSVIEW_CONTENTDIALOG_CLOSE_BTN_SECONDARY", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_CONTENTDIALOG_CLOSE_BTN_SECONDARY);
                        userXamlType.AddEnumValue("SETTINGSVIEW_CONTENTDIALOG_CLOSE_CONTENT", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_CONTENTDIALOG_CLOSE_CONTENT);
                        userXamlType.AddEnumValue("SETTINGSVIEW_CONTENTDIALOG_CLOSE_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_CONTENTDIALOG_CLOSE_TITLE);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_AUTOMOUNT", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_AUTOMOUNT);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_AUTOSYNCINTERVALINMINUTES", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_AUTOSYNCINTERVALINMINUTES);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_BOXSELECTIONBEHAVIOUR", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_BOXSELECTIONBEHAVIOUR);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_FULLPATHTOBROWSERDATA", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_FULLPATHTOBROWSERDATA);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_FULLPATHTOLOGFILES", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_FULLPATHTOLOGFILES);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_LANGUAGES", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_LANGUAGES);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_PROXYCONFIG", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_PROXYCONFIG);
                        userXamlType.AddEnumValue("SETTINGSVIEW_HEADER_THEMES", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_HEADER_THEMES);
                        userXamlType.AddEnumValue("SETTINGSVIEW_PROXY_ADDRESS", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_PROXY_ADDRESS);
                        userXamlType.AddEnumValue("SETTINGSVIEW_PROXY_PORT", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_PROXY_PORT);
                        userXamlType.AddEnumValue("SETTINGSVIEW_TOOLTIP_AUTOSYNCINTERVALINMINUTES", global::Drabevex.L10N.TranslationKeysAsEnum.SETTINGSVIEW_TOOLTIP_AUTOSYNCINTERVALINMINUTES);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_CANCELBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_CANCELBUTTON);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_CANCELDOWNLOADS", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_CANCELDOWNLOADS);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_CANCELSYNC", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_CANCELSYNC);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_DETAILS_GROUP_ACCOUNTS", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_DETAILS_GROUP_ACCOUNTS);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_DETAILS_GROUP_METADATA", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_DETAILS_GROUP_METADATA);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_DETAILS_GROUP_UPDOWNLOAD", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_DETAILS_GROUP_UPDOWNLOAD);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_DETAILS_HEADER_BUSY", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_DETAILS_HEADER_BUSY);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_DETAILS_HEADER_NOTBUSY", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_DETAILS_HEADER_NOTBUSY);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_BOXACCESSTIMERESTRICTED", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_BOXACCESSTIMERESTRICTED);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_FILELOCKFAILED", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_FILELOCKFAILED);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_FILEUPDATEFAILED", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_FILEUPDATEFAILED);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_FILEUPLOADFAILED", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_FILEUPLOADFAILED);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_FOLDERCREATIONFAILED", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_FOLDERCREATIONFAILED);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT_CTA", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT_CTA);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT_ERM", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_GETBOXCONTENT_ERM);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_LOCALITEMCREATEDONSYNCROOT", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_LOCALITEMCREATEDONSYNCROOT);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_ERRORMESSAGE_UNKNOWNERROR", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_ERRORMESSAGE_UNKNOWNERROR);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_SHOWAPPACTIVITIESVIEW_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_SHOWAPPACTIVITIESVIEW_BUTTONNAME);
                        userXamlType.AddEnumValue("SYNCOVERVIEWVIEW_SHOWLOGINVIEW_BUTTONNAME", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEWVIEW_SHOWLOGINVIEW_BUTTONNAME);
                        userXamlType.AddEnumValue("SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_CANCELBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_CANCELBUTTON);
                        userXamlType.AddEnumValue("SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_CONFIRMBUTTON", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_CONFIRMBUTTON);
                        userXamlType.AddEnumValue("SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_MESSAGE", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_MESSAGE);
                        userXamlType.AddEnumValue("SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCOVERVIEW_CANCELCONFIRMATIONDIALOG_TITLE);
                        userXamlType.AddEnumValue("SYNCSTATEOVERVIEW_AUTH", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCSTATEOVERVIEW_AUTH);
                        userXamlType.AddEnumValue("SYNCSTATEOVERVIEW_REAUTH", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCSTATEOVERVIEW_REAUTH);
                        userXamlType.AddEnumValue("SYNCSTATEOVERVIEW_SUCCESS", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCSTATEOVERVIEW_SUCCESS);
                        userXamlType.AddEnumValue("SYNCSTATEOVERVIEW_SYNCHRONIZING", global::Drabevex.L10N.TranslationKeysAsEnum.SYNCSTATEOVERVIEW_SYNCHRONIZING);
                        userXamlType.AddEnumValue("SYSTRAYMENU_ABOUT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_ABOUT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_ACCOUNTS", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_ACCOUNTS);
                        userXamlType.AddEnumValue("SYSTRAYMENU_ADDREMOVEBOXES", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_ADDREMOVEBOXES);
                        userXamlType.AddEnumValue("SYSTRAYMENU_DRIVE_MOUNT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_MOUNT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_DRIVE_REGISTER", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_REGISTER);
                        userXamlType.AddEnumValue("SYSTRAYMENU_DRIVE_TITLE", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_TITLE);
                        userXamlType.AddEnumValue("SYSTRAYMENU_DRIVE_UNMOUNT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_UNMOUNT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_DRIVE_UNREGISTER", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_UNREGISTER);
                        userXamlType.AddEnumValue("SYSTRAYMENU_EXIT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_EXIT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_HIDEMAINWINDOW", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_HIDEMAINWINDOW);
                        userXamlType.AddEnumValue("SYSTRAYMENU_REMOVEUSERACCOUNT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_REMOVEUSERACCOUNT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_REPORT_TREE_IDS_AS_CSV", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_REPORT_TREE_IDS_AS_CSV);
                        userXamlType.AddEnumValue("SYSTRAYMENU_REPORTS", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_REPORTS);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_DE", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_DE);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_DEV", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_DEV);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_EN", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_EN);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_FOLLOWSYSTEM", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_FOLLOWSYSTEM);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_FR", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_FR);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_IT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_IT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_LANGUAGES_KEY", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_KEY);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_THEMES", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_THEMES_DARK", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_DARK);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_THEMES_FOLLOWSYSTEM", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_FOLLOWSYSTEM);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_THEMES_HIGHCONTRAST", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_HIGHCONTRAST);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SETTINGS_THEMES_LIGHT", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_LIGHT);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SHOWAPPSETTINGSWINDOW", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SHOWAPPSETTINGSWINDOW);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SHOWLOGINWINDOW", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SHOWLOGINWINDOW);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SHOWLOGOUTWINDOW", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SHOWLOGOUTWINDOW);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SHOWMAINWINDOW", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SHOWMAINWINDOW);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SYNC", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SYNC);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SYNC_CANCELSYNC", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SYNC_CANCELSYNC);
                        userXamlType.AddEnumValue("SYSTRAYMENU_SYNC_STARTSYNC", global::Drabevex.L10N.TranslationKeysAsEnum.SYSTRAYMENU_SYNC_STARTSYNC);
                        userXamlType.AddEnumValue("TRAYICON_TOOLTIP", global::Drabevex.L10N.TranslationKeysAsEnum.TRAYICON_TOOLTIP);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_DATAROOM", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_DATAROOM);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_FILE", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_FILE);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_FOLDER", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_FOLDER);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_NOTE", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_NOTE);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_PRIVACYBOX", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_PRIVACYBOX);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_TEMPORARYBOX", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_TEMPORARYBOX);
                        userXamlType.AddEnumValue("WINEXPLORER_IDGARDTYPE_UNKNOWN", global::Drabevex.L10N.TranslationKeysAsEnum.WINEXPLORER_IDGARDTYPE_UNKNOWN);
                        userXamlType.AddEnumValue("WINDOWBUTTON_TITLE_CLOSE", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWBUTTON_TITLE_CLOSE);
                        userXamlType.AddEnumValue("WINDOWBUTTON_TITLE_SAVE", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWBUTTON_TITLE_SAVE);
                        userXamlType.AddEnumValue("WINDOWTITLE_ABOUT", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_ABOUT);
                        userXamlType.AddEnumValue("WINDOWTITLE_ACTIVITIES", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_ACTIVITIES);
                        userXamlType.AddEnumValue("WINDOWTITLE_BOXSELECTION", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_BOXSELECTION);
                        userXamlType.AddEnumValue("WINDOWTITLE_LOGIN", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_LOGIN);
                        userXamlType.AddEnumValue("WINDOWTITLE_NEWAPPVERSION", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_NEWAPPVERSION);
                        userXamlType.AddEnumValue("WINDOWTITLE_OVERVIEW", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_OVERVIEW);
                        userXamlType.AddEnumValue("WINDOWTITLE_SETTINGS", global::Drabevex.L10N.TranslationKeysAsEnum.WINDOWTITLE_SETTINGS);
                        xamlType = userXamlType;
                        break;
                    }
                case 32: // Drabevex.Contracts.Enums.DesignTimeValueMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_32_DesignTimeValueMode;
                        userXamlType.AddEnumValue("Normal", global::Drabevex.Contracts.Enums.DesignTimeValueMode.Normal);
                        userXamlType.AddEnumValue("EnforceKey", global::Drabevex.Contracts.Enums.DesignTimeValueMode.EnforceKey);
                        userXamlType.AddEnumValue("EnforceLanguage", global::Drabevex.Contracts.Enums.DesignTimeValueMode.EnforceLanguage);
                        xamlType = userXamlType;
                        break;
                    }
                case 33: // Drabevex.Contracts.Enums.CultureInfoKey
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_33_CultureInfoKey;
                        userXamlType.AddEnumValue("ShowDevEnglish", global::Drabevex.Contracts.Enums.CultureInfoKey.ShowDevEnglish);
                        userXamlType.AddEnumValue("ShowKey", global::Drabevex.Contracts.Enums.CultureInfoKey.ShowKey);
                        userXamlType.AddEnumValue("FollowSystem", global::Drabevex.Contracts.Enums.CultureInfoKey.FollowSystem);
                        userXamlType.AddEnumValue("EN", global::Drabevex.Contracts.Enums.CultureInfoKey.EN);
                        userXamlType.AddEnumValue("DE", global::Drabevex.Contracts.Enums.CultureInfoKey.DE);
                        userXamlType.AddEnumValue("FR", global::Drabevex.Contracts.Enums.CultureInfoKey.FR);
                        userXamlType.AddEnumValue("IT", global::Drabevex.Contracts.Enums.CultureInfoKey.IT);
                        xamlType = userXamlType;
                        break;
                    }
                case 34: // Drabevex.Ui.UserControls.TrayIconControl
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userXamlType.StaticInitializer = StaticInitializer_34_TrayIconControl;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 35: // Drabevex.Ui.UserControls.TrayIconViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_35_TrayIconViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 36: // Drabevex.Ui.Views.BaseWindow
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                        userXamlType.StaticInitializer = StaticInitializer_36_BaseWindow;
                        userXamlType.AddMemberName("DefaultWidth");
                        userXamlType.AddMemberName("DefaultHeight");
                        userXamlType.AddMemberName("CollapsedHeight");
                        userXamlType.AddMemberName("StartPosition");
                        userXamlType.AddMemberName("BaseMainContainer");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 37:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 38:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 39: // Drabevex.Contracts.Enums.WindowPosition
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_39_WindowPosition;
                        userXamlType.AddEnumValue("Default", global::Drabevex.Contracts.Enums.WindowPosition.Default);
                        userXamlType.AddEnumValue("BottomRightOnPrimaryDisplay", global::Drabevex.Contracts.Enums.WindowPosition.BottomRightOnPrimaryDisplay);
                        userXamlType.AddEnumValue("MiddleCenterOnPrimaryDisplay", global::Drabevex.Contracts.Enums.WindowPosition.MiddleCenterOnPrimaryDisplay);
                        xamlType = userXamlType;
                        break;
                    }
                case 40:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 41: // Microsoft.UI.Xaml.Controls.TabView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userXamlType.Activator = Activate_41_TabView;
                        userXamlType.StaticInitializer = StaticInitializer_41_TabView;
                        userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.TabView.TabItems");
                        userXamlType.AddMemberName("TabItems");
                        userXamlType.AddMemberName("AddTabButtonCommand");
                        userXamlType.AddMemberName("AddTabButtonCommandParameter");
                        userXamlType.AddMemberName("AllowDropTabs");
                        userXamlType.AddMemberName("CanDragTabs");
                        userXamlType.AddMemberName("CanReorderTabs");
                        userXamlType.AddMemberName("CanTearOutTabs");
                        userXamlType.AddMemberName("CloseButtonOverlayMode");
                        userXamlType.AddMemberName("IsAddTabButtonVisible");
                        userXamlType.AddMemberName("SelectedIndex");
                        userXamlType.AddMemberName("SelectedItem");
                        userXamlType.AddMemberName("TabItemTemplate");
                        userXamlType.AddMemberName("TabItemTemplateSelector");
                        userXamlType.AddMemberName("TabItemsSource");
                        userXamlType.AddMemberName("TabStripFooter");
                        userXamlType.AddMemberName("TabStripFooterTemplate");
                        userXamlType.AddMemberName("TabStripHeader");
                        userXamlType.AddMemberName("TabStripHeaderTemplate");
                        userXamlType.AddMemberName("TabWidthMode");
                        xamlType = userXamlType;
                        break;
                    }
                case 42:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 43: // System.Collections.Generic.IList`1<Object>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_43_IList;
                        userXamlType.CollectionAdd = VectorAdd_43_IList;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 44: // Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_44_TabViewCloseButtonOverlayMode;
                        userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.Auto);
                        userXamlType.AddEnumValue("OnPointerOver", global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.OnPointerOver);
                        userXamlType.AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.Always);
                        xamlType = userXamlType;
                        break;
                    }
                case 45:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 46:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 47: // Microsoft.UI.Xaml.Controls.TabViewWidthMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_47_TabViewWidthMode;
                        userXamlType.AddEnumValue("Equal", global::Microsoft.UI.Xaml.Controls.TabViewWidthMode.Equal);
                        userXamlType.AddEnumValue("SizeToContent", global::Microsoft.UI.Xaml.Controls.TabViewWidthMode.SizeToContent);
                        userXamlType.AddEnumValue("Compact", global::Microsoft.UI.Xaml.Controls.TabViewWidthMode.Compact);
                        xamlType = userXamlType;
                        break;
                    }
                case 48: // Microsoft.UI.Xaml.Controls.TabViewItem
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListViewItem"));
                        userXamlType.Activator = Activate_48_TabViewItem;
                        userXamlType.StaticInitializer = StaticInitializer_48_TabViewItem;
                        userXamlType.AddMemberName("Header");
                        userXamlType.AddMemberName("HeaderTemplate");
                        userXamlType.AddMemberName("IconSource");
                        userXamlType.AddMemberName("IsClosable");
                        userXamlType.AddMemberName("TabViewTemplateSettings");
                        xamlType = userXamlType;
                        break;
                    }
                case 49:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 50:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 51:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 52: // Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userXamlType.StaticInitializer = StaticInitializer_52_TabViewItemTemplateSettings;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 53: // Drabevex.Ui.Views.AboutView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_53_AboutView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 54: // Drabevex.Ui.ViewModels.AboutViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_54_AboutViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 55: // Drabevex.Ui.ValueConverters.DebuggerAttachedToVisibilityConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_55_DebuggerAttachedToVisibilityConverter;
                        userXamlType.StaticInitializer = StaticInitializer_55_DebuggerAttachedToVisibilityConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 56: // Drabevex.Ui.ValueConverters.DrawingColorToBrushConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_56_DrawingColorToBrushConverter;
                        userXamlType.StaticInitializer = StaticInitializer_56_DrawingColorToBrushConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 57: // Drabevex.Ui.ValueConverters.FileExtensionToSvgImageConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_57_FileExtensionToSvgImageConverter;
                        userXamlType.StaticInitializer = StaticInitializer_57_FileExtensionToSvgImageConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 58: // WinUI.TableView.TableView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListView"));
                        userXamlType.Activator = Activate_58_TableView;
                        userXamlType.StaticInitializer = StaticInitializer_58_TableView;
                        userXamlType.AddMemberName("ItemsSource");
                        userXamlType.AddMemberName("IsReadOnly");
                        userXamlType.AddMemberName("AutoGenerateColumns");
                        userXamlType.AddMemberName("CornerButtonMode");
                        userXamlType.AddMemberName("ShowExportOptions");
                        userXamlType.AddMemberName("CanFilterColumns");
                        userXamlType.AddMemberName("Columns");
                        userXamlType.AddMemberName("CollectionView");
                        userXamlType.AddMemberName("SortDescriptions");
                        userXamlType.AddMemberName("FilterDescriptions");
                        userXamlType.AddMemberName("CurrentCellSlot");
                        userXamlType.AddMemberName("FilterHandler");
                        userXamlType.AddMemberName("IsFiltered");
                        userXamlType.AddMemberName("IsSorted");
                        userXamlType.AddMemberName("HeaderRowHeight");
                        userXamlType.AddMemberName("HeaderRowMaxHeight");
                        userXamlType.AddMemberName("HeaderRowMinHeight");
                        userXamlType.AddMemberName("RowHeight");
                        userXamlType.AddMemberName("RowMaxHeight");
                        userXamlType.AddMemberName("RowMinHeight");
                        userXamlType.AddMemberName("SelectionMode");
                        userXamlType.AddMemberName("CanResizeColumns");
                        userXamlType.AddMemberName("CanSortColumns");
                        userXamlType.AddMemberName("MinColumnWidth");
                        userXamlType.AddMemberName("MaxColumnWidth");
                        userXamlType.AddMemberName("SelectionUnit");
                        userXamlType.AddMemberName("HeaderGridLinesVisibility");
                        userXamlType.AddMemberName("GridLinesVisibility");
                        userXamlType.AddMemberName("VerticalGridLinesStrokeThickness");
                        userXamlType.AddMemberName("HorizontalGridLinesStrokeThickness");
                        userXamlType.AddMemberName("VerticalGridLinesStroke");
                        userXamlType.AddMemberName("HorizontalGridLinesStroke");
                        userXamlType.AddMemberName("AlternateRowBackground");
                        userXamlType.AddMemberName("AlternateRowForeground");
                        userXamlType.AddMemberName("RowContextFlyout");
                        userXamlType.AddMemberName("CellContextFlyout");
                        userXamlType.AddMemberName("ColumnHeaderStyle");
                        userXamlType.AddMemberName("CellStyle");
                        xamlType = userXamlType;
                        break;
                    }
                case 59:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 60:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 61: // System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_61_IList;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 62: // WinUI.TableView.TableViewCornerButtonMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_62_TableViewCornerButtonMode;
                        userXamlType.AddEnumValue("None", global::WinUI.TableView.TableViewCornerButtonMode.None);
                        userXamlType.AddEnumValue("SelectAll", global::WinUI.TableView.TableViewCornerButtonMode.SelectAll);
                        userXamlType.AddEnumValue("Options", global::WinUI.TableView.TableViewCornerButtonMode.Options);
                        xamlType = userXamlType;
                        break;
                    }
                case 63: // WinUI.TableView.TableViewColumnsCollection
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.ObservableCollection`1<WinUI.TableView.TableViewColumn>"));
                        userXamlType.StaticInitializer = StaticInitializer_63_TableViewColumnsCollection;
                        userXamlType.CollectionAdd = VectorAdd_63_TableViewColumnsCollection;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 64: // System.Collections.ObjectModel.ObservableCollection`1<WinUI.TableView.TableViewColumn>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<WinUI.TableView.TableViewColumn>"));
                        userXamlType.Activator = Activate_64_ObservableCollection;
                        userXamlType.StaticInitializer = StaticInitializer_64_ObservableCollection;
                        userXamlType.CollectionAdd = VectorAdd_64_ObservableCollection;
                        xamlType = userXamlType;
                        break;
                    }
                case 65: // System.Collections.ObjectModel.Collection`1<WinUI.TableView.TableViewColumn>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_65_Collection;
                        userXamlType.StaticInitializer = StaticInitializer_65_Collection;
                        userXamlType.CollectionAdd = VectorAdd_65_Collection;
                        xamlType = userXamlType;
                        break;
                    }
                case 66: // WinUI.TableView.TableViewColumn
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userXamlType.StaticInitializer = StaticInitializer_66_TableViewColumn;
                        userXamlType.AddMemberName("Header");
                        userXamlType.AddMemberName("Width");
                        userXamlType.AddMemberName("MinWidth");
                        userXamlType.AddMemberName("MaxWidth");
                        userXamlType.AddMemberName("ActualWidth");
                        userXamlType.AddMemberName("CanResize");
                        userXamlType.AddMemberName("IsReadOnly");
                        userXamlType.AddMemberName("HeaderStyle");
                        userXamlType.AddMemberName("CellStyle");
                        userXamlType.AddMemberName("HeaderControl");
                        userXamlType.AddMemberName("Visibility");
                        userXamlType.AddMemberName("Tag");
                        userXamlType.AddMemberName("CanSort");
                        userXamlType.AddMemberName("CanFilter");
                        userXamlType.AddMemberName("Order");
                        userXamlType.AddMemberName("IsAutoGenerated");
                        userXamlType.AddMemberName("UseSingleElement");
                        userXamlType.AddMemberName("SortDirection");
                        userXamlType.AddMemberName("IsFiltered");
                        xamlType = userXamlType;
                        break;
                    }
                case 67: // Microsoft.UI.Xaml.GridLength
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.StaticInitializer = StaticInitializer_67_GridLength;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 68: // System.Nullable`1<Double>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.SetBoxedType(GetXamlTypeByName("Double"));
                        userXamlType.BoxInstance = userXamlType.BoxType<double>;
                        userXamlType.StaticInitializer = StaticInitializer_68_Nullable;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 69:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 70: // WinUI.TableView.TableViewColumnHeader
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                        userXamlType.StaticInitializer = StaticInitializer_70_TableViewColumnHeader;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 71:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 72: // System.Nullable`1<Int32>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.SetBoxedType(GetXamlTypeByName("Int32"));
                        userXamlType.BoxInstance = userXamlType.BoxType<int>;
                        userXamlType.StaticInitializer = StaticInitializer_72_Nullable;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 73: // System.Nullable`1<WinUI.TableView.SortDirection>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.SetBoxedType(GetXamlTypeByName("WinUI.TableView.SortDirection"));
                        userXamlType.BoxInstance = userXamlType.BoxType<global::WinUI.TableView.SortDirection>;
                        userXamlType.StaticInitializer = StaticInitializer_73_Nullable;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 74: // WinUI.TableView.SortDirection
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_74_SortDirection;
                        userXamlType.AddEnumValue("Ascending", global::WinUI.TableView.SortDirection.Ascending);
                        userXamlType.AddEnumValue("Descending", global::WinUI.TableView.SortDirection.Descending);
                        xamlType = userXamlType;
                        break;
                    }
                case 75:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 76: // System.Collections.Generic.IList`1<WinUI.TableView.SortDescription>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_76_IList;
                        userXamlType.CollectionAdd = VectorAdd_76_IList;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 77: // WinUI.TableView.SortDescription
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_77_SortDescription;
                        userXamlType.AddMemberName("PropertyName");
                        userXamlType.AddMemberName("Direction");
                        userXamlType.AddMemberName("Comparer");
                        userXamlType.AddMemberName("ValueDelegate");
                        xamlType = userXamlType;
                        break;
                    }
                case 78: // System.Collections.Generic.IComparer`1<Object>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_78_IComparer;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 79: // System.Func`2<Object,Object>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.MulticastDelegate"));
                        userXamlType.StaticInitializer = StaticInitializer_79_Func;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 80: // System.MulticastDelegate
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Delegate"));
                        userXamlType.StaticInitializer = StaticInitializer_80_MulticastDelegate;
                        xamlType = userXamlType;
                        break;
                    }
                case 81: // System.Delegate
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_81_Delegate;
                        xamlType = userXamlType;
                        break;
                    }
                case 82: // System.Collections.Generic.IList`1<WinUI.TableView.FilterDescription>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_82_IList;
                        userXamlType.CollectionAdd = VectorAdd_82_IList;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 83: // WinUI.TableView.FilterDescription
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_83_FilterDescription;
                        userXamlType.AddMemberName("PropertyName");
                        userXamlType.AddMemberName("Predicate");
                        xamlType = userXamlType;
                        break;
                    }
                case 84: // System.Predicate`1<Object>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.MulticastDelegate"));
                        userXamlType.StaticInitializer = StaticInitializer_84_Predicate;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 85: // System.Nullable`1<WinUI.TableView.TableViewCellSlot>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.SetBoxedType(GetXamlTypeByName("WinUI.TableView.TableViewCellSlot"));
                        userXamlType.BoxInstance = userXamlType.BoxType<global::WinUI.TableView.TableViewCellSlot>;
                        userXamlType.StaticInitializer = StaticInitializer_85_Nullable;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 86: // WinUI.TableView.TableViewCellSlot
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                        userXamlType.StaticInitializer = StaticInitializer_86_TableViewCellSlot;
                        xamlType = userXamlType;
                        break;
                    }
                case 87: // WinUI.TableView.IColumnFilterHandler
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_87_IColumnFilterHandler;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 88:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 89: // WinUI.TableView.TableViewSelectionUnit
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_89_TableViewSelectionUnit;
                        userXamlType.AddEnumValue("CellOrRow", global::WinUI.TableView.TableViewSelectionUnit.CellOrRow);
                        userXamlType.AddEnumValue("Cell", global::WinUI.TableView.TableViewSelectionUnit.Cell);
                        userXamlType.AddEnumValue("Row", global::WinUI.TableView.TableViewSelectionUnit.Row);
                        xamlType = userXamlType;
                        break;
                    }
                case 90: // WinUI.TableView.TableViewGridLinesVisibility
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_90_TableViewGridLinesVisibility;
                        userXamlType.AddEnumValue("All", global::WinUI.TableView.TableViewGridLinesVisibility.All);
                        userXamlType.AddEnumValue("Horizontal", global::WinUI.TableView.TableViewGridLinesVisibility.Horizontal);
                        userXamlType.AddEnumValue("None", global::WinUI.TableView.TableViewGridLinesVisibility.None);
                        userXamlType.AddEnumValue("Vertical", global::WinUI.TableView.TableViewGridLinesVisibility.Vertical);
                        xamlType = userXamlType;
                        break;
                    }
                case 91:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 92: // WinUI.TableView.TableViewTextColumn
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("WinUI.TableView.TableViewBoundColumn"));
                        userXamlType.Activator = Activate_92_TableViewTextColumn;
                        userXamlType.StaticInitializer = StaticInitializer_92_TableViewTextColumn;
                        xamlType = userXamlType;
                        break;
                    }
                case 93: // WinUI.TableView.TableViewBoundColumn
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("WinUI.TableView.TableViewColumn"));
                        userXamlType.StaticInitializer = StaticInitializer_93_TableViewBoundColumn;
                        userXamlType.AddMemberName("Binding");
                        userXamlType.AddMemberName("ElementStyle");
                        userXamlType.AddMemberName("EditingElementStyle");
                        xamlType = userXamlType;
                        break;
                    }
                case 94:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 95: // Drabevex.Ui.Views.AppActivitiesView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_95_AppActivitiesView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 96: // Drabevex.Ui.ViewModels.AppActivitiesViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_96_AppActivitiesViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 97: // Drabevex.Ui.ValueConverters.BoxBehaviourToDisplayNameConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_97_BoxBehaviourToDisplayNameConverter;
                        userXamlType.StaticInitializer = StaticInitializer_97_BoxBehaviourToDisplayNameConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 98: // Microsoft.UI.Xaml.Controls.NumberBox
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userXamlType.Activator = Activate_98_NumberBox;
                        userXamlType.StaticInitializer = StaticInitializer_98_NumberBox;
                        userXamlType.AddMemberName("SmallChange");
                        userXamlType.AddMemberName("LargeChange");
                        userXamlType.AddMemberName("SpinButtonPlacementMode");
                        userXamlType.AddMemberName("Minimum");
                        userXamlType.AddMemberName("Maximum");
                        userXamlType.AddMemberName("Value");
                        userXamlType.AddMemberName("PlaceholderText");
                        userXamlType.AddMemberName("Header");
                        userXamlType.AddMemberName("AcceptsExpression");
                        userXamlType.AddMemberName("Description");
                        userXamlType.AddMemberName("HeaderTemplate");
                        userXamlType.AddMemberName("IsWrapEnabled");
                        userXamlType.AddMemberName("NumberFormatter");
                        userXamlType.AddMemberName("PreventKeyboardDisplayOnProgrammaticFocus");
                        userXamlType.AddMemberName("SelectionFlyout");
                        userXamlType.AddMemberName("SelectionHighlightColor");
                        userXamlType.AddMemberName("Text");
                        userXamlType.AddMemberName("TextReadingOrder");
                        userXamlType.AddMemberName("ValidationMode");
                        xamlType = userXamlType;
                        break;
                    }
                case 99: // Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_99_NumberBoxSpinButtonPlacementMode;
                        userXamlType.AddEnumValue("Hidden", global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Hidden);
                        userXamlType.AddEnumValue("Compact", global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Compact);
                        userXamlType.AddEnumValue("Inline", global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Inline);
                        xamlType = userXamlType;
                        break;
                    }
                case 100: // Windows.Globalization.NumberFormatting.INumberFormatter2
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_100_INumberFormatter2;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 101:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 102:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 103: // Microsoft.UI.Xaml.Controls.NumberBoxValidationMode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_103_NumberBoxValidationMode;
                        userXamlType.AddEnumValue("InvalidInputOverwritten", global::Microsoft.UI.Xaml.Controls.NumberBoxValidationMode.InvalidInputOverwritten);
                        userXamlType.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.NumberBoxValidationMode.Disabled);
                        xamlType = userXamlType;
                        break;
                    }
                case 104: // Drabevex.Ui.Views.AppSettingsView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_104_AppSettingsView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 105: // Drabevex.Ui.ViewModels.AppSettingsViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_105_AppSettingsViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 106: // Microsoft.UI.Xaml.Controls.ProgressRing
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userXamlType.Activator = Activate_106_ProgressRing;
                        userXamlType.StaticInitializer = StaticInitializer_106_ProgressRing;
                        userXamlType.AddMemberName("IsActive");
                        userXamlType.AddMemberName("IsIndeterminate");
                        userXamlType.AddMemberName("Maximum");
                        userXamlType.AddMemberName("Minimum");
                        userXamlType.AddMemberName("TemplateSettings");
                        userXamlType.AddMemberName("Value");
                        xamlType = userXamlType;
                        break;
                    }
                case 107: // Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userXamlType.StaticInitializer = StaticInitializer_107_ProgressRingTemplateSettings;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 108: // Drabevex.Ui.Views.DialogView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_108_DialogView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 109: // Drabevex.Ui.ViewModels.DialogViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_109_DialogViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 110: // Drabevex.Ui.ValueConverters.ReadOnlyToTextAlignmentConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_110_ReadOnlyToTextAlignmentConverter;
                        userXamlType.StaticInitializer = StaticInitializer_110_ReadOnlyToTextAlignmentConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 111: // Drabevex.Ui.ValueConverters.StringNullOrEmptyToSelectedConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_111_StringNullOrEmptyToSelectedConverter;
                        userXamlType.StaticInitializer = StaticInitializer_111_StringNullOrEmptyToSelectedConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 112: // Drabevex.Ui.ValueConverters.LoginValidationTypeToSelectedTabIndexConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_112_LoginValidationTypeToSelectedTabIndexConverter;
                        userXamlType.StaticInitializer = StaticInitializer_112_LoginValidationTypeToSelectedTabIndexConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 113: // Drabevex.Ui.ValueConverters.BooleanToPasswordRevealModeConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_113_BooleanToPasswordRevealModeConverter;
                        userXamlType.StaticInitializer = StaticInitializer_113_BooleanToPasswordRevealModeConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 114: // Drabevex.Ui.Views.LoginView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_114_LoginView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 115: // Drabevex.Ui.ViewModels.LoginViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_115_LoginViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 116: // Microsoft.UI.Xaml.Controls.MicaBackdrop
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Media.SystemBackdrop"));
                        userXamlType.Activator = Activate_116_MicaBackdrop;
                        userXamlType.StaticInitializer = StaticInitializer_116_MicaBackdrop;
                        userXamlType.AddMemberName("Kind");
                        xamlType = userXamlType;
                        break;
                    }
                case 117:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 118: // Microsoft.UI.Composition.SystemBackdrops.MicaKind
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_118_MicaKind;
                        userXamlType.AddEnumValue("Base", global::Microsoft.UI.Composition.SystemBackdrops.MicaKind.Base);
                        userXamlType.AddEnumValue("BaseAlt", global::Microsoft.UI.Composition.SystemBackdrops.MicaKind.BaseAlt);
                        xamlType = userXamlType;
                        break;
                    }
                case 119: // Microsoft.UI.Xaml.Controls.InfoBar
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userXamlType.Activator = Activate_119_InfoBar;
                        userXamlType.StaticInitializer = StaticInitializer_119_InfoBar;
                        userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.InfoBar.Content");
                        userXamlType.AddMemberName("Content");
                        userXamlType.AddMemberName("IsOpen");
                        userXamlType.AddMemberName("IsClosable");
                        userXamlType.AddMemberName("Title");
                        userXamlType.AddMemberName("ActionButton");
                        userXamlType.AddMemberName("CloseButtonCommand");
                        userXamlType.AddMemberName("CloseButtonCommandParameter");
                        userXamlType.AddMemberName("CloseButtonStyle");
                        userXamlType.AddMemberName("ContentTemplate");
                        userXamlType.AddMemberName("IconSource");
                        userXamlType.AddMemberName("IsIconVisible");
                        userXamlType.AddMemberName("Message");
                        userXamlType.AddMemberName("Severity");
                        userXamlType.AddMemberName("TemplateSettings");
                        xamlType = userXamlType;
                        break;
                    }
                case 120:
                    {
                        xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                        break;
                    }
                case 121: // Microsoft.UI.Xaml.Controls.InfoBarSeverity
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                        userXamlType.StaticInitializer = StaticInitializer_121_InfoBarSeverity;
                        userXamlType.AddEnumValue("Informational", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Informational);
                        userXamlType.AddEnumValue("Success", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
                        userXamlType.AddEnumValue("Warning", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
                        userXamlType.AddEnumValue("Error", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
                        xamlType = userXamlType;
                        break;
                    }
                case 122: // Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userXamlType.StaticInitializer = StaticInitializer_122_InfoBarTemplateSettings;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
                case 123: // Drabevex.Ui.Views.NewAppVersionAvailableView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_123_NewAppVersionAvailableView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 124: // Drabevex.Ui.ViewModels.NewAppVersionAvailableViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_124_NewAppVersionAvailableViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 125: // WinUI.TableView.TableViewCheckBoxColumn
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("WinUI.TableView.TableViewBoundColumn"));
                        userXamlType.Activator = Activate_125_TableViewCheckBoxColumn;
                        userXamlType.StaticInitializer = StaticInitializer_125_TableViewCheckBoxColumn;
                        xamlType = userXamlType;
                        break;
                    }
                case 126: // WinUI.TableView.TableViewTemplateColumn
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("WinUI.TableView.TableViewColumn"));
                        userXamlType.Activator = Activate_126_TableViewTemplateColumn;
                        userXamlType.StaticInitializer = StaticInitializer_126_TableViewTemplateColumn;
                        userXamlType.AddMemberName("CellTemplate");
                        userXamlType.AddMemberName("CellTemplateSelector");
                        userXamlType.AddMemberName("EditingTemplate");
                        userXamlType.AddMemberName("EditingTemplateSelector");
                        xamlType = userXamlType;
                        break;
                    }
                case 127: // Drabevex.Ui.Views.SelectBoxesView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_127_SelectBoxesView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 128: // Drabevex.Ui.ViewModels.SelectBoxesViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_128_SelectBoxesViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 129: // Drabevex.Ui.Views.SplashScreenView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                        userXamlType.StaticInitializer = StaticInitializer_129_SplashScreenView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 130: // Drabevex.Ui.ViewModels.SplashScreenViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_130_SplashScreenViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 131: // Drabevex.Ui.ValueConverters.AppStateToBusyConverter
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.Activator = Activate_131_AppStateToBusyConverter;
                        userXamlType.StaticInitializer = StaticInitializer_131_AppStateToBusyConverter;
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 132: // Drabevex.Ui.Views.SyncOverviewView
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow"));
                        userXamlType.StaticInitializer = StaticInitializer_132_SyncOverviewView;
                        userXamlType.AddMemberName("ViewModel");
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 133: // Drabevex.Ui.ViewModels.SyncOverviewViewModel
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                        userXamlType.StaticInitializer = StaticInitializer_133_SyncOverviewViewModel;
                        userXamlType.SetIsReturnTypeStub();
                        userXamlType.SetIsLocalType();
                        xamlType = userXamlType;
                        break;
                    }
                case 134: // Microsoft.UI.Xaml.Controls.TreeViewNode
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userXamlType.Activator = Activate_134_TreeViewNode;
                        userXamlType.StaticInitializer = StaticInitializer_134_TreeViewNode;
                        userXamlType.AddMemberName("Children");
                        userXamlType.AddMemberName("Content");
                        userXamlType.AddMemberName("Depth");
                        userXamlType.AddMemberName("HasChildren");
                        userXamlType.AddMemberName("HasUnrealizedChildren");
                        userXamlType.AddMemberName("IsExpanded");
                        userXamlType.AddMemberName("Parent");
                        userXamlType.SetIsBindable();
                        xamlType = userXamlType;
                        break;
                    }
                case 135: // System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>
                    {
                        var userXamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null);
                        userXamlType.StaticInitializer = StaticInitializer_135_IList;
                        userXamlType.CollectionAdd = VectorAdd_135_IList;
                        userXamlType.SetIsReturnTypeStub();
                        xamlType = userXamlType;
                        break;
                    }
            }
            return xamlType;
        }
    }
}
