/// <summary>
/// Attribute storing a settable integer version. Item is marked with 1 and ThresholdProfile with 2.
/// </summary>
public class VersionAttribute : System.Attribute {
    protected int version;
    public VersionAttribute(int version) {
        this.version = version;
    }
    public int Version {
        get {
            return version;
        }
        set {
            version = value;
        }
    }
}
