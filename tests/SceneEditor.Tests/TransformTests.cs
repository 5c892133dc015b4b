/*
 * Checks how the transform tools, the context menu and the shortcuts set the operation mode and
 * the renderer's manipulator. It also checks that a manipulator drag of the selection is one
 * undoable step in either view.
 */
using System.Windows.Forms;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Jobs 7 and 8: the transform tools, and moving objects with the manipulator.
    /// </summary>
    public class TransformTests : EditorHost
    {
        private string LastManipulator()
        {
            // FindLast with an always-true test gives the last SetXformManipulator call, or null
            // if there was none.
            return Calls("SetXformManipulator").FindLast(c => true);
        }

        [Fact]
        public void TransformTool_ChosenTwice_TogglesBackToSelection()
        {
            // Rotation sets manipulator 2; the later asserts show 1 for translation and 0 for
            // selection.
            editor.OnEnableTool(ToolID.Rotate);
            Assert.Equal(OperationModes.Rotation, editor.OperationMode);
            Assert.Equal("SetXformManipulator(2)", LastManipulator());

            // Enabling the tool that is already on switches back to selection.
            editor.OnEnableTool(ToolID.Rotate);
            Assert.Equal(OperationModes.Selection, editor.OperationMode);
            Assert.Equal("SetXformManipulator(0)", LastManipulator());

            editor.OnEnableTool(ToolID.Scale);
            editor.OnDisableTool(ToolID.Scale);
            Assert.Equal(OperationModes.Selection, editor.OperationMode);

            editor.OperationMode = OperationModes.Translation;
            // A value outside the enum is ignored, so the mode and manipulator stay on
            // translation.
            editor.OperationMode = (OperationModes)7;
            Assert.Equal(OperationModes.Translation, editor.OperationMode);
            Assert.Equal("SetXformManipulator(1)", LastManipulator());
        }

        [Fact]
        public void ContextMenuAndShortcuts_ChooseTheTransform_EscapeDropsTheManipulator()
        {
            // A right click on empty space opens the context menu before the item is chosen.
            Click(view2D, 300, 300, MouseButtons.Right);
            Choose(view2D, "MnuRotate");
            Assert.Equal(OperationModes.Rotation, editor.OperationMode);
            // The toolbar shows rotate as the only pressed tool of the three.
            Assert.Equal(new[] { 0, 1, 0 }, Toolbar.ToolbarModes);

            // Ctrl+L picks scaling and Ctrl+T translation; both views share the same mode.
            Key(view2D, Keys.Control | Keys.L);
            Assert.Equal(OperationModes.Scaling, editor.OperationMode);

            Key(view3D, Keys.Control | Keys.T);
            Assert.Equal(OperationModes.Translation, editor.OperationMode);
            Assert.Equal("SetXformManipulator(1)", LastManipulator());

            // Escape sets the manipulator to 0.
            Key(view3D, Keys.Escape);
            Assert.Equal("SetXformManipulator(0)", LastManipulator());
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void ManipulatorDrag_MovesTheSelection_AsOneUpdateUndoStep(int viewIndex)
        {
            // viewIndex is also the first argument the renderer receives, 0 for the 2D view and 1
            // for the 3D view.
            Control view = viewIndex == 0 ? view2D : view3D;
            string a = AddObject(50, 50);
            string b = AddObject(80, 50);
            editor.SceneNavigatorSelected(a, 1);
            editor.SceneNavigatorSelected(b, 1);
            editor.OnEnableTool(ToolID.Translate);

            // A press at a's point starts the drag, and both selected objects end at the release
            // point (90, 70).
            Press(view, 50, 50);
            Drag(view, 90, 70);
            Release(view, 90, 70);

            Assert.Contains("LButtonDown(" + viewIndex + ", 50, 50)", renderer.Calls);
            Assert.Contains("LButtonUp(" + viewIndex + ", 90, 70)", renderer.Calls);
            Assert.Equal("90,70", Position(a));
            Assert.Equal("90,70", Position(b));

            editor.Undo();

            Assert.Equal("50,50", Position(a));
            Assert.Equal("80,50", Position(b));
            // The drag is one undo step, and the AddObject inserts left none.
            Assert.False(editor.CanUndo());

            editor.Redo();

            Assert.Equal("90,70", Position(a));
            Assert.Equal("90,70", Position(b));
        }
    }
}
