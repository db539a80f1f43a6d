/*
 * Renders a tree of named nodes as indented text lines. NodeTreeItem holds a name and a child
 * list. NodeTreeStyle holds the strings drawn before a node and the strings carried into its
 * children's indent. BuildNodeTree walks the tree depth first and appends one line per node to a
 * shared StringBuilder.
 */
using Drabevex.Contracts.Models;
using System.Text;

namespace Drabevex.Utilities.Persistence;

public class NodeTreeItem : INodeTreeItem
{
    public static INodeTreeItem Create(string name)
    {
        return new NodeTreeItem(name);
    }

    public static INodeTreeItem Create(string name, IEnumerable<string> children)
    {
        // Each string becomes a leaf node with no children.
        return new NodeTreeItem(name, children.Select(item => Create(item)).ToList());
    }

    public static INodeTreeItem Create(string name, IEnumerable<INodeTreeItem> children)
    {
        return new NodeTreeItem(name, children.ToList());
    }

    private NodeTreeItem(string name)
    {
        Name = name;
        Children = [];
    }

    private NodeTreeItem(string name, List<INodeTreeItem> children)
        : this(name)
    {
        Children = children;
    }

    public string Name { get; init; }

    public List<INodeTreeItem> Children { get; init; }
}


public class NodeTreeStyle
{
    public static NodeTreeStyle VerySimple => new("    ", "|   ", "+-- ", "+-- ");
    public static NodeTreeStyle Simple => new("    ", "|   ", "\\-- ", "+-- ");
    public static NodeTreeStyle Nice => new("   ", "│  ", "└╴ ", "├╴ ");

    private NodeTreeStyle(string indentLastItem, string indentNotLastItem, string prefixLastItem, string prefixNotLastItem)
    {
        IndentLastItem = indentLastItem;
        IndentNotLastItem = indentNotLastItem;
        PrefixLastItem = prefixLastItem;
        PrefixNotLastItem = prefixNotLastItem;
    }

    public string IndentLastItem { get; init; }
    public string IndentNotLastItem { get; init; }

    public string PrefixLastItem { get; init; }
    public string PrefixNotLastItem { get; init; }
}

public static class NodeTreeUtilities
{
    /// <summary>
    /// Call it with only the root, an empty builder and a style. The root's last flag stays null,
    /// so it gets no prefix, and each child's last flag picks both its prefix and the indent its
    /// own children inherit. Example with VerySimple: root A has children B and C, and B has child
    /// D. The lines come out as 'A', '+-- B', '|   +-- D', '+-- C'.
    /// </summary>
    public static void BuildNodeTree(INodeTreeItem root, StringBuilder sb, NodeTreeStyle style, bool? last = null, string? indent = null)
    {
        if (sb.Length > 0)
        {
            sb.Append(indent);
        }

        if (last != null)
        {
            sb.Append(last.Value ? style.PrefixLastItem : style.PrefixNotLastItem);
        }

        sb.AppendLine(root.Name);
        if (last != null)
        {
            indent += last.Value ? style.IndentLastItem : style.IndentNotLastItem;
        }
        for (var i = 0; i < root.Children.Count; i++)
        {
            BuildNodeTree(root.Children[i], sb, style, i == root.Children.Count - 1, indent);
        }
    }
}
