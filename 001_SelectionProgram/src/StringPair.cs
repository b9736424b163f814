using System;

/// <summary>A pair of strings.</summary>
[Serializable()]
public class StringPair // A206.
{
    /// <summary>
    /// Both null until assigned; pairs compare by reference.
    /// </summary>
    public string First, Second; // A206.
}
