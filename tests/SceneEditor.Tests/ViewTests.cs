/*
 * Checks camera pan and zoom in the 2D view, fitting, double-click zoom of the 3D view, key
 * forwarding, the context menu's enabled items and F1 help. The zoom factor is read back from the
 * renderer and compared with a wheel position. That position starts at 1, moves by Notch for each
 * wheel notch and can be set from the zoom menu; from 60 up it maps to exp(0.05 × position) + 40.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Jobs 12 to 14: the camera, the context menu and context help.
    /// </summary>
    public class ViewTests : EditorHost
    {
        private float ZoomFactor()
        {
            float zoomFactor = 0;
            // The renderer hands the factor back through ref.
            renderer.GetZoomFactor(ref zoomFactor);
            return zoomFactor;
        }

        private void WheelNotch()
        {
            // A delta of 120 is one wheel notch in WinForms.
            Raise(view2D, "OnMouseWheel", Mouse(MouseButtons.None, 100, 100, 0, 120));
        }

        private static float Notch
        {
            // Half the system's scroll lines per notch: with three lines, one notch adds 1.5.
            get { return 0.5f * SystemInformation.MouseWheelScrollLines; }
        }

        [Fact]
        public void DragOnEmptySpace_PansTheCamera_WheelAndZoomMenuZoomThe2DView()
        {
            Press(view2D, 100, 100);
            Drag(view2D, 90, 95);
            Release(view2D, 90, 95);

            // The pan is the press point minus the current point, 100 - 90 = 10 and 100 - 95 = 5,
            // for view 0.
            Assert.Contains("CameraMove(0, 10, 5)", renderer.Calls);

            WheelNotch();
            // One notch from 1 gives 1 + Notch, for example 2.5 with three scroll lines.
            Assert.Equal(1 + Notch, ZoomFactor(), 3);

            Click(view2D, 100, 100, MouseButtons.Right);
            Choose(view2D, "zoom50");
            // At 50 the factor equals the position.
            Assert.Equal(50f, ZoomFactor(), 3);

            Click(view2D, 100, 100, MouseButtons.Right);
            Choose(view2D, "zoom75");
            // At 75 the factor is exp(3.75) + 40, about 82.52.
            Assert.Equal(Math.Exp(0.05 * 75) + 40, ZoomFactor(), 2);
        }

        [Theory]
        [InlineData("zoom50", 50f)]
        [InlineData("zoom100", 100f)]
        public void FitToObject_ReadsTheRenderersZoomBack_SoTheWheelGoesOnFromIt(string level, float position)
        {
            Click(view2D, 100, 100, MouseButtons.Right);
            Choose(view2D, level);

            // FitToObject reads the renderer's zoom back into the wheel position, so the next
            // notch goes on from the menu level.
            editor.FitToObject();
            WheelNotch();

            // With three scroll lines, zoom50 gives 51.5, below 60, so the factor is 51.5; zoom100
            // gives 101.5, so exp(5.075) + 40, about 199.98.
            float wheel = position + Notch;
            Assert.Equal(wheel >= 60 ? Math.Exp(0.05 * wheel) + 40 : wheel, ZoomFactor(), 2);
        }

        [Fact]
        public void FitToScene_ByHostAndMenu_FitsTheOverview_AndResetsTheWheel()
        {
            Click(view2D, 100, 100, MouseButtons.Right);
            Choose(view2D, "zoom50");

            // Fitting to the scene resets the wheel position to 1 and drops the 50.
            editor.FitToScene();
            WheelNotch();

            Assert.Contains("OverviewFitToScreen()", renderer.Calls);
            Assert.Equal(1 + Notch, ZoomFactor(), 3);

            Click(view2D, 100, 100, MouseButtons.Right);
            Choose(view2D, "zoomFitObject");
            Assert.Contains("OverviewFitToObject()", renderer.Calls);
        }

        [Fact]
        public void DoubleClickIn2DView_ZoomsThe3DViewToTheObject_OrClearsOnEmptySpace()
        {
            string a = AddObject(50, 50);

            Click(view2D, 50, 50);
            // A click comes before the double-click, as it does with a real double-click; on a's
            // point it selects a first.
            Raise(view2D, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 50, 50, 2));
            Click(view2D, 200, 200);
            Raise(view2D, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 200, 200, 2));

            // Empty space gives an empty object id along with the click point.
            Assert.Equal(new[] { "Zoom3DViewToObject(" + a + ", 50, 50)", "Zoom3DViewToObject(, 200, 200)" }, Calls("Zoom3DViewToObject"));
        }

        [Fact]
        public void CtrlShiftAndTab_GoToTheRenderer()
        {
            // Key-down carries the modifier flag, as WinForms sets it while the key is held;
            // key-up does not.
            Raise(view3D, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Raise(view3D, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            Raise(view3D, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Raise(view3D, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
            Raise(view3D, "OnKeyDown", new KeyEventArgs(Keys.Tab));
            Raise(view3D, "OnKeyUp", new KeyEventArgs(Keys.Tab));
            Raise(view2D, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Raise(view2D, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));

            // Filtering on "Down()" and "Up()" keeps the key calls, which take no arguments, and
            // drops mouse calls such as LButtonDown(...).
            Assert.Equal(new[] { "CtrlDown()", "CtrlUp()", "ShiftDown()", "ShiftUp()", "TabDown()", "TabUp()", "CtrlDown()", "CtrlUp()" },
                renderer.Calls.FindAll(c => c.EndsWith("Down()") || c.EndsWith("Up()")));
        }

        [Fact]
        public void RightClick_OpensTheMenu_EnabledBySelectionClipboardAndView()
        {
            ContextMenuStrip menu2D = Member<ContextMenuStrip>(view2D, "MnuEditOperations");
            ContextMenuStrip menu3D = Member<ContextMenuStrip>(view3D, "MnuEditOperations");

            // With nothing selected and an empty clipboard, cut and paste are off, while zoom is
            // on in the 2D view.
            Click(view2D, 300, 300, MouseButtons.Right);

            Assert.True(menu2D.Visible);
            Assert.False(Member<ToolStripMenuItem>(view2D, "MnuCut").Enabled);
            Assert.False(Member<ToolStripMenuItem>(view2D, "MnuPaste").Enabled);
            Assert.True(Member<ToolStripMenuItem>(view2D, "MnuZoom").Enabled);
            // Closed so the open menu does not carry over into what follows.
            menu2D.Close();

            string a = AddObject(50, 50);
            editor.SceneNavigatorSelected(a, 1);
            // Copying the selection fills the clipboard, which enables paste, and rotate becomes
            // the checked tool.
            editor.OnEnableTool(ToolID.Copy);
            editor.OnEnableTool(ToolID.Rotate);
            Click(view3D, 300, 300, MouseButtons.Right);

            Assert.True(menu3D.Visible);
            Assert.True(Member<ToolStripMenuItem>(view3D, "MnuDelete").Enabled);
            Assert.True(Member<ToolStripMenuItem>(view3D, "MnuPaste").Enabled);
            // Zoom is disabled in the 3D view's menu.
            Assert.False(Member<ToolStripMenuItem>(view3D, "MnuZoom").Enabled);
            Assert.True(Member<ToolStripMenuItem>(view3D, "MnuRotate").Checked);
            Assert.False(Member<ToolStripMenuItem>(view3D, "MnuTranslate").Checked);
            menu3D.Close();
        }

        [Fact]
        public void F1_AsksTheHostsHelpForTheViewsTopic()
        {
            Raise(view2D, "OnHelpRequested", new HelpEventArgs(Point.Empty));
            Raise(view3D, "OnHelpRequested", new HelpEventArgs(Point.Empty));

            // Both topics are requested in order, 2D first, each on its own line.
            Assert.Contains("DisplayHelp(29300)" + Environment.NewLine + "DisplayHelp(29301)", output.ToString());
        }
    }
}
