// Stand-in for the mshtml COM interop type that the chart code casts the browser's DomWindow to.
// Nothing on Mono implements it: its WebBrowser has no engine on these machines.
namespace mshtml
{
    public interface IHTMLWindow2
    {
        object execScript(string code, string language);
    }
}
