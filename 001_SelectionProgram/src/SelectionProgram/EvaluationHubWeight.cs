/*
 * Parses delimited record lines into three serializable types and links them. ItemGroup holds a
 * category's key values and nine levels, and CodeEntry and DetailEntry rows attach to a group only
 * when their own keys match it. A caller builds the groups, offers each entry through AddCodeMatch
 * or AddDetailMatch, and then looks entries up with FindCodeMatch or FindDetailMatch. Each parsing
 * constructor reads fields by position and swallows IndexOutOfRangeException, so a short line
 * leaves the remaining fields at their defaults instead of failing. The match lists are not
 * serialized, so they start empty after construction or deserialization and must be refilled.
 */
using System;

namespace SelectionProgram
{
    [Serializable()]
    [VersionAttribute(1)]
    public class CodeEntry

{
    public int GroupId;
    public int Ordinal;
    public char Code;
    public int Rank;
    public int[] Values;
    public int Primary;
    public int Secondary;
    public int Tertiary;

    /// <summary>
    /// Creates an instance of the class from a file line.
    /// </summary>
    /// <param name="data"></param>
    public CodeEntry(string[] data)
    {
        // Runs before parsing so Values is always an eight-element array of zeros, even when the
        // line ends early and the catch below skips the rest.
        this.InitializeArrays();

        int i = 0;
        // Only a short line is tolerated here: int.Parse still throws FormatException on a
        // non-numeric GroupId or Ordinal, and that reaches the caller.
        try
        {
            string text = data[i++];
            this.GroupId = int.Parse(text);
            string text2 = data[i++];
            this.Ordinal = int.Parse(text2);
            // An empty code field leaves Code as '\0'; the index is advanced after the if either
            // way, so later fields keep their positions.
            if (data[i].Length > 0)
            {
                this.Code = data[i].ToCharArray()[0];
            }
            i++;
            string text3 = data[i++];
            this.Rank = NumberUtilities.ParseRoundedInt(text3);
            // Fields 4 to 11 fill Values in order, and Primary, Secondary and Tertiary follow
            // them, so a line needs 15 fields to set everything.
            for (int j = 0; j < 8; j++)
            {
                string text4 = data[i++];
                this.Values[j] = NumberUtilities.ParseRoundedInt(text4);
            }
            string text5 = data[i++];
            this.Primary = NumberUtilities.ParseRoundedInt(text5);
            string text6 = data[i++];
            this.Secondary = NumberUtilities.ParseRoundedInt(text6);
            string text7 = data[i++];
            this.Tertiary = NumberUtilities.ParseRoundedInt(text7);
        }
        catch (IndexOutOfRangeException) {}
    }

    /// <summary>
    /// Determines whether this entry belongs to the given group.
    /// </summary>
    /// <returns>True if the object is a group with the same group id, false otherwise.</returns>
    /// <param name="obj">Group object to be compared with this</param>
    public bool MatchesGroup(object obj)
    {
		ItemGroup group = null;
		bool flag;
		if (obj == null)
		{
			flag = false;
		}
		else
		{
			// Requires the exact type ItemGroup, so an instance of a class derived from ItemGroup
			// never matches.
			if(!object.ReferenceEquals(obj.GetType(), typeof(ItemGroup)))
			{
				flag = false;
			}
			else
			{
				group = (obj as ItemGroup);
				flag = (this.GroupId == group.GroupCode);
			}
		}
		return flag;
    }

    /// <summary>
    /// Initialises the array within this entry.
    /// </summary>
    private void InitializeArrays()
    {
		this.Values = new int[8];
	}
}

    [Serializable()]
    [VersionAttribute(1)]
    public class DetailEntry
    {
        public string Name;

        public int Number;

        public int Serial;

        public int Level;

        public char Category;

        public int Pressure;

        public int[] Readings;

        /// <summary>
        /// Field order is Name, Number, Serial, Level, Category, Pressure, then eight Readings, 14
        /// fields in all; as in CodeEntry, a short line leaves the rest at defaults, while a
        /// non-numeric Number, Serial or Level throws.
        /// </summary>
        public DetailEntry(string[] data)
        {
            this.InitializeArrays();
            int num = 0;
            try
            {
                this.Name = data[num++];

                int i;
                string text = data[num++];
                this.Number = int.Parse(text);
                string text2 = data[num++];
                this.Serial = int.Parse(text2);
                string text3 = data[num++];
                this.Level = int.Parse(text3);
                if (data[num].Length > 0)
                    this.Category = data[num].ToCharArray()[0];

                num++;

                string text4 = data[num++];
                this.Pressure = NumberUtilities.ParseRoundedInt(text4);
                for (i = 0; i < 8; i++)
                {
                    string text5 = data[num++];
                    this.Readings[i] = NumberUtilities.ParseRoundedInt(text5);
                }
            }
            catch (IndexOutOfRangeException) {}
        }

