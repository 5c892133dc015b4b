// Stand-in for the host's renderer behind IVisualization_SceneEditor. It draws nothing: the scene
// is the attribute manager's sets. Each call but IsSceneLoaded, QueryObject and GetZoomFactor is
// written as one line to standard output and kept in Calls.
using System;
using System.Collections.Generic;
using System.IO;
using torneTec.AttributeManagement;

namespace torneTec.MotionDeskDefinitionsLib
{
    /// <summary>
    /// The host's scene renderer.
    /// </summary>
    public class Renderer : IVisualization_SceneEditor
    {
        /// <summary>
        /// How far from an object's position, in pixels, a point still hits it.
        /// </summary>
        private const int HitDistance = 10;

        public readonly List<string> Calls = new List<string>();
        public int SceneLoaded = 1;

        private readonly AttributeManager attMgr;
        private readonly List<string> objects = new List<string>();
        private readonly List<string> selected = new List<string>();
        private int nextObjectNumber = 1;
        private int xformManipulator;
        private float zoomFactor = 1;

        public Renderer(AttributeManager attributeManager)
        {
            attMgr = attributeManager;
        }

        public void Cleanup() { Call("Cleanup"); }
        public void Close3dView() { Call("Close3dView"); }
        public void Close2dOverview() { Call("Close2dOverview"); }

        /// <summary>
        /// Adds an object with a new id and its attribute set.
        /// </summary>
        public void InsertObject(string filePath, int x, int y, int view3d, int createAs, ref string objectId)
        {
            objectId = "object" + nextObjectNumber++;
            AttributeSet set = new AttributeSet();
            set.AddAttribute("internal_id", objectId);
            set.AddAttribute("name", Path.GetFileName(filePath));
            set.AddAttribute("file_path", filePath);
            set.AddAttribute("create_as", createAs);
            set.AddAttribute("position", x + "," + y);
            attMgr.AddAttributeSet(set);
            objects.Add(objectId);
            Call("InsertObject", filePath, x, y, view3d, createAs, objectId);
        }

        /// <summary>
        /// Hit-tests the objects: 5 for a selected object while a transform mode is on, else 1, and
        /// -1 with an empty id when nothing is near.
        /// </summary>
        public void QueryObject(int view3d, int x, int y, ref int result, ref string objectId)
        {
            result = -1;
            objectId = string.Empty;
            foreach (string id in objects)
            {
                string[] position = ((string)attMgr.GetAttributeValue(id, "position")).Split(',');
                if (Math.Abs(int.Parse(position[0]) - x) <= HitDistance && Math.Abs(int.Parse(position[1]) - y) <= HitDistance)
                {
                    result = xformManipulator != 0 && selected.Contains(id) ? 5 : 1;
                    objectId = id;
                    return;
                }
            }
        }

        public void SetXformManipulator(int type)
        {
            xformManipulator = type;
            Call("SetXformManipulator", type);
        }

        public void CameraMove(int view3d, int x, int y) { Call("CameraMove", view3d, x, y); }

        public void CameraZoom2D(int x, int y, float zoomFactor2D)
        {
            zoomFactor = zoomFactor2D;
            Call("CameraZoom2D", x, y, zoomFactor2D);
        }

        /// <summary>
        /// Moves the selected objects to (x, y).
        /// </summary>
        public void XFormManipulatorMove(int view3d, int x, int y)
        {
            foreach (string id in selected)
            {
                ((AttributeSet)attMgr.GetAttributeSet(id)).GetAttribute("position").SetValue(x + "," + y);
            }
            Call("XFormManipulatorMove", view3d, x, y);
        }

        public void CameraManipulatorMove(int x, int y) { Call("CameraManipulatorMove", x, y); }
        public void CameraManipulatorRotate(int x, int y, int dx, int dy) { Call("CameraManipulatorRotate", x, y, dx, dy); }
        public void ResizeView(int view3d, int width, int height) { Call("ResizeView", view3d, width, height); }

        public void IsSceneLoaded(ref int loaded)
        {
            loaded = SceneLoaded;
        }

        public void AddSelectedObject(string objectId)
        {
            if (objects.Contains(objectId) && !selected.Contains(objectId))
            {
                selected.Add(objectId);
            }
            Call("AddSelectedObject", objectId);
        }

        public void ClearSelected()
        {
            selected.Clear();
            Call("ClearSelected");
        }

        public void DeleteObject(string objectId)
        {
            objects.Remove(objectId);
            selected.Remove(objectId);
            attMgr.RemoveAttributeSet(objectId);
            Call("DeleteObject", objectId);
        }

        public void CtrlDown() { Call("CtrlDown"); }
        public void CtrlUp() { Call("CtrlUp"); }
        public void LButtonDown(int view3d, int x, int y) { Call("LButtonDown", view3d, x, y); }
        public void LButtonUp(int view3d, int x, int y) { Call("LButtonUp", view3d, x, y); }
        public void ShiftDown() { Call("ShiftDown"); }
        public void ShiftUp() { Call("ShiftUp"); }
        public void TabDown() { Call("TabDown"); }
        public void TabUp() { Call("TabUp"); }
        public void Zoom3DViewToObject(string objectId, int x, int y) { Call("Zoom3DViewToObject", objectId, x, y); }
        public void OverviewFitToScreen() { Call("OverviewFitToScreen"); }
        public void OverviewFitToObject() { Call("OverviewFitToObject"); }

        public void GetZoomFactor(ref float zoomFactor)
        {
            zoomFactor = this.zoomFactor;
        }

        private void Call(string name, params object[] arguments)
        {
            string line = name + "(" + string.Join(", ", arguments) + ")";
            Calls.Add(line);
            Console.WriteLine(line);
        }
    }
}
