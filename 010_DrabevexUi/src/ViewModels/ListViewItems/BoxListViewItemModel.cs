/*
 * List item for one box, with a joined key and a details text built from its required fields.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Ui.ViewModels.ListViewItems;

public class BoxListViewItemModel
{
    /// <summary>
    /// Example: host "h1", user "u1", id "d9" gives "h1_u1_d9".
    /// </summary>
    public string Identifier => string.Join('_', HostKey.HostName, HostKey.UserId, DrabevexId);

    public string BoxDetails
    {
        get
        {
            // Name and id are always shown and Description only when it is not empty, with a blank
            // line between entries.
            List<string> details = [BoxName, DrabevexId];
            if (!string.IsNullOrEmpty(Description))
            {
                details.Add(Description);
            }

            return string.Join(Environment.NewLine + Environment.NewLine, details);
        }
    }

    public required DrabevexHostKey HostKey { get; set; }

    public required string DrabevexId { get; set; }

    public required string BoxName { get; set; }

    public required string Description { get; set; }

    public required string BoxType { get; set; }

    public required string BoxTypeImagePath { get; set; }

    public required bool IsSelectedForSync { get; set; }
}
