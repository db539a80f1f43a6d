namespace Drabevex.Contracts.Models;

/// <summary>
/// A node of a printable tree (implemented by Drabevex.Utilities.Persistence.NodeTreeItem).
/// </summary>
public interface INodeTreeItem
{
    string Name { get; }
    List<INodeTreeItem> Children { get; }
}
