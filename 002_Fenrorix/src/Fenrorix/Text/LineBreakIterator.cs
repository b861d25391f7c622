namespace Fenrorix.Text
{
    /// <summary>
    /// Walks the line-break opportunities of a text: the start of each word that follows white
    /// space or a hyphen, then the end of the text; after that Next returns -1. An empty text has
    /// no break. The three options come from a hidden table at every call site; their meaning is
    /// not known, and they are not used.
    /// </summary>
    public class LineBreakIterator
    {
        private readonly string text;
        private int pos;

        public LineBreakIterator(string text, bool option1, bool option2, bool option3)
        {
            this.text = text ?? "";
        }

        public int Next()
        {
            if (pos >= text.Length)
                return -1;
            pos++;
            while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && text[pos - 1] != '-')
                pos++;
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                pos++;
            return pos;
        }
    }
}
