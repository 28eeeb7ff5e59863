/*
 * Drives the site over HTTP as a browser would, so that tests can post Web Forms pages back. Post
 * and Upload take the page last received and rebuild its form with Fields. They then apply the
 * test's values, drop the null ones and send the result. Send records in Url the address the
 * response finally came from. The cookie container keeps the session between calls, so all calls
 * on one Client continue the same login.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace Site.Tests;

/// <summary>
/// A browser-like client: keeps cookies, follows redirects, and posts a Web Forms page back with the
/// values its form holds (hidden fields, text boxes, checked boxes, selected options) plus the given ones.
/// A value of null leaves that field out (an unchecked box).
/// </summary>
public class Client
{
    /// <summary>
    /// Each Client owns its HttpClient and cookies, so separate instances are separate sessions.
    /// </summary>
    private readonly HttpClient http;
    private readonly Site site;
    public string Url { get; private set; }

    public Client(Site site)
    {
        this.site = site;
        // The handler follows redirects by default, and its cookie container carries the session
        // cookie between requests.
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(3) };
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, site.Root + path));

    /// <summary>
    /// eventTarget names the control that a __doPostBack call would name, such as a LinkButton, for
    /// postbacks that are not plain submit buttons.
    /// </summary>
    public string Post(string path, string page, Dictionary<string, string> fields, string eventTarget = null) =>
        Send(new HttpRequestMessage(HttpMethod.Post, site.Root + path)
        {
            Content = new FormUrlEncodedContent(Fields(page, fields, eventTarget).Where(f => f.Value != null))
        });

    /// <summary>Posts the form as multipart/form-data with one file.</summary>
    public string Upload(string path, string page, Dictionary<string, string> fields, string fileField, string fileName, byte[] data, string contentType)
    {
        var content = new MultipartFormDataContent();
        // Null values are dropped here too, and each remaining field becomes a string part added
        // before the file part.
        foreach (var f in Fields(page, fields, null).Where(f => f.Value != null)) content.Add(new StringContent(f.Value), f.Key);
        var file = new ByteArrayContent(data);
        file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
        content.Add(file, fileField, fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, site.Root + path) { Content = content });
    }

    private string Send(HttpRequestMessage request)
    {
        using var response = http.Send(request);
        // The response's request message is the last one sent after any redirects, so Url shows
        // where the request ended, for example the login page.
        Url = response.RequestMessage.RequestUri.ToString();
        return response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>What a browser would post from the page's form.</summary>
    public static Dictionary<string, string> Fields(string page, Dictionary<string, string> given, string eventTarget)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(page, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            // Submit, image, button and file inputs are never taken from the page, so only a
            // button the test adds reaches the server as the clicked one.
            if (name == null || type is "submit" or "image" or "button" or "file") continue;
            // Unchecked boxes and radios are left out, and a checked box with no value posts "on",
            // as browsers do.
            if ((type is "checkbox" or "radio") && !Regex.IsMatch(m.Value, @"\bchecked\b")) continue;
            fields[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(page, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Groups[1].Value, "name");
            // The line break right after the opening tag is dropped and entities are decoded, to
            // match what a browser submits.
            if (name != null) fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        }
        foreach (Match m in Regex.Matches(page, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Groups[1].Value, "name");
            var options = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
            // A select posts the option marked selected, or else its first option; "selected" is
            // found by a plain substring test on the option tag.
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (name != null && chosen != null) fields[name] = Attr(chosen.Value, "value");
        }
        if (eventTarget != null) { fields["__EVENTTARGET"] = eventTarget; fields["__EVENTARGUMENT"] = ""; }
        // Given values are applied last, so they override the page's values; a null value stays in
        // the result until Post or Upload filters it out.
        foreach (var f in given) fields[f.Key] = f.Value;
        return fields;
    }

    static string Attr(string tag, string name)
    {
        // Only double-quoted values are read, and they are HTML-decoded; a missing attribute gives
        // null.
        var m = Regex.Match(tag, @"\b" + name + @"=""([^""]*)""", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
