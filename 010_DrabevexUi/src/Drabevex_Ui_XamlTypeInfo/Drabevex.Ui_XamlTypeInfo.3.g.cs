#nullable disable
#pragma warning disable 419, 649, 824, 1591
#pragma warning disable CS8019, IDE0005, IDE0055

#if !DISABLE_XAML_GENERATED_TYPE_INFO
namespace Drabevex.Ui.Drabevex_Ui_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders {
            get {
                if (_otherProviders == null)
                {
                    global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> xamlMetaDataProviders = new global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>();
                    global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider p;
                    p = new global::Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider();
                    xamlMetaDataProviders.Add(p);
                    p = new global::Drabevex.Styles.Drabevex_Styles_XamlTypeInfo.XamlMetaDataProvider();
                    xamlMetaDataProviders.Add(p);
                    p = new global::WinUI.TableView.WinUI_TableView_XamlTypeInfo.XamlMetaDataProvider();
                    xamlMetaDataProviders.Add(p);
                    _otherProviders = xamlMetaDataProviders;
                }
                return _otherProviders;
            }
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType backupType = null;
            foreach(var metadataProvider in OtherProviders)
            {
                xamlType = metadataProvider.GetXamlType(typeName);
                if (xamlType != null)
                {
                    if(xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    else
                    {
                        backupType = xamlType;
                    }
                }
            }
            return backupType;
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType backupType = null;
            foreach (var metadataProvider in OtherProviders)
            {
                xamlType = metadataProvider.GetXamlType(type);
                if (xamlType != null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    else
                    {
                        backupType = xamlType;
                    }
                }
            }
            return backupType;
        }

        private object get_0_StateSymbol_SymbolSquareSize(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolSquareSize;
        }
        private void set_0_StateSymbol_SymbolSquareSize(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolSquareSize = (global::System.Double)Value;
        }

        private object get_1_StateSymbol_SymbolFontSize(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolFontSize;
        }
        private void set_1_StateSymbol_SymbolFontSize(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolFontSize = (global::System.Double)Value;
        }

        private object get_2_StateSymbol_SymbolBackgroundColor(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolBackgroundColor;
        }
        private void set_2_StateSymbol_SymbolBackgroundColor(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolBackgroundColor = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        private object get_3_StateSymbol_SymbolForegroundColor(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolForegroundColor;
        }
        private void set_3_StateSymbol_SymbolForegroundColor(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolForegroundColor = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        private object get_4_StateSymbol_SymbolGlyph(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolGlyph;
        }
        private void set_4_StateSymbol_SymbolGlyph(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolGlyph = (global::System.String)Value;
        }

        private object get_5_StateSymbol_SymbolRotationAngle(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolRotationAngle;
        }
        private void set_5_StateSymbol_SymbolRotationAngle(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolRotationAngle = (global::System.Double)Value;
        }

        private object get_6_StateSymbol_SymbolRotationCenterX(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolRotationCenterX;
        }
        private void set_6_StateSymbol_SymbolRotationCenterX(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolRotationCenterX = (global::System.Double)Value;
        }

        private object get_7_StateSymbol_SymbolRotationCenterY(object instance)
        {
            return ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolRotationCenterY;
        }
        private void set_7_StateSymbol_SymbolRotationCenterY(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.StateSymbol)instance).SymbolRotationCenterY = (global::System.Double)Value;
        }

