// Wikipedia pages for an album or track (HTMLGenerator.Details.cs, the album page's "Wikipedia Pages").
//
// One request through CustomFunctions.WebStuff.GetWebContent:
//   http://en.wikipedia.org/w/api.php?action=query&list=search&srsearch=<artist title>&srlimit=5&format=xml
// where <artist title> is the artist, a space and the title, URL-encoded (spaces as '+').
// Reply read (the MediaWiki search API in XML form; other elements and attributes are ignored):
//   <api><query><search>
//     <p ns="0" title="Page title" snippet="text with &lt;span class=&quot;searchmatch&quot;&gt;...&lt;/span&gt;" />
//     ...
//   </search></query></api>
// Each p element gives one WikiPage: PageTitle from @title, Snippet from @snippet (HTML, shown as
// is). An empty reply or one that is not such XML gives an empty collection.
using System;
using System.Collections.ObjectModel;
using System.Web;
using System.Xml;
using CustomFunctions;

namespace MP3db
{
    public class WikiPage
    {
        public string PageTitle;
        public string Snippet;
    }

    public class WikiPageCollection : Collection<WikiPage>
    {
    }

    public static class WikiLookup
    {
        const string searchUrl = "http://en.wikipedia.org/w/api.php?action=query&list=search&srsearch={0}&srlimit=5&format=xml";

        public static WikiPageCollection PageLinks(string artist, string title)
        {
            WikiPageCollection pages = new WikiPageCollection();
            string response = WebStuff.GetWebContent(string.Format(searchUrl, HttpUtility.UrlEncode((artist + " " + title).Trim())));
            if (response == "")
                return pages;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(response);
                foreach (XmlElement p in doc.SelectNodes("/api/query/search/p"))
                {
                    WikiPage page = new WikiPage();
                    page.PageTitle = p.GetAttribute("title");
                    page.Snippet = p.GetAttribute("snippet");
                    if (page.PageTitle != "")
                        pages.Add(page);
                }
            }
            catch (Exception ex)
            {
                LogDebug.WriteLine("WikiLookup " + ex.Message);
            }
            return pages;
        }
    }
}
