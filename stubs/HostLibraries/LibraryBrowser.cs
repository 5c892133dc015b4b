// Stand-in for the host's library browser settings interface and its library configuration.
using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;

namespace torneTec.LibraryBrowser
{
    /// <summary>
    /// The library browser, looked up by its GUID.
    /// </summary>
    [Guid("BF37F4F6-156D-4BE3-B6D4-8EBCF549D7EB")]
    public interface ILibraryBrowserSettings
    {
        void LibraryBrowserSettings(bool firstSetting, bool secondSetting);
        bool IsRightMouseButtonClickedOnDrag();
    }
}

namespace torneTec.LibraryConfigurationProvider
{
    /// <summary>
    /// The folders of the object libraries, read from the appSettings CustomerObjectsLocation and
    /// torneTecObjectsLocation; a relative folder is taken from the program's folder.
    /// </summary>
    public class LibraryConfigurationProvider
    {
        public string CustomerObjectsLocation
        {
            get { return Location("CustomerObjectsLocation"); }
        }

        public string torneTecObjectsLocation
        {
            get { return Location("torneTecObjectsLocation"); }
        }

        private static string Location(string setting)
        {
            string folder = ConfigurationManager.AppSettings[setting];
            return string.IsNullOrEmpty(folder) ? string.Empty : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
        }
    }
}
