/*
 * Checks that XEP_EmdDocument.Load refuses malformed text with FormatException, reading strings
 * through a UTF-8 helper.
 */
using System;
using System.IO;
using System.Text;
using XEP_AlrilixModelData.General.Impl;
using XEP_AlrilixModelData.General.Interface;
using Xunit;

namespace XEP.Tests
{
    public class EmdDocumentTests
    {
        internal static IXEP_EmdElement Read(string text)
        {
            var document = new XEP_EmdDocument();
            document.Load(new MemoryStream(Encoding.UTF8.GetBytes(text)));
            return document.Root;
        }

        [Fact]
        public void MalformedTextIsRefused()
        {
            // The inputs are an unclosed quoted string, an extra closing parenthesis, and a token
            // left after the root closes.
            Assert.Throws<FormatException>(() => Read("(:A \"open\n"));
            Assert.Throws<FormatException>(() => Read("(:A )\n )"));
            Assert.Throws<FormatException>(() => Read("(:A ) stray"));
        }
    }
}
