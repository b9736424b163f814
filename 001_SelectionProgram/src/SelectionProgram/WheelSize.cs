/*
 * Holds one wheel size record: a category string, a diameter, a frame-size range, and case and
 * block dimensions. It can be built from a Hashtable, from a DataRow read by column position, or
 * from just a category and diameter, and ToHashtable writes the same keys the Hashtable
 * constructor reads, so the two round-trip. CompareTo orders sizes by category, then diameter,
 * then maximum frame size, with a zero diameter skipping the diameter step.
 */
using System;

namespace SelectionProgram
{
    [Serializable()]
    [VersionAttribute(2)]
    public class WheelSize : IComparable
    {
        public string SizeCategory;
        public int Diameter;
        public int MinFrameSize;
        public int MaxFrameSize;
        private int caseWeightFoot;
        private int caseWeightPad;
        private int caseLength;
        private int blockWidth;
        private int blockHeight;
        private int blockDepth;

        /// <summary>
        /// Every key must be present with a boxed int, or a string for SizeCategory: a missing key
        /// gives null, and unboxing null to int throws.
        /// </summary>
        public WheelSize(System.Collections.Hashtable data)
        {
            this.SizeCategory = (string)data["SizeCategory"];
            this.Diameter = (int)data["Diameter"];
            this.MinFrameSize = (int)data["MinFrameSize"];
            this.MaxFrameSize = (int)data["MaxFrameSize"];
            this.CaseWeightFoot = (int)data["CaseWeightFoot"];
            this.CaseWeightPad = (int)data["CaseWeightPad"];
            this.CaseLength = (int)data["CaseLength"];
            this.BlockWidth = (int)data["BlockWidth"];
            this.BlockHeight = (int)data["BlockHeight"];
            this.BlockDepth = (int)data["BlockDepth"];
        }

        /// <summary>
        /// Only the category and diameter are set; frame sizes and all case and block dimensions
        /// stay zero.
        /// </summary>
        public WheelSize(string TypeCode, int Diameter)
        {
            this.SizeCategory = "";
            this.SizeCategory = TypeCode;
            this.Diameter = Diameter;
        }

        /// <summary>
        /// Columns are read in the same order as the Hashtable keys; a row with fewer than ten
        /// columns stops at the first missing one, and the fields after it keep their defaults.
        /// </summary>
        public WheelSize(System.Data.DataRow row)
        {
            int idx = 0;
            this.SizeCategory = "";
            try
            {
                // Use int > 0 and double > 0 for testing validity.
                this.SizeCategory = row[idx ++].ToString();
                this.Diameter = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.MinFrameSize = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.MaxFrameSize = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.CaseWeightFoot = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.CaseWeightPad = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.CaseLength = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.BlockWidth = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.BlockHeight = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
                this.BlockDepth = NumberUtilities.ParseRoundedInt(row[idx ++].ToString());
            }
            catch (IndexOutOfRangeException) {}
        }

        /// <summary>
        /// Returns a Hashtable containing the data.
        /// </summary>
        public System.Collections.Hashtable ToHashtable()
        {
            // Keys are exactly those the Hashtable constructor reads, and the ints are boxed, so
            // that constructor's casts succeed on a table produced here.
            System.Collections.Hashtable result = null;
            result = new System.Collections.Hashtable();
            result.Add("SizeCategory", this.SizeCategory);
            result.Add("Diameter", this.Diameter);
            result.Add("MinFrameSize", this.MinFrameSize);
            result.Add("MaxFrameSize", this.MaxFrameSize);
            result.Add("CaseWeightFoot", this.CaseWeightFoot);
            result.Add("CaseWeightPad", this.CaseWeightPad);
            result.Add("CaseLength", this.CaseLength);
            result.Add("BlockWidth", this.BlockWidth);
            result.Add("BlockHeight", this.BlockHeight);
            result.Add("BlockDepth", this.BlockDepth);
            return result;
        }

        /// <summary>
        /// obj must be a WheelSize or the cast throws. Diameter is compared only when both are
        /// non-zero, so ("A", 0, max 10) against ("A", 500, max 20) skips diameter, compares 10
        /// with 20 and gives a negative result.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            int num;
            WheelSize other = null;

            other = ((WheelSize)(obj));
            // String.CompareTo compares using the current culture, so category order can depend on
            // culture settings.
            num = this.SizeCategory.CompareTo(other.SizeCategory);
            int result;
            if ((num == 0))
            {
                if (((this.Diameter != 0) 
                            && (other.Diameter != 0)))
                {
                    num = Diameter.CompareTo(other.Diameter);
                }
                if ((num == 0))
                {
                    num = MaxFrameSize.CompareTo(other.MaxFrameSize);
                }
            }
            result = num;
            return result;
        }

#region Accessors
        /// <summary>
        /// These setters store values without checks; the Hashtable and DataRow constructors assign
        /// through them rather than the backing fields.
        /// </summary>
        public int CaseWeightFoot
        {
            get
            {
                int result = caseWeightFoot;
                return result;
            }
            set
            {
                caseWeightFoot = value;
            }
        }

        public int CaseWeightPad
        {
            get
            {
                int result = caseWeightPad;
                return result;
            }
            set
            {
                caseWeightPad = value;
            }
        }

        public int CaseLength
        {
            get
            {
                int result = caseLength;
                return result;
            }
            set
            {
                caseLength = value;
            }
        }

        public int BlockWidth
        {
            get
            {
                int result = blockWidth;
                return result;
            }
            set
            {
                blockWidth = value;
            }
        }

        public int BlockHeight
        {
            get
            {
                int result = blockHeight;
                return result;
            }
            set
            {
                blockHeight = value;
            }
        }

        public int BlockDepth
        {
            get
            {
                int result = blockDepth;
                return result;
            }
            set
            {
                blockDepth = value;
            }
        }
#endregion
    }
}
