using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The running site (./site test starts it) as a browser and the page scripts use it.
public class Site
{
    public static readonly string Root = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SITE_PORT") ?? "8080");
    static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
    readonly CookieContainer cookies = new CookieContainer();
    public readonly HttpClient Http;

    public Site()
    {
        Http = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(Root) };
    }

    // Keeps the login cookie but forgets the session, as when the session has run out.
    public void DropSession()
    {
        cookies.GetCookies(new Uri(Root))["ASP.NET_SessionId"].Expired = true;
    }

    public static Site LoggedIn(string user = "admin", string password = "admin")
    {
        Site site = new Site();
        string page = site.Post("/Login.aspx", "/Login.aspx", new Dictionary<string, string> { { "txtUserCode", user }, { "txtPassword", password }, { "btnLogin", "Login" } });
        Xunit.Assert.DoesNotContain("txtPassword", page);
        return site;
    }

    public string Get(string url)
    {
        return Http.GetStringAsync(url).Result;
    }

    // Posts a Web Forms page back: its hidden fields from a fresh GET, plus the given fields.
    public string Post(string url, string formUrl, Dictionary<string, string> fields)
    {
        string form = Get(formUrl);
        foreach (Match m in Regex.Matches(form, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            if (!fields.ContainsKey(m.Groups[1].Value)) fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        return Http.PostAsync(url, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
    }

    // Calls a page's Ajax method as its client proxy does; returns {value, error}.
    public Dictionary<string, object> Ajax(string type, string method, object args)
    {
        var content = new StringContent(Json.Serialize(args), Encoding.UTF8, "application/json");
        string body = Http.PostAsync("/ajax/" + type + ".ashx?_method=" + method, content).Result.Content.ReadAsStringAsync().Result;
        return Json.Deserialize<Dictionary<string, object>>(body);
    }

    // The value of a successful Ajax call.
    public object Call(string type, string method, object args)
    {
        var res = Ajax(type, method, args);
        Xunit.Assert.Null(res["error"]);
        return res["value"];
    }

    public static object Sql(string sql, string database = "ecapdb")
    {
        using (var con = new MySqlConnection("Server=127.0.0.1;Port=3307;Database=" + database + ";Uid=cap;Pwd=cap;AllowUserVariables=true"))
        {
            con.Open();
            return new MySqlCommand(sql, con).ExecuteScalar();
        }
    }
}
