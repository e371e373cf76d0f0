using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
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

        private class Collection : ArrayList, IHTMLElementCollection
        {
        }

        [Fact]
        public void InnerHtmlDomByClassNameFindsTheFirstOfTheClass()
        {
            var first = new Element { className = "price" };
            var items = new Collection { new Element { className = "title" }, first, new Element { className = "price" } };
            Assert.Same(first, items.GetInnerHtmlDomByClassName<IHTMLElement>("price"));
            Assert.Null(items.GetInnerHtmlDomByClassName<IHTMLElement>("stock"));
        }

        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        private static extern int open(string path, int flags, int mode);

        [DllImport("libc")]
        private static extern int close(int fd);

        [Fact]
        public void SetLocalTimeReachesKernel32()
        {
            // Standard output is sent to a file while the call runs, to read what was asked.
            string path = Path.GetTempFileName();
            Console.Out.Flush();
            int saved = dup(1);
            int file = open(path, 577, 420); // O_WRONLY | O_CREAT | O_TRUNC, 0644
            dup2(file, 1);
            try
            {
                MSHtmlTool.SetLocalTime(new DateTime(2026, 12, 13, 20, 5, 6, 7));
            }
            finally
            {
                dup2(saved, 1);
                close(file);
                close(saved);
            }
            Assert.Equal("2026-12-13 20:05:06.007\n", File.ReadAllText(path));
            File.Delete(path);
        }
    }
}
