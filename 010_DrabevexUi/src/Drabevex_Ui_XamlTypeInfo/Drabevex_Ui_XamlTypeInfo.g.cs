using System;
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Media.Media3D;

using global::Drabevex.Ui.Controls;
using global::Microsoft.UI.Xaml;
using global::Microsoft.UI.Xaml.Controls;
using global::Microsoft.UI.Xaml.Controls.Primitives;
using global::Microsoft.UI.Xaml.Data;
using global::Microsoft.UI.Xaml.Media;
using global::Microsoft.UI.Xaml.Media.Animation;
using global::System;
using global::System.Diagnostics;
using global::System.Net;
using global::Windows.UI.ViewManagement;
using global::Microsoft.UI.Xaml.Markup;
using global::System.Collections.Generic;
using global::Drabevex.Ui.ViewModels;
using global::Drabevex.Ui.MarkupExtensions;
using global::Drabevex.Contracts.Enums;

namespace Drabevex.Ui.Drabevex_Ui_XamlTypeInfo
{
    partial class XamlTypeInfoProvider
    {

        private Microsoft.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            XamlMember xamlMember = null;
            switch (longMemberName)
            {

                case "Drabevex.Ui.Controls.StateSymbol.SymbolSquareSize": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolSquareSize", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_0_StateSymbol_SymbolSquareSize;
                    xamlMember.Setter = set_0_StateSymbol_SymbolSquareSize;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolFontSize": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolFontSize", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_1_StateSymbol_SymbolFontSize;
                    xamlMember.Setter = set_1_StateSymbol_SymbolFontSize;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolBackgroundColor": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolBackgroundColor", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_2_StateSymbol_SymbolBackgroundColor;
                    xamlMember.Setter = set_2_StateSymbol_SymbolBackgroundColor;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolForegroundColor": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolForegroundColor", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_3_StateSymbol_SymbolForegroundColor;
                    xamlMember.Setter = set_3_StateSymbol_SymbolForegroundColor;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolGlyph": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolGlyph", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_4_StateSymbol_SymbolGlyph;
                    xamlMember.Setter = set_4_StateSymbol_SymbolGlyph;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolRotationAngle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolRotationAngle", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_5_StateSymbol_SymbolRotationAngle;
                    xamlMember.Setter = set_5_StateSymbol_SymbolRotationAngle;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolRotationCenterX": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolRotationCenterX", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_6_StateSymbol_SymbolRotationCenterX;
                    xamlMember.Setter = set_6_StateSymbol_SymbolRotationCenterX;
                    break;
                }

                case "Drabevex.Ui.Controls.StateSymbol.SymbolRotationCenterY": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.StateSymbol");
                    xamlMember = new XamlMember(this, "SymbolRotationCenterY", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_7_StateSymbol_SymbolRotationCenterY;
                    xamlMember.Setter = set_7_StateSymbol_SymbolRotationCenterY;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.SymbolBackgroundColor": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "SymbolBackgroundColor", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_8_ListViewItemWithSymbol_SymbolBackgroundColor;
                    xamlMember.Setter = set_8_ListViewItemWithSymbol_SymbolBackgroundColor;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.SymbolForegroundColor": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "SymbolForegroundColor", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_9_ListViewItemWithSymbol_SymbolForegroundColor;
                    xamlMember.Setter = set_9_ListViewItemWithSymbol_SymbolForegroundColor;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.SymbolGlyph": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "SymbolGlyph", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_10_ListViewItemWithSymbol_SymbolGlyph;
                    xamlMember.Setter = set_10_ListViewItemWithSymbol_SymbolGlyph;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.DetailsHeader": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "DetailsHeader", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_11_ListViewItemWithSymbol_DetailsHeader;
                    xamlMember.Setter = set_11_ListViewItemWithSymbol_DetailsHeader;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.DetailsText": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "DetailsText", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_12_ListViewItemWithSymbol_DetailsText;
                    xamlMember.Setter = set_12_ListViewItemWithSymbol_DetailsText;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.SymbolRotationAngle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "SymbolRotationAngle", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_13_ListViewItemWithSymbol_SymbolRotationAngle;
                    xamlMember.Setter = set_13_ListViewItemWithSymbol_SymbolRotationAngle;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.SymbolRotationCenterX": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "SymbolRotationCenterX", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_14_ListViewItemWithSymbol_SymbolRotationCenterX;
                    xamlMember.Setter = set_14_ListViewItemWithSymbol_SymbolRotationCenterX;
                    break;
                }

