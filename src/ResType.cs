using System.Text.RegularExpressions;

namespace ModeClassLibrary
{
    /// <summary>
    /// One kind of placeholder key: the pattern that recognises it, the format that makes it and
    /// the highest number made or loaded so far. Compared by reference as a dictionary key.
    /// </summary>
    public class ResType
    {
        private enumRes index;

        private string rex;

        private string format;

        private int count;

        public ResType(enumRes index, string rex, string format)
        {
            this.index = index;
            this.rex = rex;
            this.format = format;
        }

        public enumRes Index
        {
            get
            {
                return this.index;
            }
        }

        public string Rex
        {
            get
            {
                return this.rex;
            }
        }

        public string Format
        {
            get
            {
                return this.format;
            }
        }

        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        /// <summary>
        /// Raises Count to the number that Rex captures in a loaded key, so that new keys go on
        /// after it.
        /// </summary>
        public void changeCount(string key)
        {
            Match match = Regex.Match(key, this.rex);
            int num;
            if (match.Success && int.TryParse(match.Groups[1].Value, out num) && num > this.count)
            {
                this.count = num;
            }
        }
    }
}