        /// <summary>
        /// Determines whether this entry belongs to the given group.
        /// </summary>
        /// <returns>True if the object is a group whose key values match this entry, false otherwise.</returns>
        /// <param name="obj">Group object to be compared with this</param>
        public bool MatchesGroupKey(object obj)
        {
            ItemGroup group = null;
            bool flag;
            if (obj == null)
            {
                flag = false;
            }
            else
            {
                if(!object.ReferenceEquals(obj.GetType(), typeof(ItemGroup)))
                {
                    flag = false;
                }
                else
                {
                    group = (obj as ItemGroup);
                    // The key is three fields at once: Name against Label, Number against
                    // StartValue and Serial against RawSpeed. A group built with the four-integer
                    // constructor has a null Label, so an entry with a non-null Name never matches
                    // it.
                    flag = (this.Name == group.Label && this.Number == group.StartValue && this.Serial == group.RawSpeed);
                }
            }
            return flag;
        }

        /// <summary>
        /// Initialises the array within this entry.
        /// </summary>
        private void InitializeArrays()
        {
            this.Readings = new int[8];
        }
    }

    /// <summary>
    /// Ctype defining a hub size category.
    /// </summary>
    [Serializable]
    [VersionAttribute(2)]
    public class ItemGroup
    {
        public int GroupCode;

        public string Label;

        public string Description;

        public int StartValue;

        public int EndValue;

        public int Threshold;

        public int RawSpeed;

        public int Checksum;

        public int[] Levels;

        /// <summary>
        /// Not serialized; OnDeserializing recreates both lists empty, so matches have to be added
        /// again after a group is read back.
        /// </summary>
        [NonSerialized()]
        public System.Collections.ArrayList codeMatches;

        [NonSerialized()]
        public System.Collections.ArrayList detailMatches;

        /// <summary>
        /// Hub size constructor.
        /// </summary>
        /// <param name="startValue"></param>
        /// <param name="endValue"></param>
        /// <param name="threshold"></param>
        /// <param name="rawSpeed"></param>
        public ItemGroup(int startValue, int endValue, int threshold, int rawSpeed)
        {
            // Allocates Levels and the empty match lists first; Label, Description and GroupCode
            // keep their defaults in this constructor.
            this.InitializeLists();
            // Assignment
            this.StartValue = startValue;
            this.EndValue = endValue;
            this.Threshold = threshold;
            this.RawSpeed = rawSpeed;
            for (int ctr = 0; ctr < 8 + 1; ctr++)
            {
                this.Levels[ctr] = 0;
            }
        }

        /// <summary>
        /// Field order is GroupCode, Label, Description, StartValue, EndValue, Threshold, RawSpeed,
        /// Checksum and nine Levels, 17 fields; Label and Description start empty so they are not
        /// null on a short line.
        /// </summary>
        public ItemGroup(string[] fields)
        {
            this.InitializeLists();
            int index = 0;
            this.Label = "";
            this.Description = "";
            try
            {
                string str = fields[index];
                index = index + 1;
                this.GroupCode = int.Parse(str);
                this.Label = fields[index];
                index = index + 1;
                this.Description = fields[index];
                index = index + 1;
                string strA = fields[index];
                index = index + 1;
                this.StartValue = int.Parse(strA);
                string strX = fields[index];
                index = index + 1;
                this.EndValue = int.Parse(strX);
                string y = fields[index];
                index = index + 1;
                this.Threshold = int.Parse(y);
                string strZ = fields[index];
                index = index + 1;
                this.RawSpeed = int.Parse(strZ);
                string b = fields[index];
                index = index + 1;
                this.Checksum = NumberUtilities.ParseRoundedInt(b);
                for (int ctr = 0; ctr < 8 + 1; ctr++)
                {
                    string c = fields[index];
                    index = index + 1;
                    this.Levels[ctr] = NumberUtilities.ParseRoundedInt(c);
                }
                // Reached only when all 17 fields were present; a short line jumps to the catch,
                // so its levels keep any zeros.
                this.FillLevels();
            }
            catch (IndexOutOfRangeException) {}
        }

