// Stand-in for the host application (_Application): its components, with the help display under
// "SceneEditorCOM", which writes the help topic id as a line to standard output.
using System;
using System.Collections.Generic;
using torneTec.MotionDeskDefinitionsLib;

namespace torneTec.XDeskFrameLib2
{
    /// <summary>
    /// The host application.
    /// </summary>
    public class Application : _Application
    {
        private readonly ComponentCollection components = new ComponentCollection();

        public Components Components
        {
            get { return components; }
        }

        private class ComponentCollection : Components
        {
            private readonly Dictionary<string, object> components = new Dictionary<string, object>
            {
                { "SceneEditorCOM", new HelpDisplay() }
            };

            public object this[string name]
            {
                get { return components[name]; }
            }
        }

        private class HelpDisplay : IDisplayHelp
        {
            public void DisplayHelp(int contextID)
            {
                Console.WriteLine("DisplayHelp({0})", contextID);
            }
        }
    }
}
