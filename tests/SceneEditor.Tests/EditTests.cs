/*
 * Checks the scene editor's edit commands against the stub renderer and attribute manager: copy,
 * cut and paste, delete by key, context menu and tool, deletes reported by the host, and undo and
 * redo by call and by key. Each test creates objects, drives the editor through its views, tools
 * or keys, and then inspects the result. The checks use hit tests at object positions, the
 * attribute sets, the editor's selection and copy list, and the toolbar's paste and cut/copy
 * states.
 */
using System.Windows.Forms;
using torneTec.AttributeManagement;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Jobs 9 to 11: cut, copy and paste, delete, and undo and redo.
    /// </summary>
    public class EditTests : EditorHost
    {
        /// <summary>
        /// The renderer returns an empty id when no object lies within 10 px of (x, y). Comparing
        /// the result with string.Empty therefore tells whether an object stands at that point.
        /// </summary>
        private string HitAt(int x, int y)
        {
            int type = 0;
            string id = null;
            renderer.QueryObject(0, x, y, ref type, ref id);
            return id;
        }

        [Fact]
        public void CopyPaste_InsertsCopies100PxApart_WithTheSourcesTypes_AndSelectsThem()
        {
            // b's create_as is changed to DEFAULT_MOVABLE so the final checks can show that a copy
            // takes its type from its source's set.
            string a = AddObject(10, 10);
            string b = AddObject(30, 10, "/library/Tree.wrl");
            ((AttributeSet)attMgr.GetAttributeSet(b)).GetAttribute("create_as").SetValue((int)DefaultObjectTypeExtended.DEFAULT_MOVABLE);
            editor.SceneNavigatorSelected(a, 1);
            editor.SceneNavigatorSelected(b, 1);
            Key(view2D, Keys.Control | Keys.C);
            Assert.Equal(1, Toolbar.PasteState);

            // The paste uses the pointer position: the first copy lands at (200,100) and the next
            // at (300,100). The copies are 100 px apart in x even though the sources are 20 px
            // apart.
            MoveTo(view2D, 200, 100);
            Key(view2D, Keys.Control | Keys.V);

            Assert.Equal(2, view2D.selectedObjectsList.Count);
            string copyOfB = view2D.selectedObjectsList[1];
            Assert.Equal("200,100", Position(view2D.selectedObjectsList[0]));
            Assert.Equal("300,100", Position(copyOfB));
            Assert.Equal("/library/Tree.wrl", attMgr.GetAttributeValue(copyOfB, "file_path"));
            Assert.Equal((int)DefaultObjectTypeExtended.DEFAULT_MOVABLE, attMgr.GetAttributeValue(copyOfB, "create_as"));
            // Copy and paste leave the sources where they were.
            Assert.Equal(a, HitAt(10, 10));
            Assert.Equal(b, HitAt(30, 10));
        }

        [Fact]
        public void CutPaste_DeletesTheSources_AndOneUndoRestoresBoth()
        {
            string a = AddObject(10, 10);
            editor.SceneNavigatorSelected(a, 1);
            editor.OnEnableTool(ToolID.Cut);
            MoveTo(view3D, 200, 100);

            editor.OnEnableTool(ToolID.Paste);

            // After a cut-paste the source's set is gone and paste is disabled, so the cut
            // clipboard is used only once.
            Assert.Null(attMgr.GetAttributeSet(a));
            Assert.NotEqual(string.Empty, HitAt(200, 100));
            Assert.Equal(0, Toolbar.PasteState);

            // One undo reverses both the paste and the removal of the source, and nothing is left
            // to undo. Cut-paste is therefore a single undo step, and one redo replays it.
            editor.Undo();

            Assert.Equal(string.Empty, HitAt(200, 100));
            Assert.NotEqual(string.Empty, HitAt(10, 10));
            Assert.False(editor.CanUndo());

            editor.Redo();

            Assert.Equal(string.Empty, HitAt(10, 10));
            Assert.NotEqual(string.Empty, HitAt(200, 100));
            Assert.False(editor.CanRedo());
        }

        [Fact]
        public void Delete_ByKeyMenuAndTool_RemovesTheSelection_AndItsIdsLeaveTheClipboard()
        {
            string a = AddObject(10, 10);
            string b = AddObject(50, 10);
            string c = AddObject(90, 10);
            editor.SceneNavigatorSelected(a, 1);
            editor.SceneNavigatorSelected(b, 1);
            editor.OnEnableTool(ToolID.Copy);

            // The click on a at (10,10) selects only a, so Delete removes a alone. b stays in the
            // copy list and paste stays enabled.
            Click(view2D, 10, 10);
            Key(view2D, Keys.Delete);

            Assert.Null(attMgr.GetAttributeSet(a));
            Assert.Equal(new[] { b }, SceneEditor.mCopyObjectsList);
            Assert.Equal(1, Toolbar.PasteState);
            Assert.Equal(0, Toolbar.CutCopyState);

            editor.SceneNavigatorSelected(b, 1);
            // A right click in the 3D view comes before choosing MnuDelete. Deleting b empties the
            // copy list, which disables paste.
            Click(view3D, 300, 300, MouseButtons.Right);
            Choose(view3D, "MnuDelete");

            Assert.Null(attMgr.GetAttributeSet(b));
            Assert.Empty(SceneEditor.mCopyObjectsList);
            Assert.Equal(0, Toolbar.PasteState);

            editor.SceneNavigatorSelected(c, 1);
            editor.OnEnableTool(ToolID.Delete);

            Assert.Null(attMgr.GetAttributeSet(c));
        }

        [Fact]
        public void NotifyDelete_RecordsTheHostsDelete_AsItsOwnUndoStep()
        {
            string a = AddObject(70, 20);
            editor.SceneNavigatorSelected(a, 1);
            editor.OnEnableTool(ToolID.Copy);

            // The editor is notified before the renderer removes the object. NotifyDelete drops a
            // from the copy list and the selection and records its own step, which the single Undo
            // then reverses.
            editor.NotifyDelete(a);
            renderer.DeleteObject(a);

            Assert.Empty(SceneEditor.mCopyObjectsList);
            Assert.Empty(view2D.selectedObjectsList);
            Assert.Equal(0, Toolbar.PasteState);

            editor.Undo();

            Assert.NotEqual(string.Empty, HitAt(70, 20));
            Assert.False(editor.CanUndo());
        }

        [Fact]
        public void UndoAndRedo_ByKeys_FollowCanUndoAndCanRedo()
        {
            Drop(view2D, 10, 10, "/library/Crate.dae");
            Drop(view2D, 60, 10, "/library/Crate.dae");
            Assert.True(editor.CanUndo());
            Assert.False(editor.CanRedo());

            // Ctrl+Z in the 2D view undoes the later drop, and Ctrl+Y in the 3D view redoes it.
            // Both views therefore reach the same history.
            Key(view2D, Keys.Control | Keys.Z);

            Assert.Equal(string.Empty, HitAt(60, 10));
            Assert.NotEqual(string.Empty, HitAt(10, 10));
            Assert.True(editor.CanRedo());

            Key(view3D, Keys.Control | Keys.Y);

            Assert.NotEqual(string.Empty, HitAt(60, 10));
            Assert.False(editor.CanRedo());
        }

        [Fact]
        public void Undo_KeepsTheTenNewestSteps()
        {
            // Twelve drops at x = 0, 30, ..., 330 make twelve steps, but only the ten newest are
            // kept. Ten undos remove the drops at 60 through 330 and CanUndo is then false, while
            // the drops at 0 and 30 remain.
            for (int i = 0; i < 12; i++)
            {
                Drop(view2D, 30 * i, 10, "/library/Crate.dae");
            }

            for (int i = 0; i < 10; i++)
            {
                editor.Undo();
            }

            Assert.False(editor.CanUndo());
            Assert.NotEqual(string.Empty, HitAt(0, 10));
            Assert.NotEqual(string.Empty, HitAt(30, 10));
            Assert.Equal(string.Empty, HitAt(60, 10));
            Assert.Equal(string.Empty, HitAt(330, 10));
        }

        [Fact]
        public void ObjectInsertedAgain_GetsItsNewIdInEarlierSteps()
        {
            // Undoing the delete inserts the object again under a new id, because the renderer
            // numbers ids from a counter. The second Undo must therefore remove the re-inserted
            // object, using the new id in the older insert step.
            Drop(view2D, 10, 10, "/library/Crate.dae");
            string first = view2D.selectedObjectsList[0];
            Key(view2D, Keys.Delete);

            editor.Undo();
            string second = HitAt(10, 10);
            Assert.NotEqual(first, second);
            Assert.NotEqual(string.Empty, second);

            editor.Undo();

            Assert.Null(attMgr.GetAttributeSet(second));
            Assert.Equal(string.Empty, HitAt(10, 10));
        }
    }
}
