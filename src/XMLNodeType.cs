/// <summary>
/// What an IXMLNode is: an element with children and attributes, or a text.
/// </summary>
public enum XMLNodeType
{
    Element,
    Text
}
