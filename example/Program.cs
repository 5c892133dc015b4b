/*
 * Opens a Windows Forms window that hosts the scene editor. It registers the attribute manager,
 * library browser and property grid under their interface GUIDs, gives the editor the host
 * application and a Renderer built on the same attribute manager, and turns edit mode on. The
 * editor's 2D and 3D view windows are moved into the two middle columns of a four-column layout,
 * and their sizes follow those panels. A toolbar sends commands to the editor, while the idle
 * handler asks the editor which buttons to enable. Closing the form uninitializes the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using torneTec.AttributeManagement;
using torneTec.LibraryBrowser;
using torneTec.MotionDeskDefinitionsLib;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.MotionDesk.SceneEditorHost
{
    /// <summary>
    /// A short host that loads the scene editor as the host application does: it registers the
    /// host's services, hands the editor the application and the renderer, and shows the library,
    /// both views and the property grid with a toolbar of the host's commands.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new torneTec.Common.ServiceProvider.ServiceProvider();
            AttributeManager attMgr = new AttributeManager();
            torneTec.LibraryBrowser.LibraryBrowser library = new torneTec.LibraryBrowser.LibraryBrowser { Dock = DockStyle.Fill };
            XGrid grid = new XGrid { Dock = DockStyle.Fill };
            // ServiceProvider keeps one static registry, so these registrations are visible
            // through any other ServiceProvider instance. The attribute manager registered here is
            // the same one handed to the Renderer below, so a lookup of IAttributeManager by GUID
            // sees the sets the renderer adds and removes.
            serviceProvider.RegisterService(attMgr, typeof(IAttributeManager).GUID);
            serviceProvider.RegisterService(library, typeof(ILibraryBrowserSettings).GUID);
            serviceProvider.RegisterService(grid, typeof(IXGrid).GUID);

            SceneEditor.SceneEditor editor = new SceneEditor.SceneEditor();
            editor.Initialize(new torneTec.XDeskFrameLib2.Application());
            editor.SetSceneEditorInterface(new Renderer(attMgr));
            editor.SetEditMode(true);

            Form form = new Form { Text = "Scene Editor", Size = new Size(1200, 700) };
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4 };
            // The library column is fixed at 160 px and the grid at 220 px, and the two views
            // share the rest 40:60. At the form's 1200 px that leaves about 820 px: roughly 328 px
            // for the 2D view and 492 px for the 3D view, less borders.
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));
            Panel panel2D = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            Panel panel3D = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            layout.Controls.Add(library, 0, 0);
            layout.Controls.Add(panel2D, 1, 0);
            layout.Controls.Add(panel3D, 2, 0);
            layout.Controls.Add(grid, 3, 0);

            // ShowSceneEditor and ShowSceneEditor2DView need Win32 SetParent, so each view is
            // placed in its panel by handle.
            int handle;
            // The handle variable is reused for both calls. Each Control.FromHandle runs straight
            // after its call, so the 2D control is captured before the 3D call overwrites the
            // value.
            editor.Get2DViewHandle(out handle);
            Control view2D = Control.FromHandle(new IntPtr(handle));
            editor.Get3DViewHandle(out handle);
            Control view3D = Control.FromHandle(new IntPtr(handle));
            view2D.BackColor = Color.White;
            view3D.BackColor = Color.LightSteelBlue;
            view2D.Parent = panel2D;
            view3D.Parent = panel3D;
            // The 2D size goes to Set2DViewWindowSize and the 3D size to SetWindowSize. Both use
            // the panel's client area, which excludes the FixedSingle border.
            panel2D.Resize += (s, e) => editor.Set2DViewWindowSize(panel2D.ClientSize.Width, panel2D.ClientSize.Height);
            panel3D.Resize += (s, e) => editor.SetWindowSize(panel3D.ClientSize.Width, panel3D.ClientSize.Height);

            ToolStrip toolbar = new ToolStrip();
            // Checked starts from the editor's reported state instead of assuming the
            // SetEditMode(true) call above took effect.
            ToolStripButton editMode = new ToolStripButton("Edit mode") { CheckOnClick = true, Checked = editor.GetEditMode() };
            editMode.Click += (s, e) =>
            {
                // CheckOnClick has already flipped Checked by the time Click fires, so the new
                // state is passed on. It is then read back, so the button shows what the editor
                // actually accepted.
                editor.SetEditMode(editMode.Checked);
                editMode.Checked = editor.GetEditMode();
            };
            toolbar.Items.Add(editMode);
            foreach (SceneEditor.ToolID tool in Enum.GetValues(typeof(SceneEditor.ToolID)))
            {
                // A per-iteration copy, so each handler keeps its own tool no matter how the
                // foreach variable is captured.
                SceneEditor.ToolID chosen = tool;
                toolbar.Items.Add(tool.ToString(), null, (s, e) => editor.OnEnableTool(chosen));
            }
            ToolStripItem undo = toolbar.Items.Add("Undo", null, (s, e) => editor.Undo());
            ToolStripItem redo = toolbar.Items.Add("Redo", null, (s, e) => editor.Redo());
            toolbar.Items.Add("Fit To Scene", null, (s, e) => editor.FitToScene());
            toolbar.Items.Add("Fit To Object", null, (s, e) => editor.FitToObject());
            ToolStripItem test = toolbar.Items.Add("Test", null, (s, e) => editor.OnTest());
            ToolStripItem message = toolbar.Items.Add("Message", null, (s, e) => editor.OnMessage());
            ToolStripItem view2DMessage = toolbar.Items.Add("2D View", null, (s, e) => editor.On2DViewMessage());
            // Idle fires each time the message queue empties. The enabled states are therefore
            // queried from the editor again after every batch of input.
            System.Windows.Forms.Application.Idle += (s, e) =>
            {
                undo.Enabled = editor.CanUndo();
                redo.Enabled = editor.CanRedo();
                test.Enabled = editor.OnUpdateTest();
                message.Enabled = editor.OnUpdateMessage();
                view2DMessage.Enabled = editor.On2DViewUpdateMessage();
            };

            form.Controls.Add(layout);
            // The fill layout is added before the toolbar, so the toolbar (docked at the top by
            // default) is laid out first and the layout takes the remaining space.
            form.Controls.Add(toolbar);
            // Uninitialize runs after the form has closed, before Application.Run returns.
            form.FormClosed += (s, e) => editor.Uninitialize();
            System.Windows.Forms.Application.Run(form);
        }
    }
}
