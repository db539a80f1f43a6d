/*
 * Supplies XAML with a boolean that is true when a debugger is attached at the moment the markup
 * value is provided.
 */
using System.Diagnostics;
using Microsoft.UI.Xaml.Markup;

namespace Drabevex.Ui.MarkupExtensions;

public class DebuggerAttachedExtension : MarkupExtension
{
    protected override object ProvideValue()
    {
        return DebuggerAttachedExtensionInner.ProvideValue();
    }
}

internal static class DebuggerAttachedExtensionInner
{
    internal static bool ProvideValue()
    {
        return Debugger.IsAttached;
    }
}
