// Stand-in for the host's library browser: a list of the files in the two configured object
// folders. Pressing a mouse button on an entry starts a drag of a List<string> with its path.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace torneTec.LibraryBrowser
{
    /// <summary>
    /// The host's library browser.
    /// </summary>
    public class LibraryBrowser : ListBox, ILibraryBrowserSettings
    {
        private readonly List<string> paths = new List<string>();

        public bool FirstSetting;
        public bool SecondSetting;

        /// <summary>
        /// Whether the last drag began with the right button.
        /// </summary>
        public bool RightButtonDrag;

        public LibraryBrowser()
        {
            torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider config = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();
            foreach (string folder in new string[] { config.CustomerObjectsLocation, config.torneTecObjectsLocation })
            {
                if (folder.Length > 0 && Directory.Exists(folder))
                {
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        paths.Add(file);
                        Items.Add(Path.GetFileName(file));
                    }
                }
            }
        }

        public void LibraryBrowserSettings(bool firstSetting, bool secondSetting)
        {
            FirstSetting = firstSetting;
            SecondSetting = secondSetting;
        }

        public bool IsRightMouseButtonClickedOnDrag()
        {
            return RightButtonDrag;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int index = IndexFromPoint(e.Location);
            if (index >= 0)
            {
                RightButtonDrag = e.Button == MouseButtons.Right;
                DoDragDrop(new List<string> { paths[index] }, DragDropEffects.Copy);
            }
        }
    }
}
