// Replacement of the right-to-left text library (namespace RTLService): puts right-to-left text into
// visual order for a renderer that draws left to right, keeping runs of Latin digits in reading order.
using System.Text;

namespace RTLService
{
    public static class RTL
    {
        public enum NumberFormat
        {
            Latin,
        }

        /// <summary>
        /// Reverses the text for a left-to-right renderer; a run of digits (with its separators) keeps
        /// its own order. With bKeepOrder the text is given back in logical order.
        /// </summary>
        public static string Convert(string text, NumberFormat format, bool bKeepOrder)
        {
            if (string.IsNullOrEmpty(text) || bKeepOrder) return text;

            StringBuilder result = new StringBuilder(text.Length);
            int end = text.Length;
            while (end > 0)
            {
                int start = end - 1;
                if (char.IsDigit(text[start]))
                {
                    while (start > 0 && (char.IsDigit(text[start - 1]) || ((text[start - 1] == '.' || text[start - 1] == ',') && start > 1 && char.IsDigit(text[start - 2]))))
                    {
                        start--;
                    }
                    result.Append(text, start, end - start);
                }
                else
                {
                    result.Append(Mirror(text[start]));
                }
                end = start;
            }
            return result.ToString();
        }

        static char Mirror(char c)
        {
            switch (c)
            {
                case '(': return ')';
                case ')': return '(';
                case '[': return ']';
                case ']': return '[';
                default: return c;
            }
        }
    }
}
