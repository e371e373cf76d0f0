/*
 * Checks MSHtmlTool's text helpers and DOM lookups without a browser, using small Element and
 * Collection classes that implement the mshtml interfaces.
 */
using System;
using System.Collections;
using mshtml;
using Xunit;

namespace 聚划算商家自动出价器.Tests
{
    public class MSHtmlToolTests
    {
        [Fact]
        public void KillHtmlKeepsLineBreaksAndDropsOtherTags()
        {
            Assert.Equal("a<br>b<br/>c", MSHtmlTool.KillHtml("<div class=\"x\">a<br>b<br/><span>c</span></div>"));
        }

        [Fact]
        public void PickNumberTakesTheFirstNumber()
        {
            Assert.Equal("12.50", MSHtmlTool.PickNumber("¥12.50元"));
            // Text with no digits yields "0", but null yields an empty string.
            Assert.Equal("0", MSHtmlTool.PickNumber("无"));
            Assert.Equal("", MSHtmlTool.PickNumber(null));
        }

        [Fact]
        public void ElementByIdNeedsADocument()
        {
            Assert.Throws<ArgumentNullException>(() => MSHtmlTool.GetElementInnerTextById(null, "price"));
            Assert.Throws<ArgumentNullException>(() => MSHtmlTool.GetElementInputValueById(null, "price"));
        }

        private class Element : IHTMLElement
        {
            public string className { get; set; }
        }

        /// <summary>
        /// ArrayList supplies the IEnumerable that IHTMLElementCollection requires, so the
        /// collection initializer below fills it directly.
        /// </summary>
        private class Collection : ArrayList, IHTMLElementCollection
        {
        }

        [Fact]
        public void InnerHtmlDomByClassNameFindsTheFirstOfTheClass()
        {
            var first = new Element { className = "price" };
            var items = new Collection { new Element { className = "title" }, first, new Element { className = "price" } };
            // Two elements share the class "price". Assert.Same proves the earlier one is
            // returned, and a class nobody has gives null.
            Assert.Same(first, items.GetInnerHtmlDomByClassName<IHTMLElement>("price"));
            Assert.Null(items.GetInnerHtmlDomByClassName<IHTMLElement>("stock"));
        }

        /// <summary>
        /// Has no assertion: it passes only where kernel32's SetLocalTime can be called, since an
        /// unreachable entry point fails the test by throwing.
        /// </summary>
        [Fact]
        public void SetLocalTimeReachesKernel32()
        {
            // Throws EntryPointNotFoundException or DllNotFoundException where kernel32's
            // SetLocalTime can't be reached.
            MSHtmlTool.SetLocalTime(new DateTime(2026, 12, 13, 20, 5, 6, 7));
        }
    }
}
