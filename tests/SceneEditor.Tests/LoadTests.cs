using System;
using System.Windows.Forms;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    public class LoadTests : EditorHost
    {
        [Fact]
        public void Initialize_SubmitsStartMessage_RegistersEditor_SharesSelectionBetweenViews()
        {
            Assert.Contains("SceneEditor 31/2 code 1 Success", output.ToString());
            Assert.DoesNotContain("code 2", output.ToString());
            object service = new torneTec.Common.ServiceProvider.ServiceProvider().GetService(typeof(torneTec.MotionDeskDefinitionsLib.ISceneEditorVisulization).GUID);
            Assert.Same(editor, service);
            Assert.NotNull(view2D);
            Assert.NotNull(view3D);
            Assert.Same(view2D.selectedObjectsList, view3D.selectedObjectsList);
        }
    }
}
