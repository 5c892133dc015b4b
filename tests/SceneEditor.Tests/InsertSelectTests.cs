/*
 * Drives drag and drop from the library and selection by click and by scene navigator. Results are
 * checked in the shared selection list, the attribute manager, the toolbar's cut and copy state
 * and the renderer's recorded calls.
 */
using torneTec.AttributeManagement;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Jobs 5 and 6: inserting library objects by drag and drop, and selecting objects.
    /// </summary>
    public class InsertSelectTests : EditorHost
    {
        [Fact]
        public void LeftButtonDrop_InsertsGroupAtDropPoint_SelectsIt_AsOneUndoStep()
        {
            // A left-button drop inserts at once, as a group, at the drop point.
            Drop(view2D, 40, 30, "/library/Crate.dae");

            string id = Assert.Single(view2D.selectedObjectsList);
            Assert.Equal("40,30", Position(id));
            Assert.Equal((int)DefaultObjectTypeExtended.DEFAULT_GROUP, attMgr.GetAttributeValue(id, "create_as"));
            // One selected object enables cut and copy.
            Assert.Equal(1, Toolbar.CutCopyState);

            // A single Undo removes the object and leaves no history, so inserting and selecting
            // form one step.
            editor.Undo();

            Assert.Null(attMgr.GetAttributeSet(id));
            Assert.False(editor.CanUndo());
        }

        [Fact]
        public void Drop_OfAnotherFileTypeWarns_AndAnEmptyDropFails()
        {
            Drop(view3D, 10, 10, "/library/Readme.txt");

            // A file type that cannot be inserted gives the warning and no insert in the renderer.
            Assert.Contains("code 4 Error at_OKCancel", output.ToString());
            Assert.Empty(Calls("InsertObject"));

            // A drop with no files gives the error message with an empty argument list.
            Drop(view3D, 10, 10);

            Assert.Contains("code 3 Error at_OK []", output.ToString());
        }

        [Fact]
        public void RightButtonDrop_InsertsWithTheTypeChosenInCreateAs()
        {
            // With a right-button drag, the drop waits for a choice from the create-as menu.
            library.RightButtonDrag = true;
            Drop(view3D, 25, 35, "/library/Tree.WRL");

            Assert.Empty(Calls("InsertObject"));

            // Choosing Movable then inserts at the remembered drop point (25, 35) and selects the
            // new object.
            Choose(view3D, "toolStripMnuMovable");

            string id = Assert.Single(view3D.selectedObjectsList);
            Assert.Equal("InsertObject(/library/Tree.WRL, 25, 35, 1, 1, " + id + ")", Assert.Single(Calls("InsertObject")));
            Assert.Equal((int)DefaultObjectTypeExtended.DEFAULT_MOVABLE, attMgr.GetAttributeValue(id, "create_as"));
            Assert.True(editor.CanUndo());
        }

        [Fact]
        public void ClickInEitherView_SelectsTheHitObjectOnly()
        {
            string a = AddObject(50, 50);
            string b = AddObject(150, 50);

            // (52, 48) is near a but not on its point, so a hit is found within some distance.
            Click(view2D, 52, 48);
            Assert.Equal(new[] { a }, view2D.selectedObjectsList);

            Click(view3D, 150, 50);
            // The selection list is shared, so a click in the 3D view shows in the 2D view's list
            // and replaces a.
            Assert.Equal(new[] { b }, view2D.selectedObjectsList);
            Assert.True(editor.IsObjectSelected(b));
            Assert.False(editor.IsObjectSelected(a));
            Assert.Equal(1, Toolbar.CutCopyState);

            // A click on empty space clears the selection and disables cut and copy.
            Click(view2D, 300, 300);
            Assert.Empty(view2D.selectedObjectsList);
            Assert.Equal(0, Toolbar.CutCopyState);
        }

        [Fact]
        public void NavigatorSelection_AddsAndRemoves_ClearSelectionEmptiesIt()
        {
            string a = AddObject(50, 50);
            string b = AddObject(150, 50);
            // In Translation mode a press on a selected object starts a manipulator drag in the
            // renderer.
            editor.OperationMode = OperationModes.Translation;

            // A state of 1 adds the object to the selection and 0 removes it.
            editor.SceneNavigatorSelected(a, 1);
            Assert.True(editor.IsObjectSelected(a));
            Assert.Contains("AddSelectedObject(" + a + ")", renderer.Calls);
            Assert.Equal(1, Toolbar.CutCopyState);

            editor.SceneNavigatorSelected(b, 1);
            editor.SceneNavigatorSelected(a, 0);
            Assert.False(editor.IsObjectSelected(a));
            // The renderer deselects it too: a press on it starts no manipulator drag, one on b does.
            Press(view2D, 50, 50);
            Assert.Empty(Calls("LButtonDown"));
            Press(view2D, 150, 50);
            Assert.Single(Calls("LButtonDown"));

            editor.SceneNavigatorSelected(b, 0);
            Assert.Equal(0, Toolbar.CutCopyState);

            editor.SceneNavigatorSelected(a, 1);
            editor.ClearSelection();
            Assert.Empty(view3D.selectedObjectsList);
            // ClearSelection ends with the renderer's ClearSelected call.
            Assert.Equal("ClearSelected()", renderer.Calls[renderer.Calls.Count - 1]);
            Assert.Equal(0, Toolbar.CutCopyState);
        }
    }
}
