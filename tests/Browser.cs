using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the running site as a browser does: keeps the session cookie and posts each form back
/// with its hidden fields, the inputs a browser would send, and the button or __EVENTTARGET.
/// </summary>
public class Browser
{
    static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://localhost:8080/");
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public Uri Url;
    public string Html;
    public HttpResponseMessage Response;

    public static Browser SignedIn(string page = null)
    {
        var browser = new Browser();
        browser.Get("LogIn.aspx");
        browser.Post("btnLogIn", ("txtCompanyName", "ACME"), ("txtOfficeCode", "HQ"));
        if (page != null) browser.Get(page);
        return browser;
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Site, path)));

    /// <summary>Submits the form with the named button; a null value leaves that input out (an unticked box).</summary>
    public string Post(string button, params (string Name, string Value)[] values)
    {
        var fields = Inputs();
        foreach (var (name, value) in values)
        {
            if (value == null) fields.Remove(name); else fields[name] = value;
        }
        if (button != null) fields[button] = button;
        return Send(new HttpRequestMessage(HttpMethod.Post, Url) { Content = new FormUrlEncodedContent(fields) });
    }

    public string Click(string target, string argument = "") =>
        Post(null, ("__EVENTTARGET", target), ("__EVENTARGUMENT", argument));

    string Send(HttpRequestMessage request)
    {
        Response = client.Send(request);
        Url = Response.RequestMessage.RequestUri;
        Html = Response.Content.ReadAsStringAsync().Result;
        Assert.Equal(HttpStatusCode.OK, Response.StatusCode);
        return Html;
    }

    static string Attribute(string tag, string name)
    {
        var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
    }

    /// <summary>The inputs that a browser sends with the form: enabled ones, ticked boxes.</summary>
    public Dictionary<string, string> Inputs()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
        {
            string tag = input.Value, name = Attribute(tag, "name"), type = Attribute(tag, "type");
            if (name == null || type == "submit" || tag.Contains("disabled=")) continue;
            if (type == "checkbox") { if (tag.Contains("checked=")) fields[name] = "on"; }
            else fields[name] = Attribute(tag, "value") ?? "";
        }
        return fields;
    }

    public string Tag(string id) => Regex.Match(Html, "<[a-z]+[^>]*id=\"" + id + "\"[^>]*>").Value;

    public string Message => WebUtility.HtmlDecode(Regex.Match(Html, "id=\"MessageBox\"[^>]*>\\s*([^<]*?)\\s*<").Groups[1].Value);

    /// <summary>The visible cells of the grid's data rows, from SL# on.</summary>
    public List<string[]> Rows() => Regex.Matches(Html, "<tr>(.*?)</tr>", RegexOptions.Singleline)
        .Where(row => row.Value.Contains("lnkView"))
        .Select(row => Regex.Matches(row.Value, "<td>(.*?)</td>", RegexOptions.Singleline).Skip(1)
            .Select(cell => WebUtility.HtmlDecode(cell.Groups[1].Value).Trim()).ToArray()).ToList();

    /// <summary>The postback target of a grid link ("View", "Edit", "Delete") in the row that shows the text.</summary>
    public string Link(string rowText, string linkText)
    {
        var row = Regex.Matches(Html, "<tr>(.*?)</tr>", RegexOptions.Singleline).First(r => r.Value.Contains(">" + rowText + "<"));
        return Regex.Match(row.Value, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + linkText + "<").Groups[1].Value;
    }

    /// <summary>Deletes every listed row through the grid's Delete links.</summary>
    public void DeleteAll()
    {
        for (Match link; (link = Regex.Match(Html, "__doPostBack\\(&#39;([^&]*lnkDelete)&#39;")).Success;)
        {
            Click(link.Groups[1].Value);
            Assert.Equal("Record deleted successfully !", Message);
        }
    }

    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
}
