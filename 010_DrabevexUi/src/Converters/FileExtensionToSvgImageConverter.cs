/*
 * Resolves a bound file extension to an SVG icon kept in a shared resource dictionary, caching
 * each icon by name so repeated conversions reuse one SvgImageSource. Convert asks ImageHelper for
 * the icon name, checks the cache, then looks the name up under a FileType_ prefix.
 */
using Drabevex.Utilities.System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media.Imaging;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Converters;

[SupportedOSPlatform("windows10.0.17763.0")]
public class FileExtensionToSvgImageConverter : IValueConverter
{
    internal static readonly ResourceDictionary ResourceDictionarySVGs = new()
    {
        Source = new Uri("ms-appx:///Drabevex.Styles/Resources/SVGs.xaml")
    };


    internal static readonly Dictionary<string, SvgImageSource> ImageCache = [];

    private static object? GetResourceByKey(string svgKey)
    {
        // The key is lowercased and ".svg" removed, so a name like Pdf.svg becomes FileType_pdf.
        return ResourceDictionarySVGs[$"FileType_{svgKey.ToLower().Replace(".svg", string.Empty)}"];
    }

    #region IValueConverter

    public object? Convert(object value, Type targetType, object parameter, string language)
    {
        string? fileExtension = default;

        if (value is not null)
        {
            // Non-string values become null here and reach ImageHelper as null.
            fileExtension = value as string;
        }

        string fileName = ImageHelper.GetImageNameByExtension(fileExtension);

        if (ImageCache.TryGetValue(fileName, out SvgImageSource? cachedImage))
        {
            return cachedImage;
        }

        SvgImageSource image = (SvgImageSource)GetResourceByKey(fileName)!;

        ImageCache.Add(fileName, image);

        return image;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }

    #endregion IValueConverter
}
