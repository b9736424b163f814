/*
 * Static helpers that move tabular data between CSV text, DataTable, Hashtable rows, SQL
 * INSERT/UPDATE text, XML elements and base64 streams, plus a versioned binary file header and an
 * ODBC last-insert-id query. Binary values (MemoryStream) travel as base64: BuildSqlStatement
 * stores them inside CDATA marker text that RowToHashtable recognizes and decodes, and
 * AppendHashtableToXml writes CDATA sections that XmlToHashtable turns back into streams.
 * WriteHeader and ValidateHeader share one four-byte signature plus a version byte taken from
 * VersionAttribute through GetVersion. The static constructor sets separators before any member
 * runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Xml;

static class DataUtilities {
    /// <summary>
    /// Used only to split the CSV header line; data lines go through SplitCsvLine, which always
    /// splits on comma, so changing this affects the header alone.
    /// </summary>
    public static char[] separators;

    /// <summary>
    /// The first line names the columns; each later line becomes one row. Fields beyond the header
    /// count are dropped, and missing fields leave their columns at the row default. An empty
    /// stream makes the first ReadLine return null, so Split throws, and a repeated header name
    /// makes Columns.Add throw.
    /// </summary>
    public static DataTable LoadCsv(StreamReader reader, string tableName) {
        string line = reader.ReadLine();
        string[] headers = line.Split(separators);
        DataTable table = new System.Data.DataTable(tableName);
        for (int i = 0; i < headers.Length; i++) {
            DataColumn column = new System.Data.DataColumn(headers[i]);
            table.Columns.Add(column);
        }
        while (!reader.EndOfStream) {
            line = reader.ReadLine();
            string[] fields = SplitCsvLine(line);
            DataRow row = table.NewRow();
            for (int i = 0; i < fields.Length; i++) {
                if (i < headers.Length) {
                    row[i] = fields[i];
                }
            }
            table.Rows.Add(row);
        }
        return table;
    }

    /// <summary>
    /// Walks the characters once: outside quotes a comma or newline ends a field. A lone quote
    /// opens quoting when the field is still empty and closes it otherwise. A doubled quote adds
    /// one quote character, e.g. "x""y" gives x"y, except when the pair is followed by a separator
    /// or the line end, so "" yields an empty field.
    /// </summary>
    public static string[] SplitCsvLine(string line) {
        string current = "";
        bool inQuotes = false;
        char[] chars = line.ToCharArray();
        ArrayList fields = new ArrayList();
        for (int i = 0; i < chars.Length; i++) {
            char c = chars[i];
            if (!inQuotes) {
                if (c == ',' || c == '\n') {
                    fields.Add(current);
                    current = "";
                    continue;
                }
            }
            if (c == '"') {
                if (i + 1 < chars.Length && chars[i + 1] != '"' || i + 1 == chars.Length) {
                    if (current == "") {
                        inQuotes = true;
                    } else {
                        inQuotes = false;
                    }
                } else if (i + 2 < chars.Length && (chars[i + 2] == ',' || chars[i + 2] == '\n') || i + 2 == chars.Length) {
                    i = i + 1;
                } else {
                    current = current + "\"";
                    i = i + 1;
                }
            } else {
                current = current + c;
            }
        }
        // A trailing empty field is not added, so "a,b," gives two fields and an empty line gives
        // none.
        if (current.Length > 0) {
            fields.Add(current);
        }
        string[] result = new string[fields.Count];
        fields.CopyTo(result);
        return result;
    }

    /// <summary>
    /// Matches the exact type only, so a subclass of VersionAttribute is ignored; types without the
    /// attribute report version 0.
    /// </summary>
    public static int GetVersion(Type type) {
        foreach (object attribute in type.GetCustomAttributes(false)) {
            if (attribute.GetType() == typeof(VersionAttribute)) {
                return (attribute as VersionAttribute).Version;
            }
        }
        return 0;
    }

    /// <summary>
    /// The version is cast to byte, so only its low eight bits are written; ValidateHeader applies
    /// the same cast, keeping both sides consistent.
    /// </summary>
    public static void WriteHeader(Stream stream, Type type) {
        byte[] header = new byte[4];
        header[0] = 69;
        header[1] = 108;
        header[2] = 116;
        header[3] = 97;
        stream.Write(header, 0, header.Length);
        stream.WriteByte((byte) GetVersion(type));
    }

    /// <summary>
    /// Never returns false: a wrong signature or a version mismatch both throw
    /// SerializationException, with different messages so callers can tell them apart.
    /// </summary>
    public static bool ValidateHeader(Stream stream, Type type) {
        byte[] header = new byte[5];
        stream.Read(header, 0, header.Length);
        if (header[0] == 69 && header[1] == 108 && header[2] == 116 && header[3] == 97) {
            if (header[4] == (byte) GetVersion(type)) {
                return true;
            }
            throw new System.Runtime.Serialization.SerializationException("Wrong data file version; please rebuild.");
        }
        throw new System.Runtime.Serialization.SerializationException("Not a valid data file; please rebuild.");
    }

    /// <summary>
    /// A non-empty whereClause produces an UPDATE, otherwise an INSERT. Columns and values are
    /// paired by index in Hashtable order. Example: {name = "O'Neil", age = 5} with table "people"
    /// and no clause gives INSERT INTO people (name, age) VALUES ('O''Neil', 5); with the column
    /// order depending on the Hashtable.
    /// </summary>
    public static string BuildSqlStatement(Hashtable values, string tableName, string whereClause) {
        bool isUpdate = whereClause.Length != 0;
        ArrayList columns = new ArrayList();
        ArrayList sqlValues = new ArrayList();
        IDictionaryEnumerator entry = values.GetEnumerator();
        while (entry.MoveNext()) {
            if (entry.Value != null) {
                // Nested Hashtable values are left out entirely. Types other than those tested
                // here, such as long or decimal, fall through to the quoted-text branch.
                if (entry.Value.GetType() != typeof(Hashtable)) {
                    columns.Add(entry.Key.ToString());
                    if (entry.Value.GetType() == typeof(MemoryStream)) {
                        sqlValues.Add("'<![CDATA[" + StreamToBase64(entry.Value as MemoryStream) + "]]>'");
                    } else if (entry.Value.GetType() == typeof(int)) {
                        sqlValues.Add(entry.Value.ToString());
                    } else if (entry.Value.GetType() == typeof(double)) {
                        sqlValues.Add(NumberUtilities.ToInvariantString(entry.Value));
                    } else if (entry.Value.GetType() == typeof(bool)) {
                        int flag = (bool) entry.Value ? 1 : 0;
                        sqlValues.Add(flag.ToString());
                    } else if (string.IsNullOrEmpty(entry.Value.ToString())) {
                        sqlValues.Add("NULL");
                    } else {
                        sqlValues.Add("'" + entry.Value.ToString().Replace("'", "''") + "'");
                    }
                }
            } else {
                columns.Add(entry.Key.ToString());
                sqlValues.Add("NULL");
            }
        }
        string head;
        string tail;
        if (isUpdate) {
            head = "UPDATE " + tableName + " SET ";
            for (int i = 0; i < columns.Count; i++) {
                head = head + columns[i].ToString() + "=" + sqlValues[i].ToString() + ", ";
            }
            // Removes the trailing ", " left by the loop.
            head = head.Substring(0, head.Length - 2);
            tail = " WHERE " + whereClause + ";";
        } else {
            head = "INSERT INTO " + tableName + " (";
            tail = "VALUES (";
            for (int i = 0; i < columns.Count; i++) {
                head = head + columns[i].ToString() + ", ";
                tail = tail + sqlValues[i].ToString() + ", ";
            }
            head = head.Substring(0, head.Length - 2) + ") ";
            tail = tail.Substring(0, tail.Length - 2) + ");";
        }
        return head + tail;
    }

    /// <summary>
    /// Reads the reader's current row, so Read must already have returned true. A text value longer
    /// than ten characters starting with the CDATA marker loses its first nine and last three
    /// characters and is decoded back to a stream. Doubles become invariant two-decimal text
    /// (3.14159 gives "3.14"), and DBNull passes through unchanged.
    /// </summary>
    public static Hashtable RowToHashtable(DbDataReader reader) {
        Hashtable row = new Hashtable();
        for (int i = 0; i < reader.FieldCount; i++) {
            if (reader[i].ToString().Length > 10 && reader[i].ToString().Substring(0, 9) == "<![CDATA[") {
                string data = reader[i].ToString();
                data = data.Substring(9, data.Length - 12);
                row.Add(reader.GetName(i), Base64ToStream(data));
            } else if (!System.Convert.IsDBNull(reader[i]) && reader[i].GetType() == typeof(double)) {
                string text = ((double) reader[i]).ToString("0.00", CultureInfo.InvariantCulture);
                row.Add(reader.GetName(i), text);
            } else {
                row.Add(reader.GetName(i), reader[i]);
            }
        }
        return row;
    }

    /// <summary>
    /// Each entry becomes a child element named by its key, so keys must be valid XML names. The
    /// parent must sit inside a document, because OwnerDocument is null for an XmlDocument itself.
    /// Null values produce empty elements and nested Hashtables recurse.
    /// </summary>
    public static void AppendHashtableToXml(ref XmlNode parent, Hashtable values) {
        IDictionaryEnumerator entry = values.GetEnumerator();
        while (entry.MoveNext()) {
            XmlNode node = parent.OwnerDocument.CreateNode(XmlNodeType.Element, entry.Key.ToString(), "");
            if (entry.Value != null) {
                if (entry.Value.GetType() == typeof(MemoryStream)) {
                    XmlCDataSection data = parent.OwnerDocument.CreateCDataSection(StreamToBase64(entry.Value as MemoryStream));
                    node.AppendChild(data);
                } else if (entry.Value.GetType() == typeof(Hashtable)) {
                    AppendHashtableToXml(ref node, entry.Value as Hashtable);
                } else if (entry.Value.GetType() == typeof(double)) {
                    node.InnerText = NumberUtilities.ToInvariantString(entry.Value);
                } else {
                    node.InnerText = entry.Value.ToString();
                }
            }
            parent.AppendChild(node);
        }
    }

    /// <summary>
    /// Reverses AppendHashtableToXml: a CDATA first child gives a stream, a non-text first child
    /// gives a nested Hashtable, anything else gives InnerText. Empty elements come back as ""
    /// rather than null, numbers come back as strings, and repeated sibling names make Add throw.
    /// </summary>
    public static Hashtable XmlToHashtable(XmlNode parent) {
        Hashtable values = new Hashtable();
        XmlNode node = parent.FirstChild;
        while (node != null) {
            object value = node.InnerText;
            if (node.HasChildNodes) {
                if (node.FirstChild.NodeType == XmlNodeType.CDATA) {
                    value = Base64ToStream(node.FirstChild.Value);
                } else if (node.FirstChild.NodeType != XmlNodeType.Text) {
                    value = XmlToHashtable(node);
                }
            }
            values.Add(node.Name, value);
            node = node.NextSibling;
        }
        return values;
    }

    /// <summary>
    /// Rewinds to the start and copies byte by byte into a buffer sized from Length, so the stream
    /// must be seekable; it is left at its end. Bytes 1, 2, 3 give "AQID".
    /// </summary>
    public static string StreamToBase64(Stream stream) {
        byte[] buffer = new byte[(int) stream.Length];
        stream.Position = 0L;
        int index = 0;
        int value = stream.ReadByte();
        while (value > -1) {
            buffer[index] = (byte) value;
            index = index + 1;
            value = stream.ReadByte();
        }
        return Convert.ToBase64String(buffer);
    }

    /// <summary>
    /// Rewound to position 0 so the caller reads from the start; invalid base64 throws
    /// FormatException.
    /// </summary>
    public static Stream Base64ToStream(string text) {
        byte[] buffer = Convert.FromBase64String(text);
        Stream stream = new MemoryStream();
        stream.Position = 0L;
        stream.Write(buffer, 0, buffer.Length);
        stream.Position = 0L;
        return stream;
    }

    /// <summary>
    /// Picks the query by a case-sensitive "MySQL" match in the driver name or connection string.
    /// Both queries report the identity generated on this connection, so call it on the connection
    /// that ran the insert, passing its transaction if one is open.
    /// </summary>
    public static int GetLastInsertId(OdbcConnection connection, OdbcTransaction transaction = null) {
        System.Data.Odbc.OdbcCommand command = null;
        if (connection.Driver.Contains("MySQL") || connection.ConnectionString.Contains("MySQL")) {
            command = new System.Data.Odbc.OdbcCommand("SELECT LAST_INSERT_ID();", connection, transaction);
        } else {
            command = new System.Data.Odbc.OdbcCommand("SELECT @@identity;", connection, transaction);
        }
        OdbcDataReader reader = command.ExecuteReader();
        int id;
        if (reader.HasRows) {
            reader.Read();
            // A value that does not parse as int, such as a NULL result read as empty text, throws
            // FormatException.
            id = int.Parse(reader[0].ToString());
        } else {
            id = -1;
        }
        reader.Close();
        command.Dispose();
        return id;
    }

    /// <summary>
    /// Comma is the only header separator by default.
    /// </summary>
    static DataUtilities() {
        separators = new char[1];
        separators[0] = ',';
    }
}
