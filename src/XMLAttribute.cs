/*
 * Serializable name/value pair for an XML attribute; the one-argument constructor sets the value
 * to string.Empty, and ToString returns only the value.
 */
using System;

[Serializable]
public struct XMLAttribute
{
    public string name;
    public string value;

    public XMLAttribute(string name, string value)
    {
        this.name = name;
        this.value = value;
    }

    public XMLAttribute(string name)
    {
        this.name = name;
        value = string.Empty;
    }

    public override string ToString()
    {
        return value;
    }
}
