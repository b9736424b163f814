/*
 * Builds a catalogue entry from one DataRow whose columns are read by position: identifier, a
 * one-character type code, name, parent identifier and image file name, then up to two optional
 * "name=value" condition cells. An IndexOutOfRangeException at any point ends parsing without an
 * error, so fields read before it keep their values and the rest keep their defaults. LoadImage
 * later resolves the stored file name against a folder the caller supplies.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;

[Serializable]
[Version(1)]
public class Item {
    private string id;
    private char typeCode;
    private string name;
    private string parentId;
    private Condition[] conditions;
    private string imageFile;
    public Item(DataRow row) {
        // The index moves forward after each read, so the column order here is fixed.
        int index = 0;
        ID = "";
        Name = "";
        ParentID = "";
        imageFile = "";
        try {
            ID = row[index++].ToString();
            // An empty cell makes ToCharArray()[0] throw IndexOutOfRangeException, which ends
            // parsing with TypeCode left as '\0'.
            TypeCode = row[index++].ToString().ToCharArray()[0];
            Name = row[index++].ToString();
            ParentID = row[index++].ToString();
            imageFile = row[index++].ToString();
            Condition[] found = new Condition[3];
            int count = 0;
            // Only the two cells after the image file are examined, and empty ones are skipped, so
            // count ends as 0, 1 or 2.
            for (int i = 0; i < 2; i++) {
                // This guards rows that stop before the condition cells, so those rows get an
                // empty condition array instead of an exception.
                if (row.ItemArray.Length > index + i) {
                    string text = row[index + i].ToString();
                    if (text.Length > 0) {
                        // Text without '=' makes parts[1] throw, which ends parsing and leaves
                        // conditions null. With "a=b=c", only "b" becomes the Value.
                        string[] parts = text.Split(new char[] { '=' });
                        found[count] = new Condition();
                        found[count].Name = parts[0];
                        found[count].Value = parts[1];
                        count = count + 1;
                    }
                }
            }
            conditions = new Condition[count];
            System.Array.Copy(found, conditions, count);
        } catch (System.IndexOutOfRangeException) {
        }
    }
    /// <summary>
    /// This is null if parsing stopped before the conditions were built, and otherwise holds zero
    /// to two entries.
    /// </summary>
    public Condition[] Conditions {
        get {
            return conditions;
        }
    }
    public Image LoadImage(string folder) {
        try {
            if (imageFile == null) {
                return null;
            }
            if (imageFile.Length == 0) {
                return null;
            }
            // The folder is joined by plain concatenation, so it must end with a path separator.
            // Only a missing file is turned into null, and other Image.FromFile failures
            // propagate.
            return Image.FromFile(folder + imageFile);
        } catch (System.IO.FileNotFoundException) {
            return null;
        }
    }
    public string ID {
        get {
            return id;
        }
        set {
            id = value;
        }
    }
    public char TypeCode {
        [return: MarshalAs(UnmanagedType.U2)]
        get {
            return typeCode;
        }
        [param: MarshalAs(UnmanagedType.U2)]
        set {
            typeCode = value;
        }
    }
    public string Name {
        get {
            return name;
        }
        set {
            name = value;
        }
    }
    public string ParentID {
        get {
            return parentId;
        }
        set {
            parentId = value;
        }
    }
}