                case "Drabevex.Ui.Controls.ListViewItemWithSymbol.SymbolRotationCenterY": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.ListViewItemWithSymbol");
                    xamlMember = new XamlMember(this, "SymbolRotationCenterY", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_15_ListViewItemWithSymbol_SymbolRotationCenterY;
                    xamlMember.Setter = set_15_ListViewItemWithSymbol_SymbolRotationCenterY;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.ContextMenuMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "ContextMenuMode", "H.NotifyIcon.ContextMenuMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_16_TaskbarIcon_ContextMenuMode;
                    xamlMember.Setter = set_16_TaskbarIcon_ContextMenuMode;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.NoLeftClickDelay": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "NoLeftClickDelay", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_17_TaskbarIcon_NoLeftClickDelay;
                    xamlMember.Setter = set_17_TaskbarIcon_NoLeftClickDelay;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.LeftClickCommand": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "LeftClickCommand", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_18_TaskbarIcon_LeftClickCommand;
                    xamlMember.Setter = set_18_TaskbarIcon_LeftClickCommand;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.DoubleClickCommand": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "DoubleClickCommand", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_19_TaskbarIcon_DoubleClickCommand;
                    xamlMember.Setter = set_19_TaskbarIcon_DoubleClickCommand;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.TrayIcon": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "TrayIcon", "H.NotifyIcon.Core.TrayIcon");
                    xamlMember.Getter = get_20_TaskbarIcon_TrayIcon;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.IsCreated": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "IsCreated", "Boolean");
                    xamlMember.Getter = get_21_TaskbarIcon_IsCreated;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.IsDisposed": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "IsDisposed", "Boolean");
                    xamlMember.Getter = get_22_TaskbarIcon_IsDisposed;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.SupportsCustomToolTips": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "SupportsCustomToolTips", "Boolean");
                    xamlMember.Getter = get_23_TaskbarIcon_SupportsCustomToolTips;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.DoubleClickCommandParameter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "DoubleClickCommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_24_TaskbarIcon_DoubleClickCommandParameter;
                    xamlMember.Setter = set_24_TaskbarIcon_DoubleClickCommandParameter;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.LeftClickCommandParameter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "LeftClickCommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_25_TaskbarIcon_LeftClickCommandParameter;
                    xamlMember.Setter = set_25_TaskbarIcon_LeftClickCommandParameter;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.RightClickCommand": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "RightClickCommand", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_26_TaskbarIcon_RightClickCommand;
                    xamlMember.Setter = set_26_TaskbarIcon_RightClickCommand;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.RightClickCommandParameter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "RightClickCommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_27_TaskbarIcon_RightClickCommandParameter;
                    xamlMember.Setter = set_27_TaskbarIcon_RightClickCommandParameter;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.MiddleClickCommand": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "MiddleClickCommand", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_28_TaskbarIcon_MiddleClickCommand;
                    xamlMember.Setter = set_28_TaskbarIcon_MiddleClickCommand;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.MiddleClickCommandParameter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "MiddleClickCommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_29_TaskbarIcon_MiddleClickCommandParameter;
                    xamlMember.Setter = set_29_TaskbarIcon_MiddleClickCommandParameter;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.MenuActivation": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "MenuActivation", "H.NotifyIcon.Core.PopupActivationMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_30_TaskbarIcon_MenuActivation;
                    xamlMember.Setter = set_30_TaskbarIcon_MenuActivation;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.IconSource": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "IconSource", "Microsoft.UI.Xaml.Media.ImageSource");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_31_TaskbarIcon_IconSource;
                    xamlMember.Setter = set_31_TaskbarIcon_IconSource;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.PopupActivation": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "PopupActivation", "H.NotifyIcon.Core.PopupActivationMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_32_TaskbarIcon_PopupActivation;
                    xamlMember.Setter = set_32_TaskbarIcon_PopupActivation;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.TrayPopup": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "TrayPopup", "Microsoft.UI.Xaml.UIElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_33_TaskbarIcon_TrayPopup;
                    xamlMember.Setter = set_33_TaskbarIcon_TrayPopup;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.TrayPopupResolved": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "TrayPopupResolved", "Microsoft.UI.Xaml.Controls.Primitives.Popup");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_34_TaskbarIcon_TrayPopupResolved;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.PopupPlacement": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "PopupPlacement", "Microsoft.UI.Xaml.Controls.Primitives.PlacementMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_35_TaskbarIcon_PopupPlacement;
                    xamlMember.Setter = set_35_TaskbarIcon_PopupPlacement;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.PopupOffset": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "PopupOffset", "Microsoft.UI.Xaml.Thickness");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_36_TaskbarIcon_PopupOffset;
                    xamlMember.Setter = set_36_TaskbarIcon_PopupOffset;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.Id": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "Id", "Guid");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_37_TaskbarIcon_Id;
                    xamlMember.Setter = set_37_TaskbarIcon_Id;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.CustomName": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "CustomName", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_38_TaskbarIcon_CustomName;
                    xamlMember.Setter = set_38_TaskbarIcon_CustomName;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.Icon": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "Icon", "System.Drawing.Icon");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_39_TaskbarIcon_Icon;
                    xamlMember.Setter = set_39_TaskbarIcon_Icon;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.ToolTipText": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "ToolTipText", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_40_TaskbarIcon_ToolTipText;
                    xamlMember.Setter = set_40_TaskbarIcon_ToolTipText;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.TrayToolTip": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "TrayToolTip", "Microsoft.UI.Xaml.UIElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_41_TaskbarIcon_TrayToolTip;
                    xamlMember.Setter = set_41_TaskbarIcon_TrayToolTip;
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.TrayToolTipResolved": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "TrayToolTipResolved", "Microsoft.UI.Xaml.Controls.ToolTip");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_42_TaskbarIcon_TrayToolTipResolved;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "H.NotifyIcon.TaskbarIcon.ParentTaskbarIcon": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("H.NotifyIcon.TaskbarIcon");
                    xamlMember = new XamlMember(this, "ParentTaskbarIcon", "H.NotifyIcon.TaskbarIcon");
                    xamlMember.SetTargetTypeName("Microsoft.UI.Xaml.DependencyObject");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_43_TaskbarIcon_ParentTaskbarIcon;
                    xamlMember.Setter = set_43_TaskbarIcon_ParentTaskbarIcon;
                    break;
                }

                case "Drabevex.Ui.MarkupExtensions.L10NExtension.Key": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.MarkupExtensions.L10NExtension");
                    xamlMember = new XamlMember(this, "Key", "Drabevex.L10N.TranslationKeysAsEnum");
                    xamlMember.Getter = get_44_L10NExtension_Key;
                    xamlMember.Setter = set_44_L10NExtension_Key;
                    break;
                }

