using Drabevex.Contracts.Models;

namespace Drabevex.Utilities.Placeholders
{
    /// <summary>
    /// Provides utility methods for placeholder identifier operations.
    /// </summary>
    public static class PlaceHolderIdentifierUtilities
    {
        /// <summary>
        /// The separator must not appear inside a host name, user id or item id, or the parsed part
        /// count changes and parsing throws or splits the wrong fields.
        /// </summary>
        private const char SeparatorForPlaceHolderIdentifier = '_';

        /// <summary>
        /// Extracts Drabevex host information and item identifier from a placeholder identifier.
        /// </summary>
        /// <param name="placeholderIdentifier">The placeholder identifier to parse.</param>
        /// <returns>A tuple containing the Drabevex host key and item identifier.</returns>
        /// <exception cref="InvalidOperationException">Thrown when the placeholder identifier format is invalid.</exception>
        public static (DrabevexHostKey DrabevexHostKey, string DrabevexItemId) GetDrabevexInfoFromPlaceholderItem(string placeholderIdentifier)
        {
            // A string with no separator gives one part and is treated as a local asset. For
            // example "h_u_42" gives host "h", user "u" and item "42".
            var parts = placeholderIdentifier.Split(SeparatorForPlaceHolderIdentifier);
            // Two parts, or four or more, fall to the throwing arm, so "host_id" without a user id
            // is rejected.
            return parts.Length switch
            {
                // LocalAsset
                1 => (new DrabevexHostKey() { HostName = "localAsset", UserId = string.Empty }, parts[0]),
                // CloudHost
                3 => (new DrabevexHostKey() { HostName = parts[0], UserId = parts[1] }, parts[2]),
                _ => throw new InvalidOperationException($"Key was not in expected format 'host_drabevexId' or 'localAsset': {placeholderIdentifier}")
            };
        }

        /// <summary>
        /// Creates a placeholder identifier string for an Drabevex item.
        /// </summary>
        /// <param name="drabevexItem">The Drabevex item model to create the identifier for.</param>
        /// <returns>A placeholder identifier string in the format 'hostName_userId_drabevexId'.</returns>
        public static string CreatePlaceholderIdentifierForDrabevexItem(this DrabevexItemModel drabevexItem)
        {
            // The order host, user, id must match the index order used when parsing, so that
            // identifiers round-trip.
            IList<string> items = [
                drabevexItem.DrabevexHostKey.HostName,
                drabevexItem.DrabevexHostKey.UserId,
                drabevexItem.DrabevexId
            ];

            // An empty UserId still yields two separators ("h__42"), which parses back as three
            // parts with an empty user.
            return string.Join(SeparatorForPlaceHolderIdentifier, items);
        }
    }
}
