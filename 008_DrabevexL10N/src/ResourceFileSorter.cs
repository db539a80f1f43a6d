/*
 * Writes a copy of a resx-style XML file with its data elements sorted by name, then returns true
 * only if that copy matches the input when both are reloaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Drabevex.L10N
{
    public static class ResourceFileSorter
    {
        public static bool Sort(string resxFilename, string resxFilenameSorted)
        {
            XDocument document = XDocument.Load(resxFilename);
            XElement? root = document.Root;
            if (root == null)
                return false;

            // The ordinal order is the same on every culture, and data elements without a name
            // attribute sort first.
            var data = root.Elements("data")
                           .OrderBy(e => (string?)e.Attribute("name"), StringComparer.Ordinal)
                           .ToList();

            root.Elements("data").Remove();
            // The sorted elements are appended after every other child of the root.
            root.Add(data);

            document.Save(resxFilenameSorted);

            if (!File.ReadAllText(resxFilenameSorted).EndsWith(Environment.NewLine))
                File.AppendAllText(resxFilenameSorted, Environment.NewLine);

            XDocument original = XDocument.Load(resxFilename);
            XDocument modified = XDocument.Load(resxFilenameSorted);
            // DeepEquals is order-sensitive, so any data element that moved makes this false.
            return XNode.DeepEquals(original, modified);
        }
    }
}
