/*
 * Checks that the host's test menu handlers show their message boxes and report themselves
 * enabled. It also checks that message groups nest and close in order in the captured console
 * output.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using torneTec.Messages;
using torneTec.MotionDesk.SceneEditor.Messages;
using Xunit;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Jobs 15 and 16: the host's test menu, and the editor's messages.
    /// </summary>
    public class HostMenuTests : EditorHost
    {
        /// <summary>
        /// Runs a call that opens a modal message box, and gives the box's text after closing it.
        /// </summary>
        private static string MessageBoxTextOf(System.Action show)
        {
            // Stays null if show opens no box, because show then returns before the timer ever
            // ticks.
            string text = null;
            // A WinForms timer ticks on the UI thread, and the modal box runs its own message loop
            // while show blocks, so the tick still fires.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The box is found by its type name, and its text is read from the private
                // msgbox_text field.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    // Stopped before closing so that no later tick goes looking for another box.
                    timer.Stop();
                    text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            show();
            timer.Dispose();
            return text;
        }

        [Fact]
        public void TestMenu_ShowsItsMessageBoxes_AndIsEnabled()
        {
            Assert.Equal(".Net Assembly OnTest()", MessageBoxTextOf(editor.OnTest));
            Assert.Equal("Hello World..!", MessageBoxTextOf(editor.OnMessage));
            Assert.Equal("2D view updated", MessageBoxTextOf(editor.On2DViewMessage));
            Assert.True(editor.OnUpdateTest());
            Assert.True(editor.OnUpdateMessage());
            Assert.True(editor.On2DViewUpdateMessage());
        }

        [Fact]
        public void MessageGroups_Nest_AndCloseNewestFirst()
        {
            MessageManager messages = MessageManager.Instance;
            // Cleared so the start message written by Initialize is not among the expected lines.
            output.GetStringBuilder().Clear();

            messages.OpenMessageGroup(new IDS_COMPONENT_INITIALIZED());
            messages.OpenMessageGroup(new IDS_WARNINGI_REFERENCEDOBJECT_DROP());
            messages.Submit(new IDS_COMPONENT_DRAGDROP_FAILED("object7"));
            // Closes only the inner group, so the next message goes into the outer one at two
            // spaces.
            messages.CloseLastMessageGroup();
            messages.Submit(new IDS_COMPONENT_INITIALIZATION_FAILED());
            // Dispose closes the outer group that is still open, which gives the final "end group"
            // line.
            messages.Dispose();

            // Each open group indents its contents by two more spaces.
            Assert.Equal(new[]
            {
                "group SceneEditor 31/2 code 1 Success at_NoDialog []",
                "  group SceneEditor 31/2 code 4 Error at_OKCancel []",
                "    SceneEditor 31/2 code 3 Error at_OK [object7]",
                "  end group",
                "  SceneEditor 31/2 code 2 Error at_NoDialog []",
                "end group"
            }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
