/*
 * Result of fetching boxes: a success flag and the boxes returned.
 */
namespace Drabevex.Contracts.Models;

public class GetBoxesResultModel
{
    public bool Successful { get; set; }
    public IEnumerable<BoxModel> Boxes { get; set; }
}
