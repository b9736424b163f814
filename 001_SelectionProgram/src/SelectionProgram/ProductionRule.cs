using System;
using System.Text.RegularExpressions;

namespace SelectionProgram
{
    [Serializable]
    [VersionAttribute(2)]
    public class ProductionRule
    {
        private char materialCode;
        private string sizes;
        private string mode;
        private int maxRunning;
        private int maxStarting;

        /// <summary>
        /// Field order is material code, sizes, mode, max running, max starting. A short line
        /// leaves the remaining numbers at 0.
        /// </summary>
        public ProductionRule(string[] data)
        {
            int i = 0;
            // Set before parsing so that Mode and the sizes list are never null, even when the line
            // is too short to reach those fields.
            this.mode = string.Empty;
            this.sizes = string.Empty;
            try
            {
                string array = data[i++];
                this.materialCode = array.ToCharArray()[0];
                this.sizes = data[i++];
                this.mode = data[i++];
                string text = data[i++];
                this.maxRunning = NumberUtilities.ParseRoundedInt(text);
                string text2 = data[i++];
                this.maxStarting = NumberUtilities.ParseRoundedInt(text2);
            }
            catch (IndexOutOfRangeException) {}
        }

        public bool IsSizeAllowed(int size)
        {
            bool flag;
            if (this.sizes == "")
            {
                flag = true;
            }
            else
            {
                // This uses the same rule as the blade profile: an empty list allows all sizes, and a
                // size matches only as a whole number, so size 5 does not match "15".
                if (Regex.IsMatch(this.sizes, @"(?<!\d)" + size + @"(?!\d)"))
                    flag = true;
                else
                    flag = false;
            }
            return flag;
        }

        public char MaterialCode
        {
            get
            {
                char result = this.materialCode;
                return result;
            }
        }

        public int MaxRunning
        {
            get
            {
                int result = this.maxRunning;
                return result;
            }
        }

        public int MaxStarting
        {
            get
            {
                int result = this.maxStarting;
                return result;
            }
        }

        public string Mode
        {
            get
            {
                string result = this.mode;
                return result;
            }
        }
    }
}
