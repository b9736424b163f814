/// <summary>
/// Pairs a heading name with a description, both settable after construction.
/// </summary>
public class SectionHeader {
    private string headingName;
    private string headingDescription;
    public SectionHeader(string name, string description) {
        headingName=name;headingDescription=description;
    }
    public string HeadingName {
        get {string result=headingName;return result;}
        set {headingName=value;}
    }
    public string HeadingDescription {
        get {string result=headingDescription;return result;}
        set {headingDescription=value;}
    }
    /// <summary>
    /// Gives only the name, so the description stays out of any text built from ToString.
    /// </summary>
    public override string ToString() {
        string result=headingName;return result;
    }
}
