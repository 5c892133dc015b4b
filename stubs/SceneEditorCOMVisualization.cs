// Stand-in for the host's toolbar object behind ISceneEditorCOMVisualization; it keeps the last
// states it was given and writes each call as a line to standard output. Compiled into the plug-in.
using System;

namespace torneTec.MotionDeskDefinitionsLib
{
    /// <summary>
    /// The host's scene editor toolbar.
    /// </summary>
    public class SceneEditorCOMVisualization : ISceneEditorCOMVisualization
    {
        public int[] ToolbarModes = new int[3];
        public int PasteState;
        public int CutCopyState;

        public void UpdateToolbarModes(int xlate, int rotate, int scale)
        {
            ToolbarModes = new int[] { xlate, rotate, scale };
            Console.WriteLine("UpdateToolbarModes({0}, {1}, {2})", xlate, rotate, scale);
        }

        public void SetPasteState(int iEnable)
        {
            PasteState = iEnable;
            Console.WriteLine("SetPasteState({0})", iEnable);
        }

        public void SetCutCopyState(int iEnable)
        {
            CutCopyState = iEnable;
            Console.WriteLine("SetCutCopyState({0})", iEnable);
        }
    }
}
