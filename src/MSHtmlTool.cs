/*
 * Helpers for reading values from a browser-hosted HTML page, through WinForms HtmlDocument and
 * HtmlElement objects and the MSHTML COM interfaces behind them. Two regex helpers strip tags from
 * markup and pull the first number out of text. The class-name searches look only at direct
 * children or at the given collection, and they return the first element whose class attribute
 * exactly equals the requested name. A kernel32 wrapper sets the machine's local clock from a
 * DateTime.
 */
using System;
using mshtml;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
namespace 聚划算商家自动出价器
{
    public static class MSHtmlTool
    {
        /// <summary>
        /// The lookahead keeps any tag whose name starts with "br", in either case and with or
        /// without the closing slash, so "&lt;b&gt;5&lt;/b&gt;&lt;br&gt;" becomes "5&lt;br&gt;".
        /// </summary>
        private static Regex _regexTrimHtml = new Regex(@"</?(?!br)[^>]*>", RegexOptions.IgnoreCase);

        public static string KillHtml(string html)
        {
            return _regexTrimHtml.Replace(html, "");
        }

        /// <summary>
        /// This matches the first run of digits and dots, so "价格12.50元" gives "12.50", and "1.2.3"
        /// is taken whole.
        /// </summary>
        private static Regex _regexPickNumber = new Regex(@"(?<number>[\d\.]+)", RegexOptions.IgnoreCase);

        public static string PickNumber(string html)
        {
            // A null input gives an empty string, while text with no digits gives "0".
            if (html == null)
                return "";
            Match m = _regexPickNumber.Match(html);
            if (m.Success)
            {
                return m.Groups["number"].Value;
            }
            else
            {
                return "0";
            }
        }

        public static string GetElementInnerTextById(HtmlDocument doc, string id)
        {
            if (doc == null)
                throw new ArgumentNullException("HtmlDocument is null");
            // A missing id gives null here, unlike GetElementInputValueById, which throws.
            var domElement = doc.GetElementById(id);
            if (domElement != null)
                return domElement.InnerText;
            else
                return null;
        }

        public static string GetElementInputValueById(HtmlDocument doc, string id)
        {
            if (doc == null)
                throw new ArgumentNullException("HtmlDocument is null");

            var htmlElement = doc.GetElementById(id);
            if (htmlElement == null)
                throw new System.Exception("找不到元素" + id);
            if (htmlElement.DomElement == null)
                throw new System.Exception("找不到元素" + id + "的DOM");
            // Only input elements yield a value; an element of any other type gives null.
            if (htmlElement.DomElement is IHTMLInputElement)
                return (htmlElement.DomElement as IHTMLInputElement).value;
            else
                return null;
        }
        /// <summary>
        /// 获取子节点
        /// </summary>
        public static HtmlElement GetChildHtmlElementByClassName<T>(this HtmlElement ele, string className) where T : IHTMLElement
        {
            // Only direct children are searched, not deeper descendants, and the class comparison
            // is exact and case-sensitive.
            foreach (HtmlElement child in ele.Children)
            {
                if (child.DomElement is T)
                {
                    T temp = (T)child.DomElement;
                    if (temp.className == className)
                        return child;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取重写HTML对象
        /// </summary>
        public static T GetChildHtmlDomByClassName<T>(this HtmlElement ele, string className) where T : IHTMLElement
        {
            foreach (HtmlElement child in ele.Children)
            {
                if (child.DomElement is T)
                {
                    T temp = (T)child.DomElement;
                    // Children with an empty class are skipped, so an empty className argument
                    // never matches.
                    if ((!string.IsNullOrEmpty(temp.className)) && temp.className.ToString() == className.ToString())
                        return temp;
                }
            }
            return default(T);
        }

        public static HtmlElement GetChildElementByClassName(this HtmlElement ele, string className, Action<string> logger)
        {
            foreach (HtmlElement child in ele.Children)
            {
                // Only div children are considered; other element types are passed over even if
                // their class matches.
                if (child.DomElement is DispHTMLDivElement)
                {
                    var div = child.DomElement as DispHTMLDivElement;
                    if (div != null)
                    {
                        if (div.className == className)
                            return child;
                    }
                }
            }
            return null;
        }

        public static T GetInnerHtmlDomByClassName<T>(this IHTMLElementCollection collection, string className) where T : IHTMLElement
        {
            // The foreach casts every item to T, so an item of another type throws
            // InvalidCastException.
            foreach (T temp in collection)
            {
                if (temp.className == className)
                    return temp;
            }
            return default(T);
        }

        public static DispHTMLDivElement GetDivInnerHtmlDomByClassName(this HtmlElementCollection collection, string className)
        {
            foreach (HtmlElement ele in collection)
            {
                // Non-div elements are skipped, and the first div with an exactly equal class is
                // returned.
                if (ele.DomElement is DispHTMLDivElement)
                {
                    var div = (DispHTMLDivElement)ele.DomElement;
                    if (div.className == className)
                        return div;
                }
            }
            return null;
        }
        /// <summary>
        /// The native call needs the process to hold the system-time privilege.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary> 
        /// 设置时间 
        /// </summary> 
        public static void SetLocalTime(DateTime dt)
        {
            SYSTEMTIME time = new SYSTEMTIME();

            time.year = (short)dt.Year;
            time.month = (short)dt.Month;
            // DayOfWeek numbers Sunday as 0, the same as the native structure.
            time.dayOfWeek = (short)dt.DayOfWeek;
            time.day = (short)dt.Day;
            time.hour = (short)dt.Hour;
            time.minute = (short)dt.Minute;
            time.second = (short)dt.Second;
            time.milliseconds = (short)dt.Millisecond;
            SetLocalTime(ref time);
        }

        #region struct
        /// <summary>
        /// The eight 16-bit fields must stay in this order, because the native SYSTEMTIME structure
        /// is read field by field in the same sequence.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] //声明一个与结构实际序列化方式一样的结构，此标记意味着按照在结构中的定义顺序来序列化  
        private struct SYSTEMTIME
        {
            public Int16 year;
            public Int16 month;
            public Int16 dayOfWeek;
            public Int16 day;
            public Int16 hour;
            public Int16 minute;
            public Int16 second;
            public Int16 milliseconds;
        }
        #endregion
    }
}
