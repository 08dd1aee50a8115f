/*
 * Exposes the SiteName and SiteUrl appSettings as nested static properties that are read on each
 * access; a key absent from the settings gives null.
 */
using System.Configuration;

namespace EvreTix.Components
{
    /// <summary>The site's settings, read from Web.config's appSettings.</summary>
    public static class SiteConfig
    {
        public static class SiteInfo
        {
            public static string SiteName
            {
                get { return ConfigurationManager.AppSettings["SiteName"]; }
            }

            public static string SiteUrl
            {
                get { return ConfigurationManager.AppSettings["SiteUrl"]; }
            }
        }
    }
}