                case "Drabevex.Ui.MarkupExtensions.L10NExtension.DesignTimeMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.MarkupExtensions.L10NExtension");
                    xamlMember = new XamlMember(this, "DesignTimeMode", "Drabevex.Contracts.Enums.DesignTimeValueMode");
                    xamlMember.Getter = get_45_L10NExtension_DesignTimeMode;
                    xamlMember.Setter = set_45_L10NExtension_DesignTimeMode;
                    break;
                }

                case "Drabevex.Ui.MarkupExtensions.L10NExtension.DesignTimeLanguage": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.MarkupExtensions.L10NExtension");
                    xamlMember = new XamlMember(this, "DesignTimeLanguage", "Drabevex.Contracts.Enums.CultureInfoKey");
                    xamlMember.Getter = get_46_L10NExtension_DesignTimeLanguage;
                    xamlMember.Setter = set_46_L10NExtension_DesignTimeLanguage;
                    break;
                }

                case "Drabevex.Ui.Controls.TrayIconControl.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Controls.TrayIconControl");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.TrayIconViewModel");
                    xamlMember.Getter = get_47_TrayIconControl_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.BaseWindow.DefaultWidth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow");
                    xamlMember = new XamlMember(this, "DefaultWidth", "Int32");
                    xamlMember.Getter = get_48_BaseWindow_DefaultWidth;
                    xamlMember.Setter = set_48_BaseWindow_DefaultWidth;
                    break;
                }

                case "Drabevex.Ui.Views.BaseWindow.DefaultHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow");
                    xamlMember = new XamlMember(this, "DefaultHeight", "Int32");
                    xamlMember.Getter = get_49_BaseWindow_DefaultHeight;
                    xamlMember.Setter = set_49_BaseWindow_DefaultHeight;
                    break;
                }

                case "Drabevex.Ui.Views.BaseWindow.CollapsedHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow");
                    xamlMember = new XamlMember(this, "CollapsedHeight", "Int32");
                    xamlMember.Getter = get_50_BaseWindow_CollapsedHeight;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.BaseWindow.StartPosition": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow");
                    xamlMember = new XamlMember(this, "StartPosition", "Drabevex.Contracts.Enums.WindowPosition");
                    xamlMember.Getter = get_51_BaseWindow_StartPosition;
                    xamlMember.Setter = set_51_BaseWindow_StartPosition;
                    break;
                }

                case "Drabevex.Ui.Views.BaseWindow.BaseMainContainer": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.BaseWindow");
                    xamlMember = new XamlMember(this, "BaseMainContainer", "Microsoft.UI.Xaml.Controls.Panel");
                    xamlMember.Getter = get_52_BaseWindow_BaseMainContainer;
                    xamlMember.Setter = set_52_BaseWindow_BaseMainContainer;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabItems": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabItems", "System.Collections.Generic.IList`1<Object>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_53_TabView_TabItems;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.AddTabButtonCommand": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "AddTabButtonCommand", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_54_TabView_AddTabButtonCommand;
                    xamlMember.Setter = set_54_TabView_AddTabButtonCommand;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.AddTabButtonCommandParameter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "AddTabButtonCommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_55_TabView_AddTabButtonCommandParameter;
                    xamlMember.Setter = set_55_TabView_AddTabButtonCommandParameter;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.AllowDropTabs": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "AllowDropTabs", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_56_TabView_AllowDropTabs;
                    xamlMember.Setter = set_56_TabView_AllowDropTabs;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.CanDragTabs": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "CanDragTabs", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_57_TabView_CanDragTabs;
                    xamlMember.Setter = set_57_TabView_CanDragTabs;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.CanReorderTabs": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "CanReorderTabs", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_58_TabView_CanReorderTabs;
                    xamlMember.Setter = set_58_TabView_CanReorderTabs;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.CanTearOutTabs": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "CanTearOutTabs", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_59_TabView_CanTearOutTabs;
                    xamlMember.Setter = set_59_TabView_CanTearOutTabs;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.CloseButtonOverlayMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "CloseButtonOverlayMode", "Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_60_TabView_CloseButtonOverlayMode;
                    xamlMember.Setter = set_60_TabView_CloseButtonOverlayMode;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.IsAddTabButtonVisible": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "IsAddTabButtonVisible", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_61_TabView_IsAddTabButtonVisible;
                    xamlMember.Setter = set_61_TabView_IsAddTabButtonVisible;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.SelectedIndex": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "SelectedIndex", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_62_TabView_SelectedIndex;
                    xamlMember.Setter = set_62_TabView_SelectedIndex;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.SelectedItem": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "SelectedItem", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_63_TabView_SelectedItem;
                    xamlMember.Setter = set_63_TabView_SelectedItem;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabItemTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabItemTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_64_TabView_TabItemTemplate;
                    xamlMember.Setter = set_64_TabView_TabItemTemplate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabItemTemplateSelector": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabItemTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_65_TabView_TabItemTemplateSelector;
                    xamlMember.Setter = set_65_TabView_TabItemTemplateSelector;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabItemsSource": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabItemsSource", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_66_TabView_TabItemsSource;
                    xamlMember.Setter = set_66_TabView_TabItemsSource;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabStripFooter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabStripFooter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_67_TabView_TabStripFooter;
                    xamlMember.Setter = set_67_TabView_TabStripFooter;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabStripFooterTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabStripFooterTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_68_TabView_TabStripFooterTemplate;
                    xamlMember.Setter = set_68_TabView_TabStripFooterTemplate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabStripHeader": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabStripHeader", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_69_TabView_TabStripHeader;
                    xamlMember.Setter = set_69_TabView_TabStripHeader;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabStripHeaderTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabStripHeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_70_TabView_TabStripHeaderTemplate;
                    xamlMember.Setter = set_70_TabView_TabStripHeaderTemplate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabView.TabWidthMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabView");
                    xamlMember = new XamlMember(this, "TabWidthMode", "Microsoft.UI.Xaml.Controls.TabViewWidthMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_71_TabView_TabWidthMode;
                    xamlMember.Setter = set_71_TabView_TabWidthMode;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabViewItem.Header": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabViewItem");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_72_TabViewItem_Header;
                    xamlMember.Setter = set_72_TabViewItem_Header;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabViewItem.HeaderTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabViewItem");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_73_TabViewItem_HeaderTemplate;
                    xamlMember.Setter = set_73_TabViewItem_HeaderTemplate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabViewItem.IconSource": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabViewItem");
                    xamlMember = new XamlMember(this, "IconSource", "Microsoft.UI.Xaml.Controls.IconSource");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_74_TabViewItem_IconSource;
                    xamlMember.Setter = set_74_TabViewItem_IconSource;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabViewItem.IsClosable": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabViewItem");
                    xamlMember = new XamlMember(this, "IsClosable", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_75_TabViewItem_IsClosable;
                    xamlMember.Setter = set_75_TabViewItem_IsClosable;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TabViewItem.TabViewTemplateSettings": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TabViewItem");
                    xamlMember = new XamlMember(this, "TabViewTemplateSettings", "Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_76_TabViewItem_TabViewTemplateSettings;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.AboutView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.AboutView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.AboutViewModel");
                    xamlMember.Getter = get_77_AboutView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableView.ItemsSource": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "ItemsSource", "System.Collections.IList");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_78_TableView_ItemsSource;
                    xamlMember.Setter = set_78_TableView_ItemsSource;
                    break;
                }

                case "WinUI.TableView.TableView.IsReadOnly": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "IsReadOnly", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_79_TableView_IsReadOnly;
                    xamlMember.Setter = set_79_TableView_IsReadOnly;
                    break;
                }

                case "WinUI.TableView.TableView.AutoGenerateColumns": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "AutoGenerateColumns", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_80_TableView_AutoGenerateColumns;
                    xamlMember.Setter = set_80_TableView_AutoGenerateColumns;
                    break;
                }

                case "WinUI.TableView.TableView.CornerButtonMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CornerButtonMode", "WinUI.TableView.TableViewCornerButtonMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_81_TableView_CornerButtonMode;
                    xamlMember.Setter = set_81_TableView_CornerButtonMode;
                    break;
                }

                case "WinUI.TableView.TableView.ShowExportOptions": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "ShowExportOptions", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_82_TableView_ShowExportOptions;
                    xamlMember.Setter = set_82_TableView_ShowExportOptions;
                    break;
                }

                case "WinUI.TableView.TableView.CanFilterColumns": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CanFilterColumns", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_83_TableView_CanFilterColumns;
                    xamlMember.Setter = set_83_TableView_CanFilterColumns;
                    break;
                }

                case "WinUI.TableView.TableView.Columns": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "Columns", "WinUI.TableView.TableViewColumnsCollection");
                    xamlMember.Getter = get_84_TableView_Columns;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableViewColumn.Header": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_85_TableViewColumn_Header;
                    xamlMember.Setter = set_85_TableViewColumn_Header;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.Width": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "Width", "Microsoft.UI.Xaml.GridLength");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_86_TableViewColumn_Width;
                    xamlMember.Setter = set_86_TableViewColumn_Width;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.MinWidth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "MinWidth", "System.Nullable`1<Double>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_87_TableViewColumn_MinWidth;
                    xamlMember.Setter = set_87_TableViewColumn_MinWidth;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.MaxWidth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "MaxWidth", "System.Nullable`1<Double>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_88_TableViewColumn_MaxWidth;
                    xamlMember.Setter = set_88_TableViewColumn_MaxWidth;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.ActualWidth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "ActualWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_89_TableViewColumn_ActualWidth;
                    xamlMember.Setter = set_89_TableViewColumn_ActualWidth;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.CanResize": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "CanResize", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_90_TableViewColumn_CanResize;
                    xamlMember.Setter = set_90_TableViewColumn_CanResize;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.IsReadOnly": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "IsReadOnly", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_91_TableViewColumn_IsReadOnly;
                    xamlMember.Setter = set_91_TableViewColumn_IsReadOnly;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.HeaderStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "HeaderStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_92_TableViewColumn_HeaderStyle;
                    xamlMember.Setter = set_92_TableViewColumn_HeaderStyle;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.CellStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "CellStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_93_TableViewColumn_CellStyle;
                    xamlMember.Setter = set_93_TableViewColumn_CellStyle;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.HeaderControl": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "HeaderControl", "WinUI.TableView.TableViewColumnHeader");
                    xamlMember.Getter = get_94_TableViewColumn_HeaderControl;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableViewColumn.Visibility": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "Visibility", "Microsoft.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_95_TableViewColumn_Visibility;
                    xamlMember.Setter = set_95_TableViewColumn_Visibility;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.Tag": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "Tag", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_96_TableViewColumn_Tag;
                    xamlMember.Setter = set_96_TableViewColumn_Tag;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.CanSort": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "CanSort", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_97_TableViewColumn_CanSort;
                    xamlMember.Setter = set_97_TableViewColumn_CanSort;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.CanFilter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "CanFilter", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_98_TableViewColumn_CanFilter;
                    xamlMember.Setter = set_98_TableViewColumn_CanFilter;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.Order": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "Order", "System.Nullable`1<Int32>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_99_TableViewColumn_Order;
                    xamlMember.Setter = set_99_TableViewColumn_Order;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.IsAutoGenerated": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "IsAutoGenerated", "Boolean");
                    xamlMember.Getter = get_100_TableViewColumn_IsAutoGenerated;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableViewColumn.UseSingleElement": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "UseSingleElement", "Boolean");
                    xamlMember.Getter = get_101_TableViewColumn_UseSingleElement;
                    xamlMember.Setter = set_101_TableViewColumn_UseSingleElement;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.SortDirection": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "SortDirection", "System.Nullable`1<WinUI.TableView.SortDirection>");
                    xamlMember.Getter = get_102_TableViewColumn_SortDirection;
                    xamlMember.Setter = set_102_TableViewColumn_SortDirection;
                    break;
                }

                case "WinUI.TableView.TableViewColumn.IsFiltered": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewColumn");
                    xamlMember = new XamlMember(this, "IsFiltered", "Boolean");
                    xamlMember.Getter = get_103_TableViewColumn_IsFiltered;
                    xamlMember.Setter = set_103_TableViewColumn_IsFiltered;
                    break;
                }

                case "WinUI.TableView.TableView.CollectionView": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CollectionView", "Microsoft.UI.Xaml.Data.ICollectionView");
                    xamlMember.Getter = get_104_TableView_CollectionView;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableView.SortDescriptions": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "SortDescriptions", "System.Collections.Generic.IList`1<WinUI.TableView.SortDescription>");
                    xamlMember.Getter = get_105_TableView_SortDescriptions;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.SortDescription.PropertyName": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.SortDescription");
                    xamlMember = new XamlMember(this, "PropertyName", "String");
                    xamlMember.Getter = get_106_SortDescription_PropertyName;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.SortDescription.Direction": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.SortDescription");
                    xamlMember = new XamlMember(this, "Direction", "WinUI.TableView.SortDirection");
                    xamlMember.Getter = get_107_SortDescription_Direction;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.SortDescription.Comparer": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.SortDescription");
                    xamlMember = new XamlMember(this, "Comparer", "System.Collections.IComparer");
                    xamlMember.Getter = get_108_SortDescription_Comparer;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.SortDescription.ValueDelegate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.SortDescription");
                    xamlMember = new XamlMember(this, "ValueDelegate", "System.Func`2<Object, Object>");
                    xamlMember.Getter = get_109_SortDescription_ValueDelegate;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableView.FilterDescriptions": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "FilterDescriptions", "System.Collections.Generic.IList`1<WinUI.TableView.FilterDescription>");
                    xamlMember.Getter = get_110_TableView_FilterDescriptions;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.FilterDescription.PropertyName": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.FilterDescription");
                    xamlMember = new XamlMember(this, "PropertyName", "String");
                    xamlMember.Getter = get_111_FilterDescription_PropertyName;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.FilterDescription.Predicate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.FilterDescription");
                    xamlMember = new XamlMember(this, "Predicate", "System.Predicate`1<Object>");
                    xamlMember.Getter = get_112_FilterDescription_Predicate;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableView.CurrentCellSlot": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CurrentCellSlot", "System.Nullable`1<WinUI.TableView.TableViewCellSlot>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_113_TableView_CurrentCellSlot;
                    xamlMember.Setter = set_113_TableView_CurrentCellSlot;
                    break;
                }

                case "WinUI.TableView.TableView.FilterHandler": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "FilterHandler", "WinUI.TableView.IColumnFilterHandler");
                    xamlMember.Getter = get_114_TableView_FilterHandler;
                    xamlMember.Setter = set_114_TableView_FilterHandler;
                    break;
                }

                case "WinUI.TableView.TableView.IsFiltered": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "IsFiltered", "Boolean");
                    xamlMember.Getter = get_115_TableView_IsFiltered;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableView.IsSorted": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "IsSorted", "Boolean");
                    xamlMember.Getter = get_116_TableView_IsSorted;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableView.HeaderRowHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "HeaderRowHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_117_TableView_HeaderRowHeight;
                    xamlMember.Setter = set_117_TableView_HeaderRowHeight;
                    break;
                }

                case "WinUI.TableView.TableView.HeaderRowMaxHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "HeaderRowMaxHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_118_TableView_HeaderRowMaxHeight;
                    xamlMember.Setter = set_118_TableView_HeaderRowMaxHeight;
                    break;
                }

                case "WinUI.TableView.TableView.HeaderRowMinHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "HeaderRowMinHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_119_TableView_HeaderRowMinHeight;
                    xamlMember.Setter = set_119_TableView_HeaderRowMinHeight;
                    break;
                }

                case "WinUI.TableView.TableView.RowHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "RowHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_120_TableView_RowHeight;
                    xamlMember.Setter = set_120_TableView_RowHeight;
                    break;
                }

                case "WinUI.TableView.TableView.RowMaxHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "RowMaxHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_121_TableView_RowMaxHeight;
                    xamlMember.Setter = set_121_TableView_RowMaxHeight;
                    break;
                }

                case "WinUI.TableView.TableView.RowMinHeight": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "RowMinHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_122_TableView_RowMinHeight;
                    xamlMember.Setter = set_122_TableView_RowMinHeight;
                    break;
                }

                case "WinUI.TableView.TableView.SelectionMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "SelectionMode", "Microsoft.UI.Xaml.Controls.ListViewSelectionMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_123_TableView_SelectionMode;
                    xamlMember.Setter = set_123_TableView_SelectionMode;
                    break;
                }

                case "WinUI.TableView.TableView.CanResizeColumns": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CanResizeColumns", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_124_TableView_CanResizeColumns;
                    xamlMember.Setter = set_124_TableView_CanResizeColumns;
                    break;
                }

                case "WinUI.TableView.TableView.CanSortColumns": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CanSortColumns", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_125_TableView_CanSortColumns;
                    xamlMember.Setter = set_125_TableView_CanSortColumns;
                    break;
                }

                case "WinUI.TableView.TableView.MinColumnWidth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "MinColumnWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_126_TableView_MinColumnWidth;
                    xamlMember.Setter = set_126_TableView_MinColumnWidth;
                    break;
                }

                case "WinUI.TableView.TableView.MaxColumnWidth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "MaxColumnWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_127_TableView_MaxColumnWidth;
                    xamlMember.Setter = set_127_TableView_MaxColumnWidth;
                    break;
                }

                case "WinUI.TableView.TableView.SelectionUnit": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "SelectionUnit", "WinUI.TableView.TableViewSelectionUnit");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_128_TableView_SelectionUnit;
                    xamlMember.Setter = set_128_TableView_SelectionUnit;
                    break;
                }

                case "WinUI.TableView.TableView.HeaderGridLinesVisibility": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "HeaderGridLinesVisibility", "WinUI.TableView.TableViewGridLinesVisibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_129_TableView_HeaderGridLinesVisibility;
                    xamlMember.Setter = set_129_TableView_HeaderGridLinesVisibility;
                    break;
                }

                case "WinUI.TableView.TableView.GridLinesVisibility": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "GridLinesVisibility", "WinUI.TableView.TableViewGridLinesVisibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_130_TableView_GridLinesVisibility;
                    xamlMember.Setter = set_130_TableView_GridLinesVisibility;
                    break;
                }

                case "WinUI.TableView.TableView.VerticalGridLinesStrokeThickness": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "VerticalGridLinesStrokeThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_131_TableView_VerticalGridLinesStrokeThickness;
                    xamlMember.Setter = set_131_TableView_VerticalGridLinesStrokeThickness;
                    break;
                }

                case "WinUI.TableView.TableView.HorizontalGridLinesStrokeThickness": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "HorizontalGridLinesStrokeThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_132_TableView_HorizontalGridLinesStrokeThickness;
                    xamlMember.Setter = set_132_TableView_HorizontalGridLinesStrokeThickness;
                    break;
                }

                case "WinUI.TableView.TableView.VerticalGridLinesStroke": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "VerticalGridLinesStroke", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_133_TableView_VerticalGridLinesStroke;
                    xamlMember.Setter = set_133_TableView_VerticalGridLinesStroke;
                    break;
                }

                case "WinUI.TableView.TableView.HorizontalGridLinesStroke": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "HorizontalGridLinesStroke", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_134_TableView_HorizontalGridLinesStroke;
                    xamlMember.Setter = set_134_TableView_HorizontalGridLinesStroke;
                    break;
                }

                case "WinUI.TableView.TableView.AlternateRowBackground": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "AlternateRowBackground", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_135_TableView_AlternateRowBackground;
                    xamlMember.Setter = set_135_TableView_AlternateRowBackground;
                    break;
                }

                case "WinUI.TableView.TableView.AlternateRowForeground": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "AlternateRowForeground", "Microsoft.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_136_TableView_AlternateRowForeground;
                    xamlMember.Setter = set_136_TableView_AlternateRowForeground;
                    break;
                }

                case "WinUI.TableView.TableView.RowContextFlyout": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "RowContextFlyout", "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_137_TableView_RowContextFlyout;
                    xamlMember.Setter = set_137_TableView_RowContextFlyout;
                    break;
                }

                case "WinUI.TableView.TableView.CellContextFlyout": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CellContextFlyout", "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_138_TableView_CellContextFlyout;
                    xamlMember.Setter = set_138_TableView_CellContextFlyout;
                    break;
                }

                case "WinUI.TableView.TableView.ColumnHeaderStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "ColumnHeaderStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_139_TableView_ColumnHeaderStyle;
                    xamlMember.Setter = set_139_TableView_ColumnHeaderStyle;
                    break;
                }

                case "WinUI.TableView.TableView.CellStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableView");
                    xamlMember = new XamlMember(this, "CellStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_140_TableView_CellStyle;
                    xamlMember.Setter = set_140_TableView_CellStyle;
                    break;
                }

                case "WinUI.TableView.TableViewBoundColumn.Binding": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewBoundColumn");
                    xamlMember = new XamlMember(this, "Binding", "Microsoft.UI.Xaml.Data.Binding");
                    xamlMember.Getter = get_141_TableViewBoundColumn_Binding;
                    xamlMember.Setter = set_141_TableViewBoundColumn_Binding;
                    break;
                }

                case "WinUI.TableView.TableViewBoundColumn.ElementStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewBoundColumn");
                    xamlMember = new XamlMember(this, "ElementStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_142_TableViewBoundColumn_ElementStyle;
                    xamlMember.Setter = set_142_TableViewBoundColumn_ElementStyle;
                    break;
                }

                case "WinUI.TableView.TableViewBoundColumn.EditingElementStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewBoundColumn");
                    xamlMember = new XamlMember(this, "EditingElementStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_143_TableViewBoundColumn_EditingElementStyle;
                    xamlMember.Setter = set_143_TableViewBoundColumn_EditingElementStyle;
                    break;
                }

                case "Drabevex.Ui.Views.AppActivitiesView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.AppActivitiesView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.AppActivitiesViewModel");
                    xamlMember.Getter = get_144_AppActivitiesView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.SmallChange": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "SmallChange", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_145_NumberBox_SmallChange;
                    xamlMember.Setter = set_145_NumberBox_SmallChange;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.LargeChange": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "LargeChange", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_146_NumberBox_LargeChange;
                    xamlMember.Setter = set_146_NumberBox_LargeChange;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.SpinButtonPlacementMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "SpinButtonPlacementMode", "Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_147_NumberBox_SpinButtonPlacementMode;
                    xamlMember.Setter = set_147_NumberBox_SpinButtonPlacementMode;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.Minimum": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "Minimum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_148_NumberBox_Minimum;
                    xamlMember.Setter = set_148_NumberBox_Minimum;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.Maximum": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "Maximum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_149_NumberBox_Maximum;
                    xamlMember.Setter = set_149_NumberBox_Maximum;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.Value": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "Value", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_150_NumberBox_Value;
                    xamlMember.Setter = set_150_NumberBox_Value;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.PlaceholderText": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "PlaceholderText", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_151_NumberBox_PlaceholderText;
                    xamlMember.Setter = set_151_NumberBox_PlaceholderText;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.Header": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_152_NumberBox_Header;
                    xamlMember.Setter = set_152_NumberBox_Header;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.AcceptsExpression": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "AcceptsExpression", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_153_NumberBox_AcceptsExpression;
                    xamlMember.Setter = set_153_NumberBox_AcceptsExpression;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.Description": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "Description", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_154_NumberBox_Description;
                    xamlMember.Setter = set_154_NumberBox_Description;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.HeaderTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_155_NumberBox_HeaderTemplate;
                    xamlMember.Setter = set_155_NumberBox_HeaderTemplate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.IsWrapEnabled": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "IsWrapEnabled", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_156_NumberBox_IsWrapEnabled;
                    xamlMember.Setter = set_156_NumberBox_IsWrapEnabled;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.NumberFormatter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "NumberFormatter", "Windows.Globalization.NumberFormatting.INumberFormatter2");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_157_NumberBox_NumberFormatter;
                    xamlMember.Setter = set_157_NumberBox_NumberFormatter;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.PreventKeyboardDisplayOnProgrammaticFocus": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "PreventKeyboardDisplayOnProgrammaticFocus", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_158_NumberBox_PreventKeyboardDisplayOnProgrammaticFocus;
                    xamlMember.Setter = set_158_NumberBox_PreventKeyboardDisplayOnProgrammaticFocus;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.SelectionFlyout": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "SelectionFlyout", "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_159_NumberBox_SelectionFlyout;
                    xamlMember.Setter = set_159_NumberBox_SelectionFlyout;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.SelectionHighlightColor": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "SelectionHighlightColor", "Microsoft.UI.Xaml.Media.SolidColorBrush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_160_NumberBox_SelectionHighlightColor;
                    xamlMember.Setter = set_160_NumberBox_SelectionHighlightColor;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.Text": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "Text", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_161_NumberBox_Text;
                    xamlMember.Setter = set_161_NumberBox_Text;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.TextReadingOrder": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "TextReadingOrder", "Microsoft.UI.Xaml.TextReadingOrder");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_162_NumberBox_TextReadingOrder;
                    xamlMember.Setter = set_162_NumberBox_TextReadingOrder;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.NumberBox.ValidationMode": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NumberBox");
                    xamlMember = new XamlMember(this, "ValidationMode", "Microsoft.UI.Xaml.Controls.NumberBoxValidationMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_163_NumberBox_ValidationMode;
                    xamlMember.Setter = set_163_NumberBox_ValidationMode;
                    break;
                }

                case "Drabevex.Ui.Views.AppSettingsView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.AppSettingsView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.AppSettingsViewModel");
                    xamlMember.Getter = get_164_AppSettingsView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.ProgressRing.IsActive": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new XamlMember(this, "IsActive", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_165_ProgressRing_IsActive;
                    xamlMember.Setter = set_165_ProgressRing_IsActive;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.ProgressRing.IsIndeterminate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new XamlMember(this, "IsIndeterminate", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_166_ProgressRing_IsIndeterminate;
                    xamlMember.Setter = set_166_ProgressRing_IsIndeterminate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.ProgressRing.Maximum": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new XamlMember(this, "Maximum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_167_ProgressRing_Maximum;
                    xamlMember.Setter = set_167_ProgressRing_Maximum;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.ProgressRing.Minimum": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new XamlMember(this, "Minimum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_168_ProgressRing_Minimum;
                    xamlMember.Setter = set_168_ProgressRing_Minimum;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.ProgressRing.TemplateSettings": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings");
                    xamlMember.Getter = get_169_ProgressRing_TemplateSettings;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.ProgressRing.Value": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ProgressRing");
                    xamlMember = new XamlMember(this, "Value", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_170_ProgressRing_Value;
                    xamlMember.Setter = set_170_ProgressRing_Value;
                    break;
                }

                case "Drabevex.Ui.Views.DialogView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.DialogView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.DialogViewModel");
                    xamlMember.Getter = get_171_DialogView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.LoginView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.LoginView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.LoginViewModel");
                    xamlMember.Getter = get_172_LoginView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Media.MicaBackdrop.Kind": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Media.MicaBackdrop");
                    xamlMember = new XamlMember(this, "Kind", "Microsoft.UI.Composition.SystemBackdrops.MicaKind");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_173_MicaBackdrop_Kind;
                    xamlMember.Setter = set_173_MicaBackdrop_Kind;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.Content": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "Content", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_174_InfoBar_Content;
                    xamlMember.Setter = set_174_InfoBar_Content;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.IsOpen": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "IsOpen", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_175_InfoBar_IsOpen;
                    xamlMember.Setter = set_175_InfoBar_IsOpen;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.IsClosable": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "IsClosable", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_176_InfoBar_IsClosable;
                    xamlMember.Setter = set_176_InfoBar_IsClosable;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.Title": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_177_InfoBar_Title;
                    xamlMember.Setter = set_177_InfoBar_Title;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.ActionButton": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "ActionButton", "Microsoft.UI.Xaml.Controls.Primitives.ButtonBase");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_178_InfoBar_ActionButton;
                    xamlMember.Setter = set_178_InfoBar_ActionButton;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.CloseButtonCommand": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "CloseButtonCommand", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_179_InfoBar_CloseButtonCommand;
                    xamlMember.Setter = set_179_InfoBar_CloseButtonCommand;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.CloseButtonCommandParameter": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "CloseButtonCommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_180_InfoBar_CloseButtonCommandParameter;
                    xamlMember.Setter = set_180_InfoBar_CloseButtonCommandParameter;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.CloseButtonStyle": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "CloseButtonStyle", "Microsoft.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_181_InfoBar_CloseButtonStyle;
                    xamlMember.Setter = set_181_InfoBar_CloseButtonStyle;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.ContentTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "ContentTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_182_InfoBar_ContentTemplate;
                    xamlMember.Setter = set_182_InfoBar_ContentTemplate;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.IconSource": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "IconSource", "Microsoft.UI.Xaml.Controls.IconSource");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_183_InfoBar_IconSource;
                    xamlMember.Setter = set_183_InfoBar_IconSource;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.IsIconVisible": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "IsIconVisible", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_184_InfoBar_IsIconVisible;
                    xamlMember.Setter = set_184_InfoBar_IsIconVisible;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.Message": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "Message", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_185_InfoBar_Message;
                    xamlMember.Setter = set_185_InfoBar_Message;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.Severity": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "Severity", "Microsoft.UI.Xaml.Controls.InfoBarSeverity");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_186_InfoBar_Severity;
                    xamlMember.Setter = set_186_InfoBar_Severity;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.InfoBar.TemplateSettings": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar");
                    xamlMember = new XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_187_InfoBar_TemplateSettings;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.NewAppVersionAvailableView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.NewAppVersionAvailableView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.NewAppVersionAvailableViewModel");
                    xamlMember.Getter = get_188_NewAppVersionAvailableView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "WinUI.TableView.TableViewTemplateColumn.CellTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewTemplateColumn");
                    xamlMember = new XamlMember(this, "CellTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_189_TableViewTemplateColumn_CellTemplate;
                    xamlMember.Setter = set_189_TableViewTemplateColumn_CellTemplate;
                    break;
                }

                case "WinUI.TableView.TableViewTemplateColumn.CellTemplateSelector": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewTemplateColumn");
                    xamlMember = new XamlMember(this, "CellTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_190_TableViewTemplateColumn_CellTemplateSelector;
                    xamlMember.Setter = set_190_TableViewTemplateColumn_CellTemplateSelector;
                    break;
                }

                case "WinUI.TableView.TableViewTemplateColumn.EditingTemplate": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewTemplateColumn");
                    xamlMember = new XamlMember(this, "EditingTemplate", "Microsoft.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_191_TableViewTemplateColumn_EditingTemplate;
                    xamlMember.Setter = set_191_TableViewTemplateColumn_EditingTemplate;
                    break;
                }

                case "WinUI.TableView.TableViewTemplateColumn.EditingTemplateSelector": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("WinUI.TableView.TableViewTemplateColumn");
                    xamlMember = new XamlMember(this, "EditingTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_192_TableViewTemplateColumn_EditingTemplateSelector;
                    xamlMember.Setter = set_192_TableViewTemplateColumn_EditingTemplateSelector;
                    break;
                }

                case "Drabevex.Ui.Views.SelectBoxesView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.SelectBoxesView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.SelectBoxesViewModel");
                    xamlMember.Getter = get_193_SelectBoxesView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.SplashScreenView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.SplashScreenView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.SplashScreenViewModel");
                    xamlMember.Getter = get_194_SplashScreenView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Drabevex.Ui.Views.SyncOverviewView.ViewModel": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Drabevex.Ui.Views.SyncOverviewView");
                    xamlMember = new XamlMember(this, "ViewModel", "Drabevex.Ui.ViewModels.SyncOverviewViewModel");
                    xamlMember.Getter = get_195_SyncOverviewView_ViewModel;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.Children": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "Children", "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>");
                    xamlMember.Getter = get_196_TreeViewNode_Children;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.Content": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "Content", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_197_TreeViewNode_Content;
                    xamlMember.Setter = set_197_TreeViewNode_Content;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.Depth": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "Depth", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_198_TreeViewNode_Depth;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.HasChildren": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "HasChildren", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_199_TreeViewNode_HasChildren;
                    xamlMember.SetIsReadOnly();
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.HasUnrealizedChildren": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "HasUnrealizedChildren", "Boolean");
                    xamlMember.Getter = get_200_TreeViewNode_HasUnrealizedChildren;
                    xamlMember.Setter = set_200_TreeViewNode_HasUnrealizedChildren;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.IsExpanded": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "IsExpanded", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_201_TreeViewNode_IsExpanded;
                    xamlMember.Setter = set_201_TreeViewNode_IsExpanded;
                    break;
                }

                case "Microsoft.UI.Xaml.Controls.TreeViewNode.Parent": 
                {
                    object unused = (XamlUserType)GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember = new XamlMember(this, "Parent", "Microsoft.UI.Xaml.Controls.TreeViewNode");
                    xamlMember.Getter = get_202_TreeViewNode_Parent;
                    xamlMember.SetIsReadOnly();
                    break;
                }
            }
            return xamlMember;
        }
    }
}
