using System;
using System.Collections.Generic;
using System.IO;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// Parses the lines of a file, gives each element line the nesting depth counted from the
    /// "(:" and ")" before it, and builds the tree.
    /// </summary>
    internal class XEP_EmdFileReader : IXEP_EmdFileReader
    {
        public IXEP_EmdLine Root { get; private set; }

        public void Read(StreamReader reader)
        {
            var lines = new List<IXEP_EmdLine>();
            int depth = 0;
            int lineIndex = 0;
            string text;
            while ((text = reader.ReadLine()) != null)
            {
                var line = new XEP_EmdLine();
                line.Parse(text, ++lineIndex);
                line.IntendationLevel = depth;
                if (line.IsElement)
                {
                    lines.Add(line);
                    depth++;
                }
                depth -= line.Closes;
                if (depth < 0)
                    throw new FormatException("Line " + lineIndex + ": ')' without an open element.");
            }

            var dom = new XEP_EmdDom();
            dom.CreateDom(lines);
            Root = dom.Root;
        }
    }
}
