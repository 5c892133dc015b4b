/*
 * Checks the editor's start and shutdown, the scene-loaded query, switching edit mode off and on,
 * and how the views' sizes reach the renderer.
 */
using System.Drawing;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Jobs 1 to 4: load and unload, the renderer, edit mode, and the views' places and sizes.
    /// </summary>
    public class LoadTests : EditorHost
    {
        [Fact]
        public void Initialize_SubmitsStartMessage_RegistersEditor_SharesSelectionBetweenViews()
        {
            // The start message is in the captured output, and no message with code 2 is.
            Assert.Contains("SceneEditor 31/2 code 1 Success", output.ToString());
            Assert.DoesNotContain("code 2", output.ToString());
            // A new provider finds the editor itself registered as the visualization service.
            object service = new torneTec.Common.ServiceProvider.ServiceProvider().GetService(typeof(torneTec.MotionDeskDefinitionsLib.ISceneEditorVisulization).GUID);
            Assert.Same(editor, service);
            Assert.NotNull(view2D);
            Assert.NotNull(view3D);
            // Both views hold the same list object, so selecting in one selects in the other.
            Assert.Same(view2D.selectedObjectsList, view3D.selectedObjectsList);
        }

        [Fact]
        public void Uninitialize_DisposesViews_AndCleansUpRenderer()
        {
            editor.Uninitialize();

            Assert.True(view2D.IsDisposed);
            Assert.True(view3D.IsDisposed);
            Assert.Contains("Cleanup()", renderer.Calls);
        }

        [Fact]
        public void IsSceneLoaded_GivesRendererState_AndClearsPropertyGridWhenNoScene()
        {
            // -1 shows whether the call writes the value at all.
            int loaded = -1;
            Assert.Same(renderer, view2D.comVisualizationSceneEditor);
            Assert.Same(renderer, view3D.comVisualizationSceneEditor);
            editor.IsSceneLoaded(ref loaded);
            Assert.Equal(1, loaded);

            // The grid is given an object first, so the clearing can be seen.
            grid.SelectedObject = renderer;
            renderer.SceneLoaded = 0;
            editor.IsSceneLoaded(ref loaded);

            Assert.Equal(0, loaded);
            Assert.Null(grid.SelectedObject);
        }

        [Fact]
        public void EditMode_OnAppliesLibrarySettings_OffClearsSelectionHistoryAndClipboard()
        {
            int editMode;
            // Turning edit mode on in the constructor has already applied the library browser
            // settings.
            Assert.True(library.FirstSetting);
            Assert.False(library.SecondSetting);
            // A selection, a clipboard, a transform mode and an undo step from the drop are set
            // up, so turning edit mode off has each of them to clear.
            string id = AddObject(50, 50);
            editor.SceneNavigatorSelected(id, 1);
            editor.OnEnableTool(ToolID.Copy);
            editor.OnEnableTool(ToolID.Translate);
            Drop(view2D, 10, 10, "/library/Crate.dae");

            editor.SetEditMode(false);

            Assert.False(editor.GetEditMode());
            editor.GetEditMode(out editMode);
            Assert.Equal(0, editMode);
            Assert.Contains("Close2dOverview()", renderer.Calls);
            Assert.Contains("Close3dView()", renderer.Calls);
            Assert.False(view2D.Visible);
            Assert.False(view3D.Visible);
            Assert.Empty(view2D.selectedObjectsList);
            Assert.Equal(OperationModes.Selection, editor.OperationMode);
            Assert.False(editor.CanUndo());

            editor.SetEditMode(true);

            editor.GetEditMode(out editMode);
            Assert.Equal(1, editMode);
            Assert.True(view2D.Visible);
            // The clipboard was emptied when edit mode went off, so paste stays disabled.
            Assert.Equal(0, Toolbar.PasteState);
            Assert.Equal(0, Toolbar.CutCopyState);
        }

        [Fact]
        public void HandlesAndSizes_GiveAndResizeTheViews_The2DViewOnlyInEditMode()
        {
            Assert.IsType<Views.SceneEditor2DView>(view2D);
            Assert.IsType<Views.SceneEditor3DView>(view3D);
            view2D.Size = new Size(70, 60);
            // Resizing a view reports it to the renderer with the view's index, 0 for 2D and 1 for
            // 3D.
            Assert.Contains("ResizeView(0, 70, 60)", renderer.Calls);

            // The host sizes the 3D view with SetWindowSize and the 2D view with its own call.
            editor.SetWindowSize(300, 200);
            editor.Set2DViewWindowSize(120, 90);

            Assert.Equal(new Size(300, 200), view3D.Size);
            Assert.Contains("ResizeView(1, 300, 200)", renderer.Calls);
            Assert.Equal(new Size(120, 90), view2D.Size);

            editor.SetEditMode(false);
            // With edit mode off, the 2D size is ignored and a 3D resize is not passed on.
            editor.Set2DViewWindowSize(60, 40);
            view3D.Size = new Size(80, 70);

            Assert.Equal(new Size(120, 90), view2D.Size);
            Assert.DoesNotContain("ResizeView(1, 80, 70)", renderer.Calls);
        }
    }
}
