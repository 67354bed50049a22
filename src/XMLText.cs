/*
 * Text node of the XML tree that holds a string and its parent and adds itself to the parent's
 * Children on construction. It has no children or attributes of its own.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class XMLText : IXMLNode
{
    protected string valueString;
    protected IXMLNode parentNode;


    public XMLText(string text, IXMLNode parent)
    {
        valueString = text;
        parentNode = parent;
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
            return XMLNodeType.Text;
        }
    }

    public IXMLNode Parent
    {
        get
        {
            return parentNode;
        }
    }

    /// <summary>
    /// Each get returns a new empty list and the setter ignores its value, so anything added to the
    /// result is not kept.
    /// </summary>
    public List<IXMLNode> Children
    {
        get
        {
            return new List<IXMLNode>();
        }

        set
        {
        }
    }

    public List<XMLAttribute> Attributes
    {
        get
        {
            return new List<XMLAttribute>();
        }

        set
        {
        }
    }


    /// <summary>
    /// Returns the raw text, so a text node prints as its content.
    /// </summary>
    public override string ToString()
    {
        return valueString;
    }
}
