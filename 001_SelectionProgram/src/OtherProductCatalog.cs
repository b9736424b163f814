/*
 * Models a three-level catalogue of categories, ranges and products as serializable records, along
 * with impeller settings and currency rates. Each record can be built from a positional string
 * array, from a Hashtable produced by ToHashtable, or field by field. The Hashtable form nests: a
 * product stores its range under "ParentGroup", and the range stores its category under
 * "Category". Category and Range keep child lists that are not serialized and are recreated empty
 * when deserialized. Range.AddProduct links a product to its parent range, and Product relies on
 * that link to load images, draw a PDF data sheet and fill a DataTable row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Data;

[Serializable]
[VersionAttribute(1)]
public class Category
{
    Guid categoryID;
    string description;
    string logoImage;

    /// <summary>
    /// Not serialized: OnDeserializing replaces it with an empty list, so ranges added before
    /// serialization are not restored. The parameterless and Hashtable constructors leave it null,
    /// so AddRangeItem needs InitializeList to have run first.
    /// </summary>
    [NonSerialized]
    System.Collections.ArrayList rangeItems;

    public Category()
    {
        this.Description = string.Empty;
        this.LogoImage = string.Empty;
    }

    /// <summary>
    /// Rebuilds a category from a table made by ToHashtable. "CategoryID" must be present and hold
    /// a Guid, because the unboxing cast throws otherwise. The other two keys are read through
    /// NumberUtilities.GetValueOrDefault with "" as the fallback argument.
    /// </summary>
    public Category(System.Collections.Hashtable data)
    {
        this.categoryID = (Guid)data["CategoryID"];
        this.description = (string)NumberUtilities.GetValueOrDefault(data, "Description", "");
        this.logoImage = (string)NumberUtilities.GetValueOrDefault(data, "LogoImage", "");
    }

    /// <summary>
    /// Reads the ID text, description and logo file name in that order, converting the ID text with
    /// NumberUtilities.ToGuid. A short array stops at the first missing index; one entry, for
    /// example, sets only the ID and leaves both strings as the empty values assigned just before.
    /// Of the three constructors, only this one creates the range list.
    /// </summary>
    public Category(string[] Data)
    {
        this.InitializeList();
        int i = 0;
        this.description = string.Empty;
        this.logoImage = string.Empty;
        try
        {
            string cID = Data[i];
            i = i + 1;
            Guid cIDGuid = NumberUtilities.ToGuid(cID);
            this.categoryID = cIDGuid;
            this.description = Data[i];
            i = i + 1;
            this.logoImage = Data[i];
            i = i + 1;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }

    /// <summary>
    /// Returns an empty string in place of null, so ToString never yields null. ToHashtable reads
    /// the field itself and may still store null.
    /// </summary>
    public string Description
    {
        get
        {
            string description;
            if ((this.description != default(string)))
            {
                description = this.description;
            }

            else
            {
                description = string.Empty;
            }

            return description;
        }
        set
        {
            this.description = value;
        }
    }

    public string LogoImage
    {
        get
        {
            string logoImage;
            if ((this.logoImage != default(string)))
            {
                logoImage = this.logoImage;
            }

            else
            {
                logoImage = string.Empty;
            }

            return logoImage;
        }
        set
        {
            this.logoImage = value;
        }
    }

    public Guid OtherCategoryID
    {
        get
        {
            Guid commCategoryID;
            commCategoryID = this.categoryID;
            return commCategoryID;
        }
        set
        {
            this.categoryID = value;
        }
    }


    /// <summary>
    /// Writes exactly the three keys the Hashtable constructor reads back; the range list is not
    /// included.
    /// </summary>
    public System.Collections.Hashtable ToHashtable()
    {
        System.Collections.Hashtable table;
        table = null;
        table = new System.Collections.Hashtable();
        table.Add("CategoryID", this.categoryID);
        table.Add("Description", this.description);
        table.Add("LogoImage", this.logoImage);
        System.Collections.Hashtable outputTable;
        outputTable = table;
        return outputTable;
    }

    public override string ToString()
    {
        string description;
        description = this.Description;
        return description;
    }

    /// <summary>
    /// Ignores null; otherwise appends to the list, which must already exist.
    /// </summary>
    public void AddRangeItem(Range r)
    {
        if ((r != default(Range)))
        {
            this.rangeItems.Add(r);
        }
    }

    public void InitializeList()
    {
        this.rangeItems = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Runs before fields are restored and gives the non-serialized list a fresh empty value, so
    /// AddRangeItem works on a deserialized category.
    /// </summary>
    [System.Runtime.Serialization.OnDeserializing]
    void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
    {
        this.InitializeList();
    }
}

[Serializable]
[VersionAttribute(1)]
public class Range
{
    Guid rangeID;
    string rangeDescription;
    Guid otherCategoryID;
    Guid otherParentRangeID;
    string rangeImage;
    /// <summary>
    /// Holds a description text rather than an ID. AddProduct sets it on the placeholder range it
    /// creates, and it is shown as the sub-category on data sheets and export rows.
    /// </summary>
    string parentRange;
    /// <summary>
    /// Set only by the Hashtable constructor or the setter; the string array constructor leaves it
    /// null. ToHashtable, Product.DrawDataSheet and Product.FillDataRow all read through it.
    /// </summary>
    Category rangeCategory;

    [NonSerialized]
    System.Collections.ArrayList products;

    public Range()
    {
        this.RangeDescription = string.Empty;
        this.OtherRangeImage = string.Empty;
    }

    /// <summary>
    /// Inverse of ToHashtable. "RangeID", "OtherCategoryID" and "OtherParentRangeID" must hold
    /// Guids, and "Category" must hold a table with a Guid "CategoryID" for the Category
    /// constructor to read.
    /// </summary>
    public Range(System.Collections.Hashtable data)
    {
        System.Collections.Hashtable table = null;
        this.rangeID = (Guid)data["RangeID"];
        this.rangeDescription = (string)NumberUtilities.GetValueOrDefault(data, "Description", "");
        this.OtherCategoryID = (Guid)data["OtherCategoryID"];
        this.OtherParentRangeID = (Guid)data["OtherParentRangeID"];
        this.rangeImage = (string)NumberUtilities.GetValueOrDefault(data, "Image", "");
        table = data["Category"] as System.Collections.Hashtable;
        this.rangeCategory = new Category(table);
        this.parentRange = (string)NumberUtilities.GetValueOrDefault(data, "ParentRange", "");
    }

    /// <summary>
    /// Positional order is range ID, description, category ID, parent range ID and image file name;
    /// the three IDs go through NumberUtilities.ToGuid. If the array stops early, the image and
    /// description stay empty and any unread IDs stay Guid.Empty.
    /// </summary>
    public Range(string[] Data)
    {
        this.InitializeList();
        int i = 0;
        this.rangeImage = string.Empty;
        this.rangeDescription = string.Empty;
        try
        {
            string rIDStr = Data[i];
            i = i + 1;
            Guid rID = NumberUtilities.ToGuid(rIDStr);
            this.rangeID = rID;
            this.rangeDescription = Data[i];
            i = i + 1;
            string comCatIDStr = Data[i];
            i = i + 1;
            Guid comCatID = NumberUtilities.ToGuid(comCatIDStr);
            this.otherCategoryID = comCatID;
            string parentRIDStr = Data[i];
            i = i + 1;
            Guid parentRID = NumberUtilities.ToGuid(parentRIDStr);
            this.otherParentRangeID = parentRID;
            this.rangeImage = Data[i];
            i = i + 1;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }

    public Guid OtherParentRangeID
    {
        get
        {
            Guid parentRange;
            parentRange = this.otherParentRangeID;
            return parentRange;
        }
        set
        {
            this.otherParentRangeID = value;
        }
    }

    public Guid OtherRangeID
    {
        get
        {
            Guid rangeID;
            rangeID = this.rangeID;
            return rangeID;
        }
        set
        {
            this.rangeID = value;
        }
    }

    public string RangeDescription
    {
        get
        {
            string rangeDescription;
            rangeDescription = this.rangeDescription;
            return rangeDescription;
        }
        set
        {
            this.rangeDescription = value;
        }
    }

    public Guid OtherCategoryID
    {
        get
        {
            Guid categoryID;
            categoryID = this.otherCategoryID;
            return categoryID;
        }
        set
        {
            this.otherCategoryID = value;
        }
    }

    public string OtherRangeImage
    {
        get
        {
            string image;
            image = this.rangeImage;
            return image;
        }
        set
        {
            this.rangeImage = value;
        }
    }

    public Category RangeCategory
    {
        get
        {
            Category rangeCategory;
            rangeCategory = this.rangeCategory;
            return rangeCategory;
        }
        set
        {
            this.rangeCategory = value;
        }
    }

    /// <summary>
    /// Concatenates bmpPath and the file name with no separator, so bmpPath must end with one:
    /// "images/" and "r1.bmp" give "images/r1.bmp". An empty name or a missing file gives null,
    /// while other load errors propagate.
    /// </summary>
    public System.Drawing.Image LoadRangeImage(string bmpPath)
    {
        System.Drawing.Image image;
        try
        {
            if (string.IsNullOrEmpty(this.rangeImage))
            {
                image = null;
            }

            else
            {
                image = Image.FromFile(bmpPath + this.rangeImage);
            }
        }
        catch (FileNotFoundException)
        {
            image = null;
        }

        return image;
    }

    /// <summary>
    /// Ignores null; otherwise adds the product to this range's list, which InitializeList or
    /// deserialization must have created. If OtherParentRangeID differs from the Guid that
    /// NumberUtilities.ToGuid gives for "0", this range becomes the product's parent directly.
    /// </summary>
    public void AddProduct(Product p)
    {
        if ((p != default(Product)))
        {
            this.products.Add(p);
            var catGuid = NumberUtilities.ToGuid("0");
            Guid commCatGuid;
            Guid parentRangeID;
            if ((this.OtherParentRangeID == catGuid))
            {
                // For a range whose parent ID matches that "0" Guid, the product gets a new
                // placeholder range instead. It has a "-" description, this range's category, and
                // ParentRange text set to this range's description. On a data sheet or export row,
                // such a product therefore shows this range's description as its sub-category and
                // "-" as its sub-type.
                p.ParentRange = new Range();
                commCatGuid = NumberUtilities.ToGuid("0");
                p.ParentRange.OtherRangeID = commCatGuid;
                commCatGuid = this.OtherCategoryID;
                p.ParentRange.OtherCategoryID = commCatGuid;
                p.ParentRange.RangeDescription = "-";
                parentRangeID = this.OtherRangeID;
                p.ParentRange.OtherParentRangeID = parentRangeID;
                p.ParentRange.OtherRangeImage = string.Empty;
                p.ParentRange.RangeCategory = this.RangeCategory;
                p.ParentRange.ParentRange = this.RangeDescription;
            }

            else
            {
                p.ParentRange = this;
            }
        }
    }

    public void InitializeList()
    {
        this.products = new System.Collections.ArrayList();
    }

    public override string ToString()
    {
        string rangeDescription;
        rangeDescription = this.RangeDescription;
        return rangeDescription;
    }

    /// <summary>
    /// Keys match the Hashtable constructor. The category is nested as its own table, so
    /// RangeCategory must be set. The "ParentRange" entry comes from the property, so it is never
    /// null.
    /// </summary>
    public System.Collections.Hashtable ToHashtable()
    {
        System.Collections.Hashtable table;
        table = null;
        table = new System.Collections.Hashtable();
        table.Add("RangeID", this.rangeID);
        table.Add("Description", this.rangeDescription);
        table.Add("OtherCategoryID", this.otherCategoryID);
        table.Add("OtherParentRangeID", this.otherParentRangeID);
        table.Add("Image", this.rangeImage);
        table.Add("Category", this.rangeCategory.ToHashtable());
        table.Add("ParentRange", this.ParentRange);
        System.Collections.Hashtable outputTable;
        outputTable = table;
        return outputTable;
    }

    public string ParentRange
    {
        get
        {
            string parentRange;
            if ((this.parentRange != default(string)))
            {
                parentRange = this.parentRange;
            }

            else
            {
                parentRange = string.Empty;
            }

            return parentRange;
        }
        set
        {
            this.parentRange = value;
        }
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the copy shares this range's Category object and
    /// products list.
    /// </summary>
    public Range Clone()
    {
        Range output;
        output = null;
        output = (Range)this.MemberwiseClone();
        Range returnMe;
        returnMe = output;
        return returnMe;
    }

    /// <summary>
    /// Recreates the non-serialized products list before fields are restored, so AddProduct works
    /// after deserialization.
    /// </summary>
    [System.Runtime.Serialization.OnDeserializing]
    void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
    {
        this.InitializeList();
    }
}

[Serializable]
[VersionAttribute(1)]
public class Product
{
    Guid otherRangeID;
    /// <summary>
    /// Set only through UnitPrice; no constructor or ToHashtable reads or writes it.
    /// </summary>
    double unitPrice;
    string productCode;
    string description;
    Range parentRange;
    string productImage;
    string productDrawing;
    string webLink;
    double minimumPrice;
    /// <summary>
    /// Location and designation are set only through their properties, and DrawDataSheet prints
    /// both.
    /// </summary>
    string location;
    string designation;

    /// <summary>
    /// Reads the keys that ToHashtable writes. ProductCode and Description are cast directly and
    /// become null if absent. MinimumPrice is turned to text and parsed by
    /// NumberUtilities.ParseDouble, with "0" as the fallback argument. "ParentGroup" must hold a
    /// range table, which must in turn hold a "Category" table. OtherRangeID, unit price, location
    /// and designation are not restored.
    /// </summary>
    public Product(System.Collections.Hashtable data)
    {
        System.Collections.Hashtable table = null;
        this.productCode = (string)data["ProductCode"];
        this.description = (string)data["Description"];
        this.productDrawing = (string)NumberUtilities.GetValueOrDefault(data, "Drawing", "");
        this.productImage = (string)NumberUtilities.GetValueOrDefault(data, "Image", "");
        this.webLink = (string)NumberUtilities.GetValueOrDefault(data, "WebLink", "");
        this.minimumPrice = NumberUtilities.ParseDouble(NumberUtilities.GetValueOrDefault(data, "MinimumPrice", "0").ToString());
        table = data["ParentGroup"] as System.Collections.Hashtable;
        this.parentRange = new Range(table);
    }

    /// <summary>
    /// Leaves ParentRange null, so anything that reads through it needs a parent assigned first,
    /// for example by Range.AddProduct. That includes OtherCategoryID, image loading when the
    /// product has no image, DrawDataSheet and ToHashtable.
    /// </summary>
    public Product(string productCode, Guid otherRangeID)
    {
        this.productCode = productCode;
        this.OtherRangeID = otherRangeID;
    }

    /// <summary>
    /// Positional order is code, description, range ID text (converted with
    /// NumberUtilities.ToGuid), image, drawing and web link. A short array leaves the remaining
    /// fields null, and the parent range, prices, location and designation never come from the
    /// array.
    /// </summary>
    public Product(string[] Data)
    {
        int i = 0;
        try
        {
            this.productCode = Data[i];
            i = i + 1;
            this.description = Data[i];
            i = i + 1;
            string rIDStr = Data[i];
            i = i + 1;
            Guid rID = NumberUtilities.ToGuid(rIDStr);
            this.OtherRangeID = rID;
            this.productImage = Data[i];
            i = i + 1;
            this.productDrawing = Data[i];
            i = i + 1;
            this.webLink = Data[i];
            i = i + 1;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }

    public Range ParentRange
    {
        get
        {
            Range parentRange;
            parentRange = this.parentRange;
            return parentRange;
        }
        set
        {
            this.parentRange = value;
        }
    }

    public Guid OtherRangeID
    {
        get
        {
            Guid rangeID;
            rangeID = this.otherRangeID;
            return rangeID;
        }
        set
        {
            this.otherRangeID = value;
        }
    }

    public string Description
    {
        get
        {
            string description;
            description = this.description;
            return description;
        }
        set
        {
            this.description = value;
        }
    }

    public string Location
    {
        get
        {
            string location;
            location = this.location;
            return location;
        }
        set
        {
            this.location = value;
        }
    }

    public string Designation
    {
        get
        {
            string designation;
            designation = this.designation;
            return designation;
        }
        set
        {
            this.designation = value;
        }
    }

    public string OtherProductCode
    {
        get
        {
            string productCode;
            productCode = this.productCode;
            return productCode;
        }
        set
        {
            this.productCode = value;
        }
    }

    /// <summary>
    /// Has no field of its own and is read from the parent range, so ParentRange must be set.
    /// </summary>
    public Guid OtherCategoryID
    {
        get
        {
            Guid categoryID;
            categoryID = this.parentRange.OtherCategoryID;
            return categoryID;
        }
    }

    public double UnitPrice
    {
        get
        {
            double unitPrice;
            unitPrice = this.unitPrice;
            return unitPrice;
        }
        set
        {
            this.unitPrice = value;
        }
    }

    public override string ToString()
    {
        string productCode;
        productCode = this.productCode;
        return productCode;
    }

    public string ProductImage
    {
        get
        {
            string productImage;
            productImage = this.productImage;
            return productImage;
        }
        set
        {
            this.productImage = value;
        }
    }

    public double MinimumPrice
    {
        get
        {
            double minimumPrice;
            minimumPrice = this.minimumPrice;
            return minimumPrice;
        }
        set
        {
            this.minimumPrice = value;
        }
    }

    /// <summary>
    /// Gives the copy its own shallow clone of the parent range, so reassigning that range's fields
    /// does not touch the original's. Both copies still share the range's category and product
    /// list.
    /// </summary>
    public Product Clone()
    {
        Product output;
        output = null;
        output = (Product)this.MemberwiseClone();
        output.ParentRange = this.ParentRange.Clone();
        Product returnMe;
        returnMe = output;
        return returnMe;
    }

    /// <summary>
    /// Falls back to the parent range's image when the product has none, and reads ParentRange only
    /// in that case. Path joining and error handling follow Range.LoadRangeImage.
    /// </summary>
    public System.Drawing.Image LoadProductImage(string bmpPath)
    {
        System.Drawing.Image image;
        string imageFilePath = null;
        imageFilePath = this.productImage;
        if (string.IsNullOrEmpty(imageFilePath))
        {
            imageFilePath = this.ParentRange.OtherRangeImage;
        }

        try
        {
            if (!string.IsNullOrEmpty(imageFilePath))
            {
                image = Image.FromFile(bmpPath + imageFilePath);
            }

            else
            {
                image = null;
            }
        }

        catch (FileNotFoundException)
        {
            image = null;
        }

        return image;
    }

    /// <summary>
    /// Uses the same loading rules for the drawing file, with no fallback.
    /// </summary>
    public System.Drawing.Image LoadDrawing(string bmpPath)
    {
        System.Drawing.Image image;
        try
        {
            if (string.IsNullOrEmpty(this.productDrawing))
            {
                image = null;
            }

            else
            {
                image = Image.FromFile(bmpPath + this.productDrawing);
            }
        }
        catch (FileNotFoundException)
        {
            image = null;
        }

        return image;
    }

    /// <summary>
    /// Lays out one data sheet on the given PdfDocument: a title and rule near y 690, labelled rows
    /// from y 660 downward in steps of 15, the product image beside the rows and the drawing below
    /// them. ParentRange and its RangeCategory must both be set.
    /// </summary>
    public void DrawDataSheet(PdfDocument lxReport, string bmpPath, bool isCustomerVersion, bool isSaleVersion)
    {
        System.Drawing.Image productImageImg = null;
        System.Drawing.Bitmap productImageBmp;
        productImageBmp = null;
        System.Drawing.Image productDrawingImg;
        productDrawingImg = null;
        System.Drawing.Bitmap productDrawingBmp;
        productDrawingBmp = null;
        lxReport.DrawText("Technical Data for " + this.productCode, 30, 690, 12, true);
        lxReport.DrawLine(30, 680, 560, 680, 1);
        lxReport.DrawText("Location:", 30, 660, 9, true);
        lxReport.DrawText(this.location, 100, 660, 9, false);
        lxReport.DrawText("Designation:", 300, 660, 9, true);
        lxReport.DrawText(this.designation, 370, 660, 9, false);
        lxReport.DrawText("Category:", 30, 640, 9, true);
        lxReport.DrawText("SubCategory :", 30, 625, 9, true);
        lxReport.DrawText("Sub Type:", 30, 610, 9, true);
        lxReport.DrawText("Description:", 30, 595, 9, true);
        lxReport.DrawText(this.ParentRange.RangeCategory.Description, 120, 640, 9, true);
        string parentRange;
        // The property already turns null into "", so a range with no parent text prints an empty
        // sub-category.
        if (string.IsNullOrEmpty(this.ParentRange.ParentRange))
        {
            parentRange = string.Empty;
        }

        else
        {
            parentRange = this.ParentRange.ParentRange;
        }

        lxReport.DrawText(parentRange, 120, 625, 9, false);
        lxReport.DrawText(this.ParentRange.RangeDescription, 120, 610, 180, 10, 9, false, PdfDocument.TextAlignment.Left2);
        lxReport.DrawText(this.Description, 120, 595, 180, 10, 9, false, PdfDocument.TextAlignment.Left2);
        productImageImg = this.LoadProductImage(bmpPath);
        if (productImageImg != default(System.Drawing.Image))
        {
            // The cast requires the loaded image to be a Bitmap.
            productImageBmp = (Bitmap)productImageImg;
            float prodImageHeight;
            // Converts pixels to points at 72 per inch using the file's own resolution; for
            // example, 150 pixels at 300 dpi give 36 points.
            prodImageHeight = (float)(productImageBmp.Height * (72D / productImageBmp.VerticalResolution));
            float prodImageWidth;
            prodImageWidth = (float)(productImageBmp.Width * (72D / productImageBmp.HorizontalResolution));
            // Images taller than 75 points are drawn as a fixed 70 by 70 square whatever their
            // aspect ratio, while smaller ones keep their natural size.
            if (prodImageHeight > 75)
            {
                prodImageHeight = 70;
                prodImageWidth = 70;
            }

            // x is 240 plus the image width, so a 50-point-wide image is placed at 290; y is 660
            // minus the image height.
            lxReport.DrawImage(productImageBmp, (float)(240 + prodImageWidth), (float)(660 - prodImageHeight), prodImageWidth, prodImageHeight, true);
        }

        productDrawingImg = this.LoadDrawing(bmpPath);
        if (productDrawingImg != default(System.Drawing.Image))
        {
            productDrawingBmp = (Bitmap)productDrawingImg;
            // Placed at x 30, with y set to 575 minus the drawing's height in points, using the
            // same conversion as the product image. The drawing's size is not limited.
            lxReport.DrawImage(productDrawingBmp, 30, (float)(575 - productDrawingBmp.Height * (72D / productDrawingBmp.VerticalResolution)));
        }
    }

    /// <summary>
    /// Nests the parent range's table under "ParentGroup", so ParentRange and its category must be
    /// set. OtherRangeID, unit price, location and designation are left out.
    /// </summary>
    public System.Collections.Hashtable ToHashtable()
    {
        System.Collections.Hashtable table;
        table = null;
        table = new System.Collections.Hashtable();
        table.Add("ProductCode", this.productCode);
        table.Add("Description", this.description);
        table.Add("Drawing", this.productDrawing);
        table.Add("Image", this.productImage);
        table.Add("WebLink", this.webLink);
        table.Add("ParentGroup", this.parentRange.ToHashtable());
        table.Add("MinimumPrice", this.MinimumPrice);
        System.Collections.Hashtable outputTable;
        outputTable = table;
        return outputTable;
    }

    /// <summary>
    /// Fills only the OCategory, OSubCategory, OSubType and ODescription columns, writing "-" for
    /// an empty or null value; other columns keep whatever the row already holds. The row is then
    /// added to export, so a row passed in must come from export.NewRow and not already be in its
    /// Rows.
    /// </summary>
    public void FillDataRow(DataTable export, int exportSetting, DataRow newRow, string fieldItem)
    {
        string columnName = null;
        if (newRow == null)
        {
            newRow = export.NewRow();
        }

        foreach (DataColumn column in export.Columns)
        {
            columnName = column.ColumnName;
            if ((columnName == "OCategory"))
            {
                if (string.IsNullOrEmpty(this.ParentRange.RangeCategory.Description))
                {
                    newRow[columnName] = "-";
                }

                else
                {
                    newRow[columnName] = this.ParentRange.RangeCategory.Description;
                }
            }

            else if ((columnName == "OSubCategory"))
            {
                if (string.IsNullOrEmpty(this.ParentRange.ParentRange))
                {
                    newRow[columnName] = "-";
                }

                else
                {
                    newRow[columnName] = this.ParentRange.ParentRange;
                }
            }

            else if ((columnName == "OSubType"))
            {
                if (string.IsNullOrEmpty(this.ParentRange.RangeDescription))
                {
                    newRow[columnName] = "-";
                }

                else
                {
                    newRow[columnName] = this.ParentRange.RangeDescription;
                }
            }

            else if ((columnName == "ODescription"))
            {
                if (string.IsNullOrEmpty(this.Description))
                {
                    newRow[columnName] = "-";
                }

                else
                {
                    newRow[columnName] = this.Description;
                }
            }
        }

        export.Rows.Add(newRow);
    }
}

/// <summary>
/// Impeller settings are fixed once a constructor has run, since every property is read-only.
/// </summary>
[Serializable]
[VersionAttribute(1)]
public class Impeller2
{
    string impellerType;
    string mode;
    int diameter;
    double tipClearance;
    double pressureFactor;

    public Impeller2()
    {
        this.impellerType = string.Empty;
        this.mode = string.Empty;
        this.diameter = 0;
        this.tipClearance = 0;
        this.pressureFactor = 0;
    }

    /// <summary>
    /// Missing numeric keys become 0, because Convert maps null to zero, and missing strings become
    /// null. A non-numeric string value makes Convert throw FormatException.
    /// </summary>
    public Impeller2(System.Collections.Hashtable hashyData)
    {
        this.impellerType = (string)hashyData["ImpellerType"];
        this.mode = (string)hashyData["Mode"];
        this.diameter = Convert.ToInt32(hashyData["Diameter"]);
        this.tipClearance = Convert.ToDouble(hashyData["TipClearance"]);
        this.pressureFactor = Convert.ToDouble(hashyData["PressureFactor"]);
    }
    /// <summary>
    /// Order is type, mode, diameter, tip clearance and pressure factor. Diameter goes through
    /// NumberUtilities.ParseRoundedInt and the other two numbers through ParseDouble. A short array
    /// leaves the unread numbers at 0.
    /// </summary>
    public Impeller2(string[] Data)
    {
        int i = 0;
        this.impellerType = string.Empty;
        this.mode = string.Empty;
        try
        {
            this.impellerType = Data[i];
            i = i + 1;
            this.mode = Data[i];
            i = i + 1;
            string diameterStr = Data[i];
            i = i + 1;
            int diameterInt = NumberUtilities.ParseRoundedInt(diameterStr);
            this.diameter = diameterInt;
            string tipClearanceStr = Data[i];
            i = i + 1;
            double tipClearanceDbl = NumberUtilities.ParseDouble(tipClearanceStr);
            this.tipClearance = tipClearanceDbl;
            string pressureFactorStr = Data[i];
            i = i + 1;
            double pressureFactorDbl = NumberUtilities.ParseDouble(pressureFactorStr);
            this.pressureFactor = pressureFactorDbl;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }
    public string Mode
    {
        get
        {
            string mode;
            mode = this.mode;
            return mode;
        }
    }

    public string ImpellerType
    {
        get
        {
            string impellerType;
            impellerType = this.impellerType;
            return impellerType;
        }
    }

    public int Diameter
    {
        get
        {
            int diameter;
            diameter = this.diameter;
            return diameter;
        }
    }

    public double TipClearance
    {
        get
        {
            double tipClearance;
            tipClearance = this.tipClearance;
            return tipClearance;
        }
    }

    public double PressureFactor
    {
        get
        {
            double pressureFactor;
            pressureFactor = this.pressureFactor;
            return pressureFactor;
        }
    }
    /// <summary>
    /// Keys match the Hashtable constructor, and the numbers are stored boxed as int and double.
    /// </summary>
    public System.Collections.Hashtable ToHashtable()
    {
        System.Collections.Hashtable collectionsHash;
        collectionsHash = null;
        collectionsHash = new System.Collections.Hashtable();
        collectionsHash.Add("ImpellerType", this.impellerType);
        collectionsHash.Add("Mode", this.mode);
        collectionsHash.Add("Diameter", this.diameter);
        collectionsHash.Add("TipClearance", this.tipClearance);
        collectionsHash.Add("PressureFactor", this.pressureFactor);
        System.Collections.Hashtable outputTable;
        outputTable = collectionsHash;
        return outputTable;
    }
}

[Serializable]
[VersionAttribute(1)]
public class CurrencyRate
{
    string outputCurrency;
    string description;
    string currencySymbol;
    double exchangeRate;
    DateTime dateValidTo;

    /// <summary>
    /// Sets only the currency code and symbol. Description stays null, ExchangeRate 0 and
    /// DateValidTo default(DateTime) until the setters assign them.
    /// </summary>
    public CurrencyRate(string currency, string currencySymbol)
    {
        this.outputCurrency = currency;
        this.currencySymbol = currencySymbol;
    }

    /// <summary>
    /// Sets the rate to 1 and the validity to one year from now before reading code, description
    /// and symbol in that order. The array never carries a rate or date, so those defaults stay
    /// unless the setters change them.
    /// </summary>
    public CurrencyRate(string[] Data)
    {
        int i = 0;
        this.outputCurrency = "";
        this.description = "";
        this.currencySymbol = "";
        this.exchangeRate = 1;
        this.dateValidTo = System.DateTime.Now.AddYears(1);
        try
        {
            this.outputCurrency = Data[i];
            i = i + 1;
            this.description = Data[i];
            i = i + 1;
            this.currencySymbol = Data[i];
            i = i + 1;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }

    public string OutputCurrency
    {
        get
        {
            string currency;
            currency = this.outputCurrency;
            return currency;
        }
        set
        {
            this.outputCurrency = value;
        }
    }

    public string CurrencySymbol
    {
        get
        {
            string currencySymbol;
            currencySymbol = this.currencySymbol;
            return currencySymbol;
        }
        set
        {
            this.currencySymbol = value;
        }
    }

    public double ExchangeRate
    {
        get
        {
            double exchangeRate;
            exchangeRate = this.exchangeRate;
            return exchangeRate;
        }
        set
        {
            this.exchangeRate = value;
        }
    }

    public DateTime DateValidTo
    {
        get
        {
            System.DateTime date;
            date = this.dateValidTo;
            return date;
        }
        set
        {
            this.dateValidTo = value;
        }
    }

    public override string ToString()
    {
        string currency;
        currency = this.outputCurrency;
        return currency;
    }

}