        /// <summary>
        /// An entry whose GroupId differs from GroupCode is ignored without error, so offering
        /// every entry to every group is enough to distribute them.
        /// </summary>
        public void AddCodeMatch(CodeEntry entry)
        {
            if (entry.MatchesGroup((object)this))
            {
                this.codeMatches.Add(entry);
            }
        }

        public void AddDetailMatch(DetailEntry entry)
        {
            if (entry.MatchesGroupKey(this))
            {
                this.detailMatches.Add(entry);
            }
        }

        /// <summary>
        /// Returns the first entry, in the order added, whose Code and Ordinal both equal the
        /// arguments, or null if none does.
        /// </summary>
        public CodeEntry FindCodeMatch(char code, int ordinal)
        {
            CodeEntry entry = null;
            CodeEntry result;
            if (this.codeMatches == null)
            {
                result = null;
            }
            else
            {
                for (int ctr = 0; ctr < this.codeMatches.Count; ctr++)
                {
                    entry = this.codeMatches[ctr] as CodeEntry;
                    if (entry.Code == code && entry.Ordinal == ordinal)
                    {
                        result = entry;
                        return result;
                    }
                }
                result = null;
            }
            return result;
        }

        /// <summary>
        /// An entry of the right category with exactly this level wins at once; otherwise an entry
        /// with Level 0 serves as a fallback, and the last such one seen is kept. For entries
        /// (A,0), (A,3), (A,0) in that order, level 3 returns the second and level 5 returns the
        /// third; no entry of the category gives null.
        /// </summary>
        public DetailEntry FindDetailMatch(char category, int level)
        {
            DetailEntry match = null;
            DetailEntry test = null;

            match = null;
            for (int ctr = 0; ctr < this.detailMatches.Count; ctr++)
            {
                test = (this.detailMatches[ctr] as DetailEntry);
                if (test.Category == category)
                {
                    if (test.Level == level)
                    {
                        match = test;
                        break;
                    }
                    else
                    {
                        if (test.Level == 0)
                        {
                            match = test;
                        }
                    }
                }
            }
            return match;
        }

        /// <summary>
        /// True only when all nine levels are zero: once a non-zero level clears flag, later zeros
        /// cannot set it again.
        /// </summary>
        public bool IsEmpty()
        {
            bool isZero;
            bool flag;

            flag = true;
            for (int i = 0; i < 9; i++)
            {
                if (flag && this.Levels[i] == 0)
                {
                    isZero = true;
                }
                else
                {
                    isZero = false;
                }
                flag = isZero;
            }
            return flag;
        }

        public int ActualSpeed
        {
            get
            {
                // Not stored: derived from RawSpeed through NumberUtilities.ComputeInterval on
                // every read.
                int num = NumberUtilities.ComputeInterval(this.RawSpeed);
                return num;
            }
        }

        /// <summary>
        /// Constructors do not run during deserialization, so this hook gives the non-serialized
        /// lists a value; Levels is still null here and gets a placeholder array that the stored
        /// one then replaces.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
        {
            this.InitializeLists();
        }

        private void InitializeLists()
        {
            if (this.Levels == null)
            {
                this.Levels = new int[9];
            }
            this.codeMatches = new System.Collections.ArrayList();
            this.detailMatches = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Fills zero gaps in Levels: the first non-zero value is copied into every slot before it,
        /// and each later zero takes the value of the slot before it. For example
        /// [0,0,5,0,7,0,0,0,0] becomes [5,5,5,5,7,7,7,7,7]; all zeros stay unchanged, so IsEmpty
        /// still reports them.
        /// </summary>
        private void FillLevels()
        {
            int value = 0;
            int firstIndex = 0;
            for (int i = 0; i < 9; i++)
            {
                if (this.Levels[i] != 0)
                {
                    value = this.Levels[i];
                    firstIndex = i;
                    break;
                }
            } // end of for loop
            if (firstIndex > 0)
            {
                for (int j = 0; j < firstIndex; j++)
                {
                    this.Levels[j] = value;
                }
            }
            if (value != 0)
            {
                // Starting at firstIndex keeps k - 1 in range, because that slot holds the
                // non-zero value and the zero branch is never taken there.
                for (int k = firstIndex; k < 9; k++)
                {
                    if (this.Levels[k] == 0)
                    {
                        this.Levels[k] = this.Levels[k - 1];
                    }
                }
            }
        }
    }
}
