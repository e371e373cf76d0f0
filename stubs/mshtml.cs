// Stand-in for Microsoft's mshtml interop assembly (Internet Explorer's DOM), which no registry
// serves: only the types and members that MSHtmlTool uses, compiled in where not built on Windows.
using System.Collections;

namespace mshtml
{
    public interface IHTMLElement
    {
        string className { get; }
    }

    public interface IHTMLInputElement
    {
        string value { get; }
    }

    public interface DispHTMLDivElement
    {
        string className { get; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
    }
}
