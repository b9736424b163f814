/// <summary>
/// Holds one named setting: an id, a user level, and either an extra string or a value string,
/// depending on which constructor builds it. Every member is a plain field accessor.
/// </summary>
public class ConfigItem {
    private int itemId;
    private string itemName;
    private int userLevel;
    private string otherValue;
    private string itemValue;
    public ConfigItem(string name, int id, int level, string other) {
        itemId=id; itemName=name; userLevel=level; otherValue=other;
    }
    /// <summary>
    /// Leaves otherValue null.
    /// </summary>
    public ConfigItem(string name, int id, int level) {
        itemId=id; itemName=name; userLevel=level;
    }
    public ConfigItem(string name, int id) {
        itemId=id; itemName=name; userLevel=0;
    }
    /// <summary>
    /// Sets no id, so itemId stays 0 and otherValue stays null; a string second argument selects
    /// this overload over the (string, int) one.
    /// </summary>
    public ConfigItem(string name, string value) {
        itemName=name; itemValue=value; userLevel=0;
    }
    /// <summary>
    /// Returns only the name, so id, level and values never appear where the item is shown through
    /// ToString.
    /// </summary>
    public override string ToString() {
        string result=itemName;return result;
    }
    public int propertyItemID {
        get {int result=itemId;return result;}
        set {itemId=value;}
    }
    public int UserLevel {
        get {int result=userLevel;return result;}
        set {userLevel=value;}
    }
    public string propertyItemName {
        get {string result=itemName;return result;}
        set {itemName=value;}
    }
    public string propertyItemValue {
        get {string result=itemValue;return result;}
        set {itemValue=value;}
    }
    public string propertyOtherValue {
        get {string result=otherValue;return result;}
        set {otherValue=value;}
    }
}
