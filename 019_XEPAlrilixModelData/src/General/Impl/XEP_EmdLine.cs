/*
 * Parses one text line into an element head (name, attributes and a count of closing brackets).
 * XEP_EmdFileReader sets IntendationLevel from those counts, XEP_EmdDom links lines into Lines,
 * and CreateEmdElement turns the line tree into elements. Tokenize splits on whitespace and reads
 * quoted strings with escapes, and Parse then decides which tokens are the name, attribute names,
 * values or closers. A fake root line at level -1 sits above the real lines, so each real line,
 * whose level is 0 or more, finds a parent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// One line of a file: an element head "(:Name :att value value2 "quoted value"" with any
    /// number of closing ")" at its end, or a line of closing ")" only. IntendationLevel is the
    /// element nesting depth at the start of the line.
    /// </summary>
    internal class XEP_EmdLine : IXEP_EmdLine
    {
        /// <summary>
        /// Null on a line that only closes elements; IsElement depends on this.
        /// </summary>
        private string m_name;
        private readonly List<IXEP_EmdAttribute> m_attributes = new List<IXEP_EmdAttribute>();
        private bool m_isFakeRoot;

        public XEP_EmdLine()
        {
            Lines = new List<IXEP_EmdLine>();
        }

        public List<IXEP_EmdLine> Lines { get; }
        public int LineIndex { get; private set; }
        public int IntendationLevel { get; internal set; }

        /// <summary>True when the line opens an element.</summary>
        internal bool IsElement => m_name != null;

        /// <summary>Number of ")" that close elements on this line.</summary>
        internal int Closes { get; private set; }

        public void CreateFakeRoot()
        {
            m_name = XEP_EmdFileConstants.c_fakeRootElementName;
            m_isFakeRoot = true;
            // Depth starts at 0, so -1 is below every real level and XEP_EmdDom never pops the
            // root.
            IntendationLevel = -1;
            LineIndex = 0;
        }

        public void Parse(string line, int lineIndex)
        {
            LineIndex = lineIndex;
            var tokens = Tokenize(line, lineIndex);
            int i = 0;
            // A quoted first token is never taken as the element head.
            if (tokens.Count > 0 && !tokens[0].Quoted && tokens[0].Text.StartsWith(XEP_EmdFileConstants.c_elementStart))
            {
                m_name = tokens[0].Text.Substring(XEP_EmdFileConstants.c_elementStart.Length);
                if (m_name.Length == 0)
                    throw new FormatException("Line " + lineIndex + ": element without a name.");
                i = 1;
            }

            string attName = null;
            for (; i < tokens.Count; i++)
            {
                var token = tokens[i];
                // A bare token made only of ')' adds its length, so "))" closes two elements.
                if (!token.Quoted && token.Text.Trim(')').Length == 0)
                {
                    Closes += token.Text.Length;
                    continue;
                }
                // On a line with no head, or after the first closer, any other token throws, so
                // values cannot follow ')' on the same line.
                if (!IsElement || Closes > 0)
                    throw new FormatException("Line " + lineIndex + ": text outside an element: " + token.Text);

                // An attribute name waits for its value; if another name comes first, the waiting
                // name is stored with an empty value.
                if (!token.Quoted && token.Text.StartsWith(XEP_EmdFileConstants.c_atributStart))
                {
                    if (attName != null)
                        m_attributes.Add(new XEP_EmdAttribute(attName, string.Empty));
                    attName = token.Text.Substring(XEP_EmdFileConstants.c_atributStart.Length);
                    continue;
                }
                // A value with no waiting name becomes an unnamed attribute, so ":a 1 2" gives a=1
                // and an unnamed 2.
                m_attributes.Add(new XEP_EmdAttribute(attName ?? XEP_EmdFileConstants.c_noNameAttribut, token.Text));
                attName = null;
            }
            // A name at the end of the line, or just before the closers, gets an empty value.
            if (attName != null)
                m_attributes.Add(new XEP_EmdAttribute(attName, string.Empty));
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            // Children are built recursively in Lines order, so element order follows file order.
            var elem = new XEP_EmdElement { Name = m_name, IsFakeRoot = m_isFakeRoot };
            foreach (var att in m_attributes)
                elem.AddAttribute(att);
            foreach (var line in Lines)
                elem.Elements.Add(line.CreateEmdElement());
            return elem;
        }

        /// <summary>
        /// Reverses the child order at every depth.
        /// </summary>
        public void ReverseLines()
        {
            Lines.Reverse();
            foreach (var line in Lines)
                line.ReverseLines();
        }

        private struct Token
        {
            public string Text;
            public bool Quoted;
        }

        private static List<Token> Tokenize(string line, int lineIndex)
        {
            var tokens = new List<Token>();
            int pos = 0;
            while (pos < line.Length)
            {
                if (char.IsWhiteSpace(line[pos]))
                {
                    pos++;
                    continue;
                }

                // Only a token that begins with the quote character is read as a quoted string; a
                // quote inside a bare token stays plain text.
                if (line[pos] == XEP_EmdFileConstants.c_attributeValueStringStart[0])
                {
                    var sb = new StringBuilder();
                    pos++;
                    while (true)
                    {
                        if (pos >= line.Length)
                            throw new FormatException("Line " + lineIndex + ": unterminated string.");
                        char c = line[pos++];
                        if (c == '"')
                            break;
                        // A backslash takes the next character literally, except n and r, which
                        // become newline and carriage return; a backslash at the end of the line
                        // leaves the string unterminated, which throws.
                        if (c == '\\' && pos < line.Length)
                        {
                            c = line[pos++];
                            c = c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                        }
                        sb.Append(c);
                    }
                    tokens.Add(new Token { Text = sb.ToString(), Quoted = true });
                    continue;
                }

                int start = pos;
                while (pos < line.Length && !char.IsWhiteSpace(line[pos]))
                    pos++;
                tokens.Add(new Token { Text = line.Substring(start, pos - start) });
            }
            return tokens;
        }
    }
}
