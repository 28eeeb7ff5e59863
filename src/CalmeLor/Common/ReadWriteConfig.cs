/*
 * Reads and edits add entries in the site's web.config by loading it as XML, creating the section
 * or entry when missing. A write sets one attribute, turns off Mono's app reload through
 * reflection before saving, then refreshes the section and clears WebConfigurationManager's
 * private caches so the new value is read at once.
 */
using System.Configuration;
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using System.Xml;
using CalmeLor.Web;

namespace CalmeLor.Common
{
    /// <summary>
    /// 读写网站根目录 web.config 的 appSettings 与 connectionStrings
    /// </summary>
    public class ReadWriteConfig
    {
        public ConfigType ConfigType { get; set; }

        private string FilePath
        {
            get { return HttpContext.Current.Server.MapPath("~/web.config"); }
        }

        /// <summary>
        /// Finds the first add child whose attribute equals key, compared case-sensitively; a
        /// missing section or entry is appended to the in-memory document, so the result is never
        /// null.
        /// </summary>
        private XmlElement Element(XmlDocument doc, string section, string attribute, string key)
        {
            XmlNode parent = doc.SelectSingleNode("/configuration/" + section);
            if (parent == null)
            {
                parent = doc.DocumentElement.AppendChild(doc.CreateElement(section));
            }
            foreach (XmlNode node in parent.SelectNodes("add"))
            {
                if (((XmlElement)node).GetAttribute(attribute) == key)
                {
                    return (XmlElement)node;
                }
            }
            XmlElement add = doc.CreateElement("add");
            add.SetAttribute(attribute, key);
            return (XmlElement)parent.AppendChild(add);
        }

        private void Write(string section, string attribute, string key, string valueAttribute, string value)
        {
            XmlDocument doc = new XmlDocument();
            // Whitespace is kept so the saved file keeps its layout.
            doc.PreserveWhitespace = true;
            doc.Load(FilePath);
            Element(doc, section, attribute, key).SetAttribute(valueAttribute, value);
            // This has to come before Save, because the file change is what would unload the
            // application mid-request.
            SuppressReload();
            doc.Save(FilePath);
            ConfigurationManager.RefreshSection(section);
            ClearConfigCache();
        }

        /// <summary>
        /// Mono 的 WebConfigurationManager 改写 web.config 时会在请求进行中卸载应用,先关掉这种重启
        /// </summary>
        private static void SuppressReload()
        {
            MethodInfo suppress = typeof(WebConfigurationManager).GetMethod("SuppressAppReload", BindingFlags.Static | BindingFlags.NonPublic);
            if (suppress != null)
            {
                suppress.Invoke(null, new object[] { true });
            }
        }

        /// <summary>
        /// Mono 的 WebConfigurationManager 把读过的配置一直缓存,清掉后本次及以后的请求即可读到新值
        /// </summary>
        private static void ClearConfigCache()
        {
            foreach (string name in new string[] { "configurations", "sectionCache" })
            {
                FieldInfo field = typeof(WebConfigurationManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
                // A missing field or a null value is skipped, so this does nothing where these
                // members are absent; each cache is cleared under a lock on itself.
                object cache = field == null ? null : field.GetValue(null);
                if (cache != null)
                {
                    lock (cache)
                    {
                        cache.GetType().GetMethod("Clear").Invoke(cache, null);
                    }
                }
            }
        }

        public string GetValue(string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);
            // A missing key is added only to this unsaved document, so reading it does not throw
            // and reads the same as an empty value.
            return Element(doc, "appSettings", "key", key).GetAttribute("value");
        }

        public void modifyElement(string key, string value)
        {
            // For example modifyElement("a", "1") sets value="1" on the add element with key="a"
            // under appSettings, creating the element if needed.
            Write("appSettings", "key", key, "value", value);
        }

        public void connectionStrings_modifyElement(string name, string connectionString)
        {
            Write("connectionStrings", "name", name, "connectionString", connectionString);
        }
    }
}
