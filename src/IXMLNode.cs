using System.Collections.Generic;

/// <summary>
/// A node of the XML tree: an element or a text. A node made with a parent joins that parent's
/// Children.
/// </summary>
public interface IXMLNode
{
    string value { get; set; }
    XMLNodeType type { get; }
    IXMLNode Parent { get; }
    List<IXMLNode> Children { get; set; }
    List<XMLAttribute> Attributes { get; set; }
}
