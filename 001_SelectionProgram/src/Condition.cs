/*
 * Holds one name/value pair that Item splits from a "name=value" cell.
 */
using System;

[Serializable]
public class Condition {
    public string Name;
    public string Value;
    public Condition() {
    }
}
