/*
 * Moves a local item, given by identifier and box id, from its original path to a target path.
 */
namespace Drabevex.Contracts.Services;

public interface IMoveLocalItemService
{
    Task MoveLocalItem(string identifier, string boxId, string originalFilePath, string targetFilePath);
}