        private object get_8_ListViewItemWithSymbol_SymbolBackgroundColor(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolBackgroundColor;
        }
        private void set_8_ListViewItemWithSymbol_SymbolBackgroundColor(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolBackgroundColor = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        private object get_9_ListViewItemWithSymbol_SymbolForegroundColor(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolForegroundColor;
        }
        private void set_9_ListViewItemWithSymbol_SymbolForegroundColor(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolForegroundColor = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }

        private object get_10_ListViewItemWithSymbol_SymbolGlyph(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolGlyph;
        }
        private void set_10_ListViewItemWithSymbol_SymbolGlyph(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolGlyph = (global::System.String)Value;
        }

        private object get_11_ListViewItemWithSymbol_DetailsHeader(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).DetailsHeader;
        }
        private void set_11_ListViewItemWithSymbol_DetailsHeader(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).DetailsHeader = (global::System.String)Value;
        }

        private object get_12_ListViewItemWithSymbol_DetailsText(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).DetailsText;
        }
        private void set_12_ListViewItemWithSymbol_DetailsText(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).DetailsText = (global::System.String)Value;
        }

        private object get_13_ListViewItemWithSymbol_SymbolRotationAngle(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolRotationAngle;
        }
        private void set_13_ListViewItemWithSymbol_SymbolRotationAngle(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolRotationAngle = (global::System.Double)Value;
        }

        private object get_14_ListViewItemWithSymbol_SymbolRotationCenterX(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolRotationCenterX;
        }
        private void set_14_ListViewItemWithSymbol_SymbolRotationCenterX(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolRotationCenterX = (global::System.Double)Value;
        }

        private object get_15_ListViewItemWithSymbol_SymbolRotationCenterY(object instance)
        {
            return ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolRotationCenterY;
        }
        private void set_15_ListViewItemWithSymbol_SymbolRotationCenterY(object instance, object Value)
        {
            ((global::Drabevex.Ui.Controls.ListViewItemWithSymbol)instance).SymbolRotationCenterY = (global::System.Double)Value;
        }

        private object get_16_TaskbarIcon_ContextMenuMode(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).ContextMenuMode;
        }
        private void set_16_TaskbarIcon_ContextMenuMode(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).ContextMenuMode = (global::H.NotifyIcon.ContextMenuMode)Value;
        }

        private object get_17_TaskbarIcon_NoLeftClickDelay(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).NoLeftClickDelay;
        }
        private void set_17_TaskbarIcon_NoLeftClickDelay(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).NoLeftClickDelay = (global::System.Boolean)Value;
        }

        private object get_18_TaskbarIcon_LeftClickCommand(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).LeftClickCommand;
        }
        private void set_18_TaskbarIcon_LeftClickCommand(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).LeftClickCommand = (global::System.Windows.Input.ICommand)Value;
        }

        private object get_19_TaskbarIcon_DoubleClickCommand(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).DoubleClickCommand;
        }
        private void set_19_TaskbarIcon_DoubleClickCommand(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).DoubleClickCommand = (global::System.Windows.Input.ICommand)Value;
        }

        private object get_20_TaskbarIcon_TrayIcon(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).TrayIcon;
        }

        private object get_21_TaskbarIcon_IsCreated(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).IsCreated;
        }

        private object get_22_TaskbarIcon_IsDisposed(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).IsDisposed;
        }

        private object get_23_TaskbarIcon_SupportsCustomToolTips(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).SupportsCustomToolTips;
        }

        private object get_24_TaskbarIcon_DoubleClickCommandParameter(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).DoubleClickCommandParameter;
        }
        private void set_24_TaskbarIcon_DoubleClickCommandParameter(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).DoubleClickCommandParameter = (global::System.Object)Value;
        }

        private object get_25_TaskbarIcon_LeftClickCommandParameter(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).LeftClickCommandParameter;
        }
        private void set_25_TaskbarIcon_LeftClickCommandParameter(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).LeftClickCommandParameter = (global::System.Object)Value;
        }

        private object get_26_TaskbarIcon_RightClickCommand(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).RightClickCommand;
        }
        private void set_26_TaskbarIcon_RightClickCommand(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).RightClickCommand = (global::System.Windows.Input.ICommand)Value;
        }

        private object get_27_TaskbarIcon_RightClickCommandParameter(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).RightClickCommandParameter;
        }
        private void set_27_TaskbarIcon_RightClickCommandParameter(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).RightClickCommandParameter = (global::System.Object)Value;
        }

        private object get_28_TaskbarIcon_MiddleClickCommand(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).MiddleClickCommand;
        }
        private void set_28_TaskbarIcon_MiddleClickCommand(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).MiddleClickCommand = (global::System.Windows.Input.ICommand)Value;
        }

        private object get_29_TaskbarIcon_MiddleClickCommandParameter(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).MiddleClickCommandParameter;
        }
        private void set_29_TaskbarIcon_MiddleClickCommandParameter(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).MiddleClickCommandParameter = (global::System.Object)Value;
        }

        private object get_30_TaskbarIcon_MenuActivation(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).MenuActivation;
        }
        private void set_30_TaskbarIcon_MenuActivation(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).MenuActivation = (global::H.NotifyIcon.Core.PopupActivationMode)Value;
        }

        private object get_31_TaskbarIcon_IconSource(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).IconSource;
        }
        private void set_31_TaskbarIcon_IconSource(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).IconSource = (global::Microsoft.UI.Xaml.Media.ImageSource)Value;
        }

        private object get_32_TaskbarIcon_PopupActivation(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).PopupActivation;
        }
        private void set_32_TaskbarIcon_PopupActivation(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).PopupActivation = (global::H.NotifyIcon.Core.PopupActivationMode)Value;
        }

        private object get_33_TaskbarIcon_TrayPopup(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).TrayPopup;
        }
        private void set_33_TaskbarIcon_TrayPopup(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).TrayPopup = (global::Microsoft.UI.Xaml.UIElement)Value;
        }

        private object get_34_TaskbarIcon_TrayPopupResolved(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).TrayPopupResolved;
        }

        private object get_35_TaskbarIcon_PopupPlacement(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).PopupPlacement;
        }
        private void set_35_TaskbarIcon_PopupPlacement(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).PopupPlacement = (global::Microsoft.UI.Xaml.Controls.Primitives.PlacementMode)Value;
        }

        private object get_36_TaskbarIcon_PopupOffset(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).PopupOffset;
        }
        private void set_36_TaskbarIcon_PopupOffset(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).PopupOffset = (global::Microsoft.UI.Xaml.Thickness)Value;
        }

        private object get_37_TaskbarIcon_Id(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).Id;
        }
        private void set_37_TaskbarIcon_Id(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).Id = (global::System.Guid)Value;
        }

        private object get_38_TaskbarIcon_CustomName(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).CustomName;
        }
        private void set_38_TaskbarIcon_CustomName(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).CustomName = (global::System.String)Value;
        }

        private object get_39_TaskbarIcon_Icon(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).Icon;
        }
        private void set_39_TaskbarIcon_Icon(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).Icon = (global::System.Drawing.Icon)Value;
        }

        private object get_40_TaskbarIcon_ToolTipText(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).ToolTipText;
        }
        private void set_40_TaskbarIcon_ToolTipText(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).ToolTipText = (global::System.String)Value;
        }

        private object get_41_TaskbarIcon_TrayToolTip(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).TrayToolTip;
        }
        private void set_41_TaskbarIcon_TrayToolTip(object instance, object Value)
        {
            ((global::H.NotifyIcon.TaskbarIcon)instance).TrayToolTip = (global::Microsoft.UI.Xaml.UIElement)Value;
        }

        private object get_42_TaskbarIcon_TrayToolTipResolved(object instance)
        {
            return ((global::H.NotifyIcon.TaskbarIcon)instance).TrayToolTipResolved;
        }

        private object get_43_TaskbarIcon_ParentTaskbarIcon(object instance)
        {
            return global::H.NotifyIcon.TaskbarIcon.GetParentTaskbarIcon((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        private void set_43_TaskbarIcon_ParentTaskbarIcon(object instance, object Value)
        {
            global::H.NotifyIcon.TaskbarIcon.SetParentTaskbarIcon((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::H.NotifyIcon.TaskbarIcon)Value);
        }

        private object get_44_L10NExtension_Key(object instance)
        {
            return ((global::Drabevex.Ui.MarkupExtensions.L10NExtension)instance).Key;
        }
        private void set_44_L10NExtension_Key(object instance, object Value)
        {
            ((global::Drabevex.Ui.MarkupExtensions.L10NExtension)instance).Key = (global::Drabevex.L10N.TranslationKeysAsEnum)Value;
        }

        private object get_45_L10NExtension_DesignTimeMode(object instance)
        {
            return ((global::Drabevex.Ui.MarkupExtensions.L10NExtension)instance).DesignTimeMode;
        }
        private void set_45_L10NExtension_DesignTimeMode(object instance, object Value)
        {
            ((global::Drabevex.Ui.MarkupExtensions.L10NExtension)instance).DesignTimeMode = (global::Drabevex.Contracts.Enums.DesignTimeValueMode)Value;
        }

        private object get_46_L10NExtension_DesignTimeLanguage(object instance)
        {
            return ((global::Drabevex.Ui.MarkupExtensions.L10NExtension)instance).DesignTimeLanguage;
        }
        private void set_46_L10NExtension_DesignTimeLanguage(object instance, object Value)
        {
            ((global::Drabevex.Ui.MarkupExtensions.L10NExtension)instance).DesignTimeLanguage = (global::Drabevex.Contracts.Enums.CultureInfoKey)Value;
        }

        private object get_47_TrayIconControl_ViewModel(object instance)
        {
            return ((global::Drabevex.Ui.Controls.TrayIconControl)instance).ViewModel;
        }

        private object get_48_BaseWindow_DefaultWidth(object instance)
        {
            return ((global::Drabevex.Ui.Views.BaseWindow)instance).DefaultWidth;
        }
        private void set_48_BaseWindow_DefaultWidth(object instance, object Value)
        {
            ((global::Drabevex.Ui.Views.BaseWindow)instance).DefaultWidth = (global::System.Int32)Value;
        }

        private object get_49_BaseWindow_DefaultHeight(object instance)
        {
            return ((global::Drabevex.Ui.Views.BaseWindow)instance).DefaultHeight;
        }
        private void set_49_BaseWindow_DefaultHeight(object instance, object Value)
        {
            ((global::Drabevex.Ui.Views.BaseWindow)instance).DefaultHeight = (global::System.Int32)Value;
        }

        private object get_50_BaseWindow_CollapsedHeight(object instance)
        {
            return ((global::Drabevex.Ui.Views.BaseWindow)instance).CollapsedHeight;
        }

        private object get_51_BaseWindow_StartPosition(object instance)
        {
            return ((global::Drabevex.Ui.Views.BaseWindow)instance).StartPosition;
        }
        private void set_51_BaseWindow_StartPosition(object instance, object Value)
        {
            ((global::Drabevex.Ui.Views.BaseWindow)instance).StartPosition = (global::Drabevex.Contracts.Enums.WindowPosition)Value;
        }

        private object get_52_BaseWindow_BaseMainContainer(object instance)
        {
            return ((global::Drabevex.Ui.Views.BaseWindow)instance).BaseMainContainer;
        }
        private void set_52_BaseWindow_BaseMainContainer(object instance, object Value)
        {
            ((global::Drabevex.Ui.Views.BaseWindow)instance).BaseMainContainer = (global::Microsoft.UI.Xaml.Controls.Panel)Value;
        }

        private object get_53_TabView_TabItems(object instance)
        {
            return (global::System.Collections.Generic.IList<object>)((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItems;
        }

        private object get_54_TabView_AddTabButtonCommand(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).AddTabButtonCommand;
        }
        private void set_54_TabView_AddTabButtonCommand(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).AddTabButtonCommand = (global::System.Windows.Input.ICommand)Value;
        }

        private object get_55_TabView_AddTabButtonCommandParameter(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).AddTabButtonCommandParameter;
        }
        private void set_55_TabView_AddTabButtonCommandParameter(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).AddTabButtonCommandParameter = (global::System.Object)Value;
        }

        private object get_56_TabView_AllowDropTabs(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).AllowDropTabs;
        }
        private void set_56_TabView_AllowDropTabs(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).AllowDropTabs = (global::System.Boolean)Value;
        }

        private object get_57_TabView_CanDragTabs(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanDragTabs;
        }
        private void set_57_TabView_CanDragTabs(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanDragTabs = (global::System.Boolean)Value;
        }

        private object get_58_TabView_CanReorderTabs(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanReorderTabs;
        }
        private void set_58_TabView_CanReorderTabs(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanReorderTabs = (global::System.Boolean)Value;
        }

        private object get_59_TabView_CanTearOutTabs(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanTearOutTabs;
        }
        private void set_59_TabView_CanTearOutTabs(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanTearOutTabs = (global::System.Boolean)Value;
        }

        private object get_60_TabView_CloseButtonOverlayMode(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CloseButtonOverlayMode;
        }
        private void set_60_TabView_CloseButtonOverlayMode(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CloseButtonOverlayMode = (global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode)Value;
        }

        private object get_61_TabView_IsAddTabButtonVisible(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).IsAddTabButtonVisible;
        }
        private void set_61_TabView_IsAddTabButtonVisible(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).IsAddTabButtonVisible = (global::System.Boolean)Value;
        }

        private object get_62_TabView_SelectedIndex(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).SelectedIndex;
        }
        private void set_62_TabView_SelectedIndex(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).SelectedIndex = (global::System.Int32)Value;
        }

        private object get_63_TabView_SelectedItem(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).SelectedItem;
        }
        private void set_63_TabView_SelectedItem(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).SelectedItem = (global::System.Object)Value;
        }

        private object get_64_TabView_TabItemTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItemTemplate;
        }
        private void set_64_TabView_TabItemTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItemTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }

        private object get_65_TabView_TabItemTemplateSelector(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItemTemplateSelector;
        }
        private void set_65_TabView_TabItemTemplateSelector(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItemTemplateSelector = (global::Microsoft.UI.Xaml.Controls.DataTemplateSelector)Value;
        }

        private object get_66_TabView_TabItemsSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItemsSource;
        }
        private void set_66_TabView_TabItemsSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabItemsSource = (global::System.Object)Value;
        }

        private object get_67_TabView_TabStripFooter(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripFooter;
        }
        private void set_67_TabView_TabStripFooter(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripFooter = (global::System.Object)Value;
        }

        private object get_68_TabView_TabStripFooterTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripFooterTemplate;
        }
        private void set_68_TabView_TabStripFooterTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripFooterTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }

        private object get_69_TabView_TabStripHeader(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripHeader;
        }
        private void set_69_TabView_TabStripHeader(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripHeader = (global::System.Object)Value;
        }

        private object get_70_TabView_TabStripHeaderTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripHeaderTemplate;
        }
        private void set_70_TabView_TabStripHeaderTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripHeaderTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }

        private object get_71_TabView_TabWidthMode(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabWidthMode;
        }
        private void set_71_TabView_TabWidthMode(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabWidthMode = (global::Microsoft.UI.Xaml.Controls.TabViewWidthMode)Value;
        }

        private object get_72_TabViewItem_Header(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).Header;
        }
        private void set_72_TabViewItem_Header(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).Header = (global::System.Object)Value;
        }

        private object get_73_TabViewItem_HeaderTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).HeaderTemplate;
        }
        private void set_73_TabViewItem_HeaderTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).HeaderTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }

        private object get_74_TabViewItem_IconSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).IconSource;
        }
        private void set_74_TabViewItem_IconSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).IconSource = (global::Microsoft.UI.Xaml.Controls.IconSource)Value;
        }

        private object get_75_TabViewItem_IsClosable(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).IsClosable;
        }
        private void set_75_TabViewItem_IsClosable(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).IsClosable = (global::System.Boolean)Value;
        }

        private object get_76_TabViewItem_TabViewTemplateSettings(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TabViewItem)instance).TabViewTemplateSettings;
        }

        private object get_77_AboutView_ViewModel(object instance)
        {
            return ((global::Drabevex.Ui.Views.AboutView)instance).ViewModel;
        }

        private object get_78_TableView_ItemsSource(object instance)
        {
            return ((global::WinUI.TableView.TableView)instance).ItemsSource;
        }
        private void set_78_TableView_ItemsSource(object instance, object Value)
        {
            ((global::WinUI.TableView.TableView)instance).ItemsSource = (global::System.Collections.IList)Value;
        }

        private object get_79_TableView_IsReadOnly(object instance)
        {
            return ((global::WinUI.TableView.TableView)instance).IsReadOnly;
        }
        private void set_79_TableView_IsReadOnly(object instance, object Value)
        {
            ((global::WinUI.TableView.TableView)instance).IsReadOnly = (global::System.Boolean)Value;
        }

        private object get_80_TableView_AutoGenerateColumns(object instance)
        {
            return ((global::WinUI.TableView.TableView)instance).AutoGenerateColumns;
        }
        private void set_80_TableView_AutoGenerateColumns(object instance, object Value)
        {
            ((global::WinUI.TableView.TableView)instance).AutoGenerateColumns = (global::System.Boolean)Value;
        }

        private object get_81_TableView_CornerButtonMode(object instance)
        {
            return ((global::WinUI.TableView.TableView)instance).CornerButtonMode;
        }
        private void set_81_TableView_CornerButtonMode(object instance, object Value)
        {
            ((global::WinUI.TableView.TableView)instance).CornerButtonMode = (global::WinUI.TableView.TableViewCornerButtonMode)Value;
        }

        private object get_82_TableView_ShowExportOptions(object instance)
        {
            return ((global::WinUI.TableView.TableView)instance).ShowExportOptions;
        }
        private void set_82_TableView_ShowExportOptions(object instance, object Value)
        {
            ((global::WinUI.TableView.TableView)instance).ShowExportOptions = (global::System.Boolean)Value;
        }

        private object get_83_TableView_CanFilterColumns(object instance)
        {
            return ((global::WinUI.TableView.TableView)instance).CanFilterColumns;
        }
        private void set_83_TableView_CanFilterColumns(object instance, object Value)
        {
            ((global::WinUI.TableView.TableView)instance).CanFilterColumns = (global::System.Boolean)Value;
        }
    }
}
#endif
#pragma warning restore 419, 649, 824, 1591
