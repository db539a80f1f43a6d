namespace Drabevex.Ui.Drabevex_Ui_XamlTypeInfo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Linq.Expressions;
    using global::System.Runtime.InteropServices;

    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2604")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    partial class XamlTypeInfoProvider
    {
        public Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByType(Type type)
        {         
            Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
                {
                    return xamlType;
                }
            int typeIndex = LookupTypeIndexByType(type);
                if(typeIndex!=-1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                XamlUserType userType = xamlType as XamlUserType;
                if(xamlType==null || (userType!=null && userType.IsReturnTypeStub && !userType.IsLocalType))
                {
                    Microsoft.UI.Xaml.Markup.IXamlType moreXamlType = CheckOtherMetadataProvidersForType(type);
                    if (moreXamlType != null)
                    {
                        if (moreXamlType.IsConstructible || xamlType == null)
                        {
                            xamlType = moreXamlType;
                        }
                    }
                }
                if(xamlType!=null)
                {
                    _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                    _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
                }
            }
            return xamlType;
        }
        public Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {  
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }        
            Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
                {
                    return xamlType;
                }            
            int typeIndex = LookupTypeIndexByName(typeName);
                if(typeIndex!=-1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                XamlUserType userType = xamlType as XamlUserType;
                if(xamlType==null || (userType!=null && userType.IsReturnTypeStub && !userType.IsLocalType))
                {
                    Microsoft.UI.Xaml.Markup.IXamlType moreXamlType = CheckOtherMetadataProvidersForName(typeName);
                    if (moreXamlType != null)
                    {
                        if (moreXamlType.IsConstructible || xamlType == null)
                        {
                            xamlType = moreXamlType;
                        }
                    }
                }
                if(xamlType!=null)
                {
                    _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                    _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
                }
            }
            return xamlType;
        }

        public Microsoft.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {  
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }        
            Microsoft.UI.Xaml.Markup.IXamlMember xamlMember;
            lock (_xamlMembers)
            {
                if (_xamlMembers.TryGetValue(longMemberName, out xamlMember))
                {
                    return xamlMember;
                }
                xamlMember = CreateXamlMember(longMemberName);
                if (xamlMember != null)
                {
                    _xamlMembers.Add(longMemberName, xamlMember);
                }
            }
            return xamlMember;
        }

        string[] _typeNameTable = null;
        Type[] _typeTable = null;        

        void InitTypeTables()
        {
            _typeNameTable = new string[136];
            _typeNameTable[0] = "Drabevex.Ui.Controls.StateSymbol";
            _typeNameTable[1] = "Microsoft.UI.Xaml.Controls.UserControl";
            _typeNameTable[2] = "Double";
            _typeNameTable[3] = "Microsoft.UI.Xaml.Media.Brush";
            _typeNameTable[4] = "String";
            _typeNameTable[5] = "Drabevex.Ui.Controls.ListViewItemWithSymbol";
            _typeNameTable[6] = "Drabevex.Ui.Controls.ListViewItemWithSymbolBinding";
            _typeNameTable[7] = "Drabevex.Ui.Controls.SpacerHorizontalInner";
            _typeNameTable[8] = "Drabevex.Ui.Controls.SpacerHorizontalOuter";
            _typeNameTable[9] = "H.NotifyIcon.TaskbarIcon";
            _typeNameTable[10] = "Microsoft.UI.Xaml.FrameworkElement";
            _typeNameTable[11] = "H.NotifyIcon.ContextMenuMode";
            _typeNameTable[12] = "System.Enum";
            _typeNameTable[13] = "System.ValueType";
            _typeNameTable[14] = "Object";
            _typeNameTable[15] = "Boolean";
            _typeNameTable[16] = "System.Windows.Input.ICommand";
            _typeNameTable[17] = "H.NotifyIcon.Core.TrayIcon";
            _typeNameTable[18] = "H.NotifyIcon.Core.PopupActivationMode";
            _typeNameTable[19] = "Microsoft.UI.Xaml.Media.ImageSource";
            _typeNameTable[20] = "Microsoft.UI.Xaml.UIElement";
            _typeNameTable[21] = "Microsoft.UI.Xaml.Controls.Primitives.Popup";
            _typeNameTable[22] = "Microsoft.UI.Xaml.Controls.Primitives.PlacementMode";
            _typeNameTable[23] = "Microsoft.UI.Xaml.Thickness";
            _typeNameTable[24] = "Guid";
            _typeNameTable[25] = "System.Drawing.Icon";
            _typeNameTable[26] = "System.MarshalByRefObject";
            _typeNameTable[27] = "Microsoft.UI.Xaml.Controls.ToolTip";
            _typeNameTable[28] = "Microsoft.UI.Xaml.DependencyObject";
            _typeNameTable[29] = "Drabevex.Ui.MarkupExtensions.L10NExtension";
            _typeNameTable[30] = "Microsoft.UI.Xaml.Markup.MarkupExtension";
            _typeNameTable[31] = "Drabevex.L10N.TranslationKeysAsEnum";
            _typeNameTable[32] = "Drabevex.Contracts.Enums.DesignTimeValueMode";
            _typeNameTable[33] = "Drabevex.Contracts.Enums.CultureInfoKey";
            _typeNameTable[34] = "Drabevex.Ui.Controls.TrayIconControl";
            _typeNameTable[35] = "Drabevex.Ui.ViewModels.TrayIconViewModel";
            _typeNameTable[36] = "Drabevex.Ui.Views.BaseWindow";
            _typeNameTable[37] = "Microsoft.UI.Xaml.Window";
            _typeNameTable[38] = "Int32";
            _typeNameTable[39] = "Drabevex.Contracts.Enums.WindowPosition";
            _typeNameTable[40] = "Microsoft.UI.Xaml.Controls.Panel";
            _typeNameTable[41] = "Microsoft.UI.Xaml.Controls.TabView";
            _typeNameTable[42] = "Microsoft.UI.Xaml.Controls.Control";
            _typeNameTable[43] = "System.Collections.Generic.IList`1<Object>";
            _typeNameTable[44] = "Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode";
            _typeNameTable[45] = "Microsoft.UI.Xaml.DataTemplate";
            _typeNameTable[46] = "Microsoft.UI.Xaml.Controls.DataTemplateSelector";
            _typeNameTable[47] = "Microsoft.UI.Xaml.Controls.TabViewWidthMode";
            _typeNameTable[48] = "Microsoft.UI.Xaml.Controls.TabViewItem";
            _typeNameTable[49] = "Microsoft.UI.Xaml.Controls.ListViewItem";
            _typeNameTable[50] = "Microsoft.UI.Xaml.Controls.ContentControl";
            _typeNameTable[51] = "Microsoft.UI.Xaml.Controls.IconSource";
            _typeNameTable[52] = "Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings";
            _typeNameTable[53] = "Drabevex.Ui.Views.AboutView";
            _typeNameTable[54] = "Drabevex.Ui.ViewModels.AboutViewModel";
            _typeNameTable[55] = "Drabevex.Ui.Converters.DebuggerAttachedToVisibilityConverter";
            _typeNameTable[56] = "Drabevex.Ui.Converters.DrawingColorToBrushConverter";
            _typeNameTable[57] = "Drabevex.Ui.Converters.FileExtensionToSvgImageConverter";
            _typeNameTable[58] = "WinUI.TableView.TableView";
            _typeNameTable[59] = "Microsoft.UI.Xaml.Controls.ListView";
            _typeNameTable[60] = "Microsoft.UI.Xaml.Controls.ItemsControl";
            _typeNameTable[61] = "System.Collections.IList";
            _typeNameTable[62] = "WinUI.TableView.TableViewCornerButtonMode";
            _typeNameTable[63] = "WinUI.TableView.TableViewColumnsCollection";
            _typeNameTable[64] = "System.Collections.ObjectModel.ObservableCollection`1<WinUI.TableView.TableViewColumn>";
            _typeNameTable[65] = "System.Collections.ObjectModel.Collection`1<WinUI.TableView.TableViewColumn>";
            _typeNameTable[66] = "WinUI.TableView.TableViewColumn";
            _typeNameTable[67] = "Microsoft.UI.Xaml.GridLength";
            _typeNameTable[68] = "System.Nullable`1<Double>";
            _typeNameTable[69] = "Microsoft.UI.Xaml.Style";
            _typeNameTable[70] = "WinUI.TableView.TableViewColumnHeader";
            _typeNameTable[71] = "Microsoft.UI.Xaml.Visibility";
            _typeNameTable[72] = "System.Nullable`1<Int32>";
            _typeNameTable[73] = "System.Nullable`1<WinUI.TableView.SortDirection>";
            _typeNameTable[74] = "WinUI.TableView.SortDirection";
            _typeNameTable[75] = "Microsoft.UI.Xaml.Data.ICollectionView";
            _typeNameTable[76] = "System.Collections.Generic.IList`1<WinUI.TableView.SortDescription>";
            _typeNameTable[77] = "WinUI.TableView.SortDescription";
            _typeNameTable[78] = "System.Collections.IComparer";
            _typeNameTable[79] = "System.Func`2<Object, Object>";
            _typeNameTable[80] = "System.MulticastDelegate";
            _typeNameTable[81] = "System.Delegate";
            _typeNameTable[82] = "System.Collections.Generic.IList`1<WinUI.TableView.FilterDescription>";
            _typeNameTable[83] = "WinUI.TableView.FilterDescription";
            _typeNameTable[84] = "System.Predicate`1<Object>";
            _typeNameTable[85] = "System.Nullable`1<WinUI.TableView.TableViewCellSlot>";
            _typeNameTable[86] = "WinUI.TableView.TableViewCellSlot";
            _typeNameTable[87] = "WinUI.TableView.IColumnFilterHandler";
            _typeNameTable[88] = "Microsoft.UI.Xaml.Controls.ListViewSelectionMode";
            _typeNameTable[89] = "WinUI.TableView.TableViewSelectionUnit";
            _typeNameTable[90] = "WinUI.TableView.TableViewGridLinesVisibility";
            _typeNameTable[91] = "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase";
            _typeNameTable[92] = "WinUI.TableView.TableViewTextColumn";
            _typeNameTable[93] = "WinUI.TableView.TableViewBoundColumn";
            _typeNameTable[94] = "Microsoft.UI.Xaml.Data.Binding";
            _typeNameTable[95] = "Drabevex.Ui.Views.AppActivitiesView";
            _typeNameTable[96] = "Drabevex.Ui.ViewModels.AppActivitiesViewModel";
            _typeNameTable[97] = "Drabevex.Ui.Converters.BoxBehaviourToDisplayNameConverter";
            _typeNameTable[98] = "Microsoft.UI.Xaml.Controls.NumberBox";
            _typeNameTable[99] = "Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode";
            _typeNameTable[100] = "Windows.Globalization.NumberFormatting.INumberFormatter2";
            _typeNameTable[101] = "Microsoft.UI.Xaml.Media.SolidColorBrush";
            _typeNameTable[102] = "Microsoft.UI.Xaml.TextReadingOrder";
            _typeNameTable[103] = "Microsoft.UI.Xaml.Controls.NumberBoxValidationMode";
            _typeNameTable[104] = "Drabevex.Ui.Views.AppSettingsView";
            _typeNameTable[105] = "Drabevex.Ui.ViewModels.AppSettingsViewModel";
            _typeNameTable[106] = "Microsoft.UI.Xaml.Controls.ProgressRing";
            _typeNameTable[107] = "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings";
            _typeNameTable[108] = "Drabevex.Ui.Views.DialogView";
            _typeNameTable[109] = "Drabevex.Ui.ViewModels.DialogViewModel";
            _typeNameTable[110] = "Drabevex.Ui.Converters.ReadOnlyToTextAlignmentConverter";
            _typeNameTable[111] = "Drabevex.Ui.Converters.StringNullOrEmptyToSelectedConverter";
            _typeNameTable[112] = "Drabevex.Ui.Converters.LoginValidationTypeToSelectedTabIndexConverter";
            _typeNameTable[113] = "Drabevex.Ui.Converters.BooleanToPasswordRevealModeConverter";
            _typeNameTable[114] = "Drabevex.Ui.Views.LoginView";
            _typeNameTable[115] = "Drabevex.Ui.ViewModels.LoginViewModel";
            _typeNameTable[116] = "Microsoft.UI.Xaml.Media.MicaBackdrop";
            _typeNameTable[117] = "Microsoft.UI.Xaml.Media.SystemBackdrop";
            _typeNameTable[118] = "Microsoft.UI.Composition.SystemBackdrops.MicaKind";
            _typeNameTable[119] = "Microsoft.UI.Xaml.Controls.InfoBar";
            _typeNameTable[120] = "Microsoft.UI.Xaml.Controls.Primitives.ButtonBase";
            _typeNameTable[121] = "Microsoft.UI.Xaml.Controls.InfoBarSeverity";
            _typeNameTable[122] = "Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings";
            _typeNameTable[123] = "Drabevex.Ui.Views.NewAppVersionAvailableView";
            _typeNameTable[124] = "Drabevex.Ui.ViewModels.NewAppVersionAvailableViewModel";
            _typeNameTable[125] = "WinUI.TableView.TableViewCheckBoxColumn";
            _typeNameTable[126] = "WinUI.TableView.TableViewTemplateColumn";
            _typeNameTable[127] = "Drabevex.Ui.Views.SelectBoxesView";
            _typeNameTable[128] = "Drabevex.Ui.ViewModels.SelectBoxesViewModel";
            _typeNameTable[129] = "Drabevex.Ui.Views.SplashScreenView";
            _typeNameTable[130] = "Drabevex.Ui.ViewModels.SplashScreenViewModel";
            _typeNameTable[131] = "Drabevex.Ui.Converters.AppStateToBusyConverter";
            _typeNameTable[132] = "Drabevex.Ui.Views.SyncOverviewView";
            _typeNameTable[133] = "Drabevex.Ui.ViewModels.SyncOverviewViewModel";
            _typeNameTable[134] = "Microsoft.UI.Xaml.Controls.TreeViewNode";
            _typeNameTable[135] = "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>";

            _typeTable = new Type[136];
            _typeTable[0] = typeof(global::Drabevex.Ui.Controls.StateSymbol);
            _typeTable[1] = typeof(global::Microsoft.UI.Xaml.Controls.UserControl);
            _typeTable[2] = typeof(global::System.Double);
            _typeTable[3] = typeof(global::Microsoft.UI.Xaml.Media.Brush);
            _typeTable[4] = typeof(global::System.String);
            _typeTable[5] = typeof(global::Drabevex.Ui.Controls.ListViewItemWithSymbol);
            _typeTable[6] = typeof(global::Drabevex.Ui.Controls.ListViewItemWithSymbolBinding);
            _typeTable[7] = typeof(global::Drabevex.Ui.Controls.SpacerHorizontalInner);
            _typeTable[8] = typeof(global::Drabevex.Ui.Controls.SpacerHorizontalOuter);
            _typeTable[9] = typeof(global::H.NotifyIcon.TaskbarIcon);
            _typeTable[10] = typeof(global::Microsoft.UI.Xaml.FrameworkElement);
            _typeTable[11] = typeof(global::H.NotifyIcon.ContextMenuMode);
            _typeTable[12] = typeof(global::System.Enum);
            _typeTable[13] = typeof(global::System.ValueType);
            _typeTable[14] = typeof(global::System.Object);
            _typeTable[15] = typeof(global::System.Boolean);
            _typeTable[16] = typeof(global::System.Windows.Input.ICommand);
            _typeTable[17] = typeof(global::H.NotifyIcon.Core.TrayIcon);
            _typeTable[18] = typeof(global::H.NotifyIcon.Core.PopupActivationMode);
            _typeTable[19] = typeof(global::Microsoft.UI.Xaml.Media.ImageSource);
            _typeTable[20] = typeof(global::Microsoft.UI.Xaml.UIElement);
            _typeTable[21] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.Popup);
            _typeTable[22] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.PlacementMode);
            _typeTable[23] = typeof(global::Microsoft.UI.Xaml.Thickness);
            _typeTable[24] = typeof(global::System.Guid);
            _typeTable[25] = typeof(global::System.Drawing.Icon);
            _typeTable[26] = typeof(global::System.MarshalByRefObject);
            _typeTable[27] = typeof(global::Microsoft.UI.Xaml.Controls.ToolTip);
            _typeTable[28] = typeof(global::Microsoft.UI.Xaml.DependencyObject);
            _typeTable[29] = typeof(global::Drabevex.Ui.MarkupExtensions.L10NExtension);
            _typeTable[30] = typeof(global::Microsoft.UI.Xaml.Markup.MarkupExtension);
            _typeTable[31] = typeof(global::Drabevex.L10N.TranslationKeysAsEnum);
            _typeTable[32] = typeof(global::Drabevex.Contracts.Enums.DesignTimeValueMode);
            _typeTable[33] = typeof(global::Drabevex.Contracts.Enums.CultureInfoKey);
            _typeTable[34] = typeof(global::Drabevex.Ui.Controls.TrayIconControl);
            _typeTable[35] = typeof(global::Drabevex.Ui.ViewModels.TrayIconViewModel);
            _typeTable[36] = typeof(global::Drabevex.Ui.Views.BaseWindow);
            _typeTable[37] = typeof(global::Microsoft.UI.Xaml.Window);
            _typeTable[38] = typeof(global::System.Int32);
            _typeTable[39] = typeof(global::Drabevex.Contracts.Enums.WindowPosition);
            _typeTable[40] = typeof(global::Microsoft.UI.Xaml.Controls.Panel);
            _typeTable[41] = typeof(global::Microsoft.UI.Xaml.Controls.TabView);
            _typeTable[42] = typeof(global::Microsoft.UI.Xaml.Controls.Control);
            _typeTable[43] = typeof(global::System.Collections.Generic.IList<global::System.Object>);
            _typeTable[44] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode);
            _typeTable[45] = typeof(global::Microsoft.UI.Xaml.DataTemplate);
            _typeTable[46] = typeof(global::Microsoft.UI.Xaml.Controls.DataTemplateSelector);
            _typeTable[47] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewWidthMode);
            _typeTable[48] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewItem);
            _typeTable[49] = typeof(global::Microsoft.UI.Xaml.Controls.ListViewItem);
            _typeTable[50] = typeof(global::Microsoft.UI.Xaml.Controls.ContentControl);
            _typeTable[51] = typeof(global::Microsoft.UI.Xaml.Controls.IconSource);
            _typeTable[52] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings);
            _typeTable[53] = typeof(global::Drabevex.Ui.Views.AboutView);
            _typeTable[54] = typeof(global::Drabevex.Ui.ViewModels.AboutViewModel);
            _typeTable[55] = typeof(global::Drabevex.Ui.Converters.DebuggerAttachedToVisibilityConverter);
            _typeTable[56] = typeof(global::Drabevex.Ui.Converters.DrawingColorToBrushConverter);
            _typeTable[57] = typeof(global::Drabevex.Ui.Converters.FileExtensionToSvgImageConverter);
            _typeTable[58] = typeof(global::WinUI.TableView.TableView);
            _typeTable[59] = typeof(global::Microsoft.UI.Xaml.Controls.ListView);
            _typeTable[60] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsControl);
            _typeTable[61] = typeof(global::System.Collections.IList);
            _typeTable[62] = typeof(global::WinUI.TableView.TableViewCornerButtonMode);
            _typeTable[63] = typeof(global::WinUI.TableView.TableViewColumnsCollection);
            _typeTable[64] = typeof(global::System.Collections.ObjectModel.ObservableCollection<global::WinUI.TableView.TableViewColumn>);
            _typeTable[65] = typeof(global::System.Collections.ObjectModel.Collection<global::WinUI.TableView.TableViewColumn>);
            _typeTable[66] = typeof(global::WinUI.TableView.TableViewColumn);
            _typeTable[67] = typeof(global::Microsoft.UI.Xaml.GridLength);
            _typeTable[68] = typeof(global::System.Nullable<global::System.Double>);
            _typeTable[69] = typeof(global::Microsoft.UI.Xaml.Style);
            _typeTable[70] = typeof(global::WinUI.TableView.TableViewColumnHeader);
            _typeTable[71] = typeof(global::Microsoft.UI.Xaml.Visibility);
            _typeTable[72] = typeof(global::System.Nullable<global::System.Int32>);
            _typeTable[73] = typeof(global::System.Nullable<global::WinUI.TableView.SortDirection>);
            _typeTable[74] = typeof(global::WinUI.TableView.SortDirection);
            _typeTable[75] = typeof(global::Microsoft.UI.Xaml.Data.ICollectionView);
            _typeTable[76] = typeof(global::System.Collections.Generic.IList<global::WinUI.TableView.SortDescription>);
            _typeTable[77] = typeof(global::WinUI.TableView.SortDescription);
            _typeTable[78] = typeof(global::System.Collections.IComparer);
            _typeTable[79] = typeof(global::System.Func<global::System.Object, global::System.Object>);
            _typeTable[80] = typeof(global::System.MulticastDelegate);
            _typeTable[81] = typeof(global::System.Delegate);
            _typeTable[82] = typeof(global::System.Collections.Generic.IList<global::WinUI.TableView.FilterDescription>);
            _typeTable[83] = typeof(global::WinUI.TableView.FilterDescription);
            _typeTable[84] = typeof(global::System.Predicate<global::System.Object>);
            _typeTable[85] = typeof(global::System.Nullable<global::WinUI.TableView.TableViewCellSlot>);
            _typeTable[86] = typeof(global::WinUI.TableView.TableViewCellSlot);
            _typeTable[87] = typeof(global::WinUI.TableView.IColumnFilterHandler);
            _typeTable[88] = typeof(global::Microsoft.UI.Xaml.Controls.ListViewSelectionMode);
            _typeTable[89] = typeof(global::WinUI.TableView.TableViewSelectionUnit);
            _typeTable[90] = typeof(global::WinUI.TableView.TableViewGridLinesVisibility);
            _typeTable[91] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase);
            _typeTable[92] = typeof(global::WinUI.TableView.TableViewTextColumn);
            _typeTable[93] = typeof(global::WinUI.TableView.TableViewBoundColumn);
            _typeTable[94] = typeof(global::Microsoft.UI.Xaml.Data.Binding);
            _typeTable[95] = typeof(global::Drabevex.Ui.Views.AppActivitiesView);
            _typeTable[96] = typeof(global::Drabevex.Ui.ViewModels.AppActivitiesViewModel);
            _typeTable[97] = typeof(global::Drabevex.Ui.Converters.BoxBehaviourToDisplayNameConverter);
            _typeTable[98] = typeof(global::Microsoft.UI.Xaml.Controls.NumberBox);
            _typeTable[99] = typeof(global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode);
            _typeTable[100] = typeof(global::Windows.Globalization.NumberFormatting.INumberFormatter2);
            _typeTable[101] = typeof(global::Microsoft.UI.Xaml.Media.SolidColorBrush);
            _typeTable[102] = typeof(global::Microsoft.UI.Xaml.TextReadingOrder);
            _typeTable[103] = typeof(global::Microsoft.UI.Xaml.Controls.NumberBoxValidationMode);
            _typeTable[104] = typeof(global::Drabevex.Ui.Views.AppSettingsView);
            _typeTable[105] = typeof(global::Drabevex.Ui.ViewModels.AppSettingsViewModel);
            _typeTable[106] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing);
            _typeTable[107] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings);
            _typeTable[108] = typeof(global::Drabevex.Ui.Views.DialogView);
            _typeTable[109] = typeof(global::Drabevex.Ui.ViewModels.DialogViewModel);
            _typeTable[110] = typeof(global::Drabevex.Ui.Converters.ReadOnlyToTextAlignmentConverter);
            _typeTable[111] = typeof(global::Drabevex.Ui.Converters.StringNullOrEmptyToSelectedConverter);
            _typeTable[112] = typeof(global::Drabevex.Ui.Converters.LoginValidationTypeToSelectedTabIndexConverter);
            _typeTable[113] = typeof(global::Drabevex.Ui.Converters.BooleanToPasswordRevealModeConverter);
            _typeTable[114] = typeof(global::Drabevex.Ui.Views.LoginView);
            _typeTable[115] = typeof(global::Drabevex.Ui.ViewModels.LoginViewModel);
            _typeTable[116] = typeof(global::Microsoft.UI.Xaml.Media.MicaBackdrop);
            _typeTable[117] = typeof(global::Microsoft.UI.Xaml.Media.SystemBackdrop);
            _typeTable[118] = typeof(global::Microsoft.UI.Composition.SystemBackdrops.MicaKind);
            _typeTable[119] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBar);
            _typeTable[120] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase);
            _typeTable[121] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBarSeverity);
            _typeTable[122] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings);
            _typeTable[123] = typeof(global::Drabevex.Ui.Views.NewAppVersionAvailableView);
            _typeTable[124] = typeof(global::Drabevex.Ui.ViewModels.NewAppVersionAvailableViewModel);
            _typeTable[125] = typeof(global::WinUI.TableView.TableViewCheckBoxColumn);
            _typeTable[126] = typeof(global::WinUI.TableView.TableViewTemplateColumn);
            _typeTable[127] = typeof(global::Drabevex.Ui.Views.SelectBoxesView);
            _typeTable[128] = typeof(global::Drabevex.Ui.ViewModels.SelectBoxesViewModel);
            _typeTable[129] = typeof(global::Drabevex.Ui.Views.SplashScreenView);
            _typeTable[130] = typeof(global::Drabevex.Ui.ViewModels.SplashScreenViewModel);
            _typeTable[131] = typeof(global::Drabevex.Ui.Converters.AppStateToBusyConverter);
            _typeTable[132] = typeof(global::Drabevex.Ui.Views.SyncOverviewView);
            _typeTable[133] = typeof(global::Drabevex.Ui.ViewModels.SyncOverviewViewModel);
            _typeTable[134] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode);
            _typeTable[135] = typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>);
        }

        int LookupTypeIndexByName(string typeName)
        {
            if (_typeNameTable == null)
            {
                InitTypeTables();
            }

            for (int i=0; i<_typeNameTable.Length; i++)
            {
                if(0 == string.CompareOrdinal(_typeNameTable[i], typeName))
                {
                    return i;
                }
            }
            return -1;
        }

        int LookupTypeIndexByType(Type type)
        {
            if (_typeTable == null)
            {
                InitTypeTables();
            }
            for(int i=0; i<_typeTable.Length; i++)
            {
                if(type == _typeTable[i])
                {
                    return i;
                }
            }
            return -1;
        }

        object Activate_0_StateSymbol() { return new global::Drabevex.Ui.Controls.StateSymbol(); }
        object Activate_5_ListViewItemWithSymbol() { return new global::Drabevex.Ui.Controls.ListViewItemWithSymbol(); }
        object Activate_6_ListViewItemWithSymbolBinding() { return new global::Drabevex.Ui.Controls.ListViewItemWithSymbolBinding(); }
        object Activate_7_SpacerHorizontalInner() { return new global::Drabevex.Ui.Controls.SpacerHorizontalInner(); }
        object Activate_8_SpacerHorizontalOuter() { return new global::Drabevex.Ui.Controls.SpacerHorizontalOuter(); }
        object Activate_9_TaskbarIcon() { return new global::H.NotifyIcon.TaskbarIcon(); }
        object Activate_17_TrayIcon() { return new global::H.NotifyIcon.Core.TrayIcon(); }
        object Activate_29_L10NExtension() { return new global::Drabevex.Ui.MarkupExtensions.L10NExtension(); }
        object Activate_41_TabView() { return new global::Microsoft.UI.Xaml.Controls.TabView(); }
        object Activate_48_TabViewItem() { return new global::Microsoft.UI.Xaml.Controls.TabViewItem(); }
        object Activate_52_TabViewItemTemplateSettings() { return new global::Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings(); }
        object Activate_55_DebuggerAttachedToVisibilityConverter() { return new global::Drabevex.Ui.Converters.DebuggerAttachedToVisibilityConverter(); }
        object Activate_56_DrawingColorToBrushConverter() { return new global::Drabevex.Ui.Converters.DrawingColorToBrushConverter(); }
        object Activate_57_FileExtensionToSvgImageConverter() { return new global::Drabevex.Ui.Converters.FileExtensionToSvgImageConverter(); }
        object Activate_58_TableView() { return new global::WinUI.TableView.TableView(); }
        object Activate_63_TableViewColumnsCollection() { return new global::WinUI.TableView.TableViewColumnsCollection(); }
        object Activate_64_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::WinUI.TableView.TableViewColumn>(); }
        object Activate_65_Collection() { return new global::System.Collections.ObjectModel.Collection<global::WinUI.TableView.TableViewColumn>(); }
        object Activate_70_TableViewColumnHeader() { return new global::WinUI.TableView.TableViewColumnHeader(); }
        object Activate_92_TableViewTextColumn() { return new global::WinUI.TableView.TableViewTextColumn(); }
        object Activate_97_BoxBehaviourToDisplayNameConverter() { return new global::Drabevex.Ui.Converters.BoxBehaviourToDisplayNameConverter(); }
        object Activate_98_NumberBox() { return new global::Microsoft.UI.Xaml.Controls.NumberBox(); }
        object Activate_106_ProgressRing() { return new global::Microsoft.UI.Xaml.Controls.ProgressRing(); }
        object Activate_109_DialogViewModel() { return new global::Drabevex.Ui.ViewModels.DialogViewModel(); }
        object Activate_110_ReadOnlyToTextAlignmentConverter() { return new global::Drabevex.Ui.Converters.ReadOnlyToTextAlignmentConverter(); }
        object Activate_111_StringNullOrEmptyToSelectedConverter() { return new global::Drabevex.Ui.Converters.StringNullOrEmptyToSelectedConverter(); }
        object Activate_112_LoginValidationTypeToSelectedTabIndexConverter() { return new global::Drabevex.Ui.Converters.LoginValidationTypeToSelectedTabIndexConverter(); }
        object Activate_113_BooleanToPasswordRevealModeConverter() { return new global::Drabevex.Ui.Converters.BooleanToPasswordRevealModeConverter(); }
        object Activate_116_MicaBackdrop() { return new global::Microsoft.UI.Xaml.Media.MicaBackdrop(); }
        object Activate_119_InfoBar() { return new global::Microsoft.UI.Xaml.Controls.InfoBar(); }

        private List<Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders = new List<Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>();

    }
}
