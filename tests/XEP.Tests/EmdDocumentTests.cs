using System;
using System.IO;
using System.Text;
using XEP_AlrilixModelData.General.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using Xunit;

namespace XEP.Tests
{
    public class EmdDocumentTests
    {
        internal static string Write(IXEP_EmdElement root)
        {
            var stream = new MemoryStream();
            new XEP_EmdDocument(root).Save(stream);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        internal static IXEP_EmdElement Read(string text)
        {
            var document = new XEP_EmdDocument();
            document.Load(new MemoryStream(Encoding.UTF8.GetBytes(text)));
            return document.Root;
        }

        [Fact]
        public void WriteThenReadGivesTheSameTree()
        {
            var root = XEP_EmdFactory.CreateEmdElement();
            root.Name = "Member";
            root.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", "Beam 1"));
            root.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("&Tendon", "T1"));
            root.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Note", "say \"hi\" :now"));
            root.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Empty", ""));
            var child = XEP_EmdFactory.CreateEmdElement();
            child.Name = "Section";
            var leaf = XEP_EmdFactory.CreateEmdElement();
            leaf.Name = "@Material";
            leaf.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", ")"));
            child.Elements.Add(leaf);
            root.Elements.Add(child);

            string text = Write(root);
            Assert.Equal("(:Member \"Beam 1\" :&Tendon T1 :Note \"say \\\"hi\\\" :now\" :Empty \"\"\n  (:Section\n    (:@Material \")\" )\n  )\n)\n",
                         text.Replace("\r\n", "\n"));

            var read = Read(text).Elements[0];
            Assert.Equal("Beam 1", read.GetAttribute("NoNameAttribut").Value);
            Assert.Equal("say \"hi\" :now", read.GetAttribute("Note").Value);
            Assert.Equal("", read.GetAttribute("Empty").Value);
            Assert.Equal(")", read.Elements[0].Elements[0].GetAttribute("NoNameAttribut").Value);
            Assert.Equal(text, Write(read));
        }

        [Fact]
        public void NestingFollowsTheBracketsNotTheIndentation()
        {
            var root = Read("(:A :x 1\n(:B\n      (:C 2 ) )\n  (:D )\n)\n(:E )");
            Assert.Equal(2, root.Elements.Count);
            var a = root.Elements[0];
            Assert.Equal(new[] { "B", "D" }, a.Elements.ConvertAll(e => e.Name));
            Assert.Equal(2, a.Elements[0].Elements[0].GetAttribute("NoNameAttribut").GetIntValue());
            Assert.Equal("E", root.Elements[1].Name);
        }

        [Fact]
        public void MalformedTextIsRefused()
        {
            Assert.Throws<FormatException>(() => Read("(:A \"open\n"));
            Assert.Throws<FormatException>(() => Read("(:A )\n )"));
            Assert.Throws<FormatException>(() => Read("(:A ) stray"));
        }
    }
}
