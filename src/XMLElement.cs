/*
 * Element node of an in-memory XML tree holding a name, a parent, child nodes and attributes.
 * Every constructor adds the new element to its parent's Children, so a tree is built just by
 * constructing each node with its parent. The element name is read and written through value.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class XMLElement : IXMLNode
{
    protected string valueString;
    protected IXMLNode parentNode;
    protected List<IXMLNode> childList;
    protected List<XMLAttribute> attributeList;

    /// <summary>
    /// The given lists are stored by reference, so later changes to them by the caller also change
    /// this element; null is stored as null.
    /// </summary>
    public XMLElement(string name, IXMLNode parent, List<IXMLNode> children, List<XMLAttribute> attributes)
    {
        valueString = name;
        parentNode = parent;
        childList = children;
        attributeList = attributes;

        // A null parent makes this a root; otherwise the parent's Children getter must return a
        // list, or Add throws.
        if (parent != null)
        {
            parent.Children.Add(this);
        }
    }

    public XMLElement(string name, IXMLNode parent, List<IXMLNode> children)
    {
        valueString = name;
        parentNode = parent;
        childList = children;
        attributeList = new List<XMLAttribute>();

        if (parent != null)
        {
            parent.Children.Add(this);
        }
    }

    /// <summary>
    /// Starts with empty child and attribute lists, ready to be the parent of nodes built after it.
    /// </summary>
    public XMLElement(string name, IXMLNode parent)
    {
        valueString = name;
        parentNode = parent;
        childList = new List<IXMLNode>();
        attributeList = new List<XMLAttribute>();

        if (parent != null)
        {
            parent.Children.Add(this);
        }
    }

    public string value
    {
        get
        {
            return valueString;
        }

        set
        {
            valueString = value;
        }
    }

    public XMLNodeType type
    {
        get
        {
            return XMLNodeType.Element;
        }
    }

    public IXMLNode Parent
    {
        get
        {
            return parentNode;
        }
    }

    public List<IXMLNode> Children
    {
        get
        {
            return childList;
        }

        set
        {
            childList = value;
        }
    }

    public List<XMLAttribute> Attributes
    {
        get
        {
            return attributeList;
        }

        set
        {
            attributeList = value;
        }
    }

}
