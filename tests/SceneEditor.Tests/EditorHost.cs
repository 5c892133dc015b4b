/*
 * Gives each test class a scene editor started the way its host starts it, with console output
 * captured, plus helpers that drive its views. xUnit builds a new instance per test, so the
 * constructor runs before each test and Dispose after it. The constructor clears the editor's
 * static state and registers the attribute manager, library browser and grid. It then calls
 * Initialize, hands over the renderer, turns edit mode on and gets both views back from their
 * window handles; Dispose undoes this. Helpers raise input by calling the views' protected On...
 * methods through reflection. Results are read from the renderer's recorded calls and from the
 * attribute manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using torneTec.AttributeManagement;
using torneTec.LibraryBrowser;
using torneTec.MotionDeskDefinitionsLib;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.MotionDesk.SceneEditor.Tests
{
    /// <summary>
    /// Loads the editor as the host does: the host's services registered, Initialize, the renderer
    /// handed over and edit mode on. Input is raised on the real views through their On... methods.
    /// </summary>
    public abstract class EditorHost : IDisposable
    {
        /// <summary>
        /// Shared with the renderer built below, so the positions and create_as values it writes
        /// can be read back here through Position and by the tests.
        /// </summary>
        protected readonly AttributeManager attMgr = new AttributeManager();
        protected readonly torneTec.LibraryBrowser.LibraryBrowser library = new torneTec.LibraryBrowser.LibraryBrowser();
        protected readonly XGrid grid = new XGrid();
        protected readonly Renderer renderer;
        protected readonly SceneEditor editor = new SceneEditor();
        protected readonly StringWriter output = new StringWriter();
        protected readonly BaseView view2D;
        protected readonly BaseView view3D;
        /// <summary>
        /// Taken before the constructor redirects Console, so Dispose can put the real writer back.
        /// </summary>
        private readonly TextWriter console = Console.Out;

        protected EditorHost()
        {
            // Redirected before Initialize so the start message it submits lands in output, where
            // LoadTests looks for it.
            Console.SetOut(output);
            // The editor's history, clipboard and mode are static; a test starts without those
            // of the one before.
            UndoRedo.stckUndoCommands.Clear();
            UndoRedo.stckRedoCommands.Clear();
            SceneEditor.mCopyObjectsList.Clear();
            SceneEditor.operationMode = OperationModes.Selection;
            torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new torneTec.Common.ServiceProvider.ServiceProvider();
            // Services must be registered before Initialize. As LoadTests shows, a fresh
            // ServiceProvider sees what the editor registered, so these services reach the editor
            // without this instance being passed to it.
            serviceProvider.RegisterService(attMgr, typeof(IAttributeManager).GUID);
            serviceProvider.RegisterService(library, typeof(ILibraryBrowserSettings).GUID);
            serviceProvider.RegisterService(grid, typeof(IXGrid).GUID);
            editor.Initialize(new torneTec.XDeskFrameLib2.Application());
            // Built after Initialize and handed over before edit mode goes on, the order the host
            // follows.
            renderer = new Renderer(attMgr);
            editor.SetSceneEditorInterface(renderer);
            editor.SetEditMode(true);
            int handle;
            // The handles come back as int; Control.FromHandle maps each to its managed control,
            // and the cast throws if that control is not a BaseView.
            editor.Get2DViewHandle(out handle);
            view2D = (BaseView)Control.FromHandle(new IntPtr(handle));
            editor.Get3DViewHandle(out handle);
            view3D = (BaseView)Control.FromHandle(new IntPtr(handle));
        }

        public void Dispose()
        {
            // Edit mode goes off before Uninitialize, and Console is restored last so messages
            // raised while shutting down still go to output.
            editor.SetEditMode(false);
            editor.Uninitialize();
            Console.SetOut(console);
        }

        protected SceneEditorCOMVisualization Toolbar
        {
            get { return (SceneEditorCOMVisualization)editor.sceneEditorCOM; }
        }

        /// <summary>
        /// Adds an object to the scene through the renderer, as the host's scene has it.
        /// </summary>
        protected string AddObject(int x, int y, string file = "/library/Crate.dae")
        {
            // The renderer fills in the new object's id through ref.
            string id = string.Empty;
            // Inserts through the renderer rather than the editor; TransformTests expects no undo
            // history left after two such inserts and one undone move.
            renderer.InsertObject(file, x, y, 0, (int)DefaultObjectTypeExtended.DEFAULT_STATIC, ref id);
            return id;
        }

        protected string Position(string id)
        {
            // Positions come back as strings such as "40,30".
            return (string)attMgr.GetAttributeValue(id, "position");
        }

        protected List<string> Calls(string name)
        {
            // Matching the name plus "(" keeps a call name from matching a longer one that starts
            // with it; Calls("InsertObject") returns entries like
            // "InsertObject(/library/Crate.dae, ...)".
            return renderer.Calls.Where(c => c.StartsWith(name + "(")).ToList();
        }

        protected static void Raise(object target, string method, EventArgs e)
        {
            // Finds the protected handler, inherited ones included; a misspelled name makes
            // GetMethod return null and the call throw NullReferenceException.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
        }

        protected static MouseEventArgs Mouse(MouseButtons button, int x, int y, int clicks = 1, int delta = 0)
        {
            // MouseEventArgs takes the click count before the coordinates; delta is only used for
            // the wheel.
            return new MouseEventArgs(button, clicks, x, y, delta);
        }

        protected static void MoveTo(Control view, int x, int y)
        {
            // No button and zero clicks make a hover, so the view knows where the pointer is
            // before a press.
            Raise(view, "OnMouseMove", Mouse(MouseButtons.None, x, y, 0));
        }

        protected static void Press(Control view, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // Hovering first lets the view hit-test the press point, as it would with a real
            // pointer.
            MoveTo(view, x, y);
            Raise(view, "OnMouseDown", Mouse(button, x, y));
        }

        protected static void Drag(Control view, int x, int y)
        {
            // The left button held during the move makes it a drag rather than a hover.
            Raise(view, "OnMouseMove", Mouse(MouseButtons.Left, x, y, 0));
        }

        protected static void Release(Control view, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // WinForms raises MouseClick after MouseUp, so both are raised in that order at the
            // same point.
            Raise(view, "OnMouseUp", Mouse(button, x, y));
            Raise(view, "OnMouseClick", Mouse(button, x, y));
        }

        protected static void Click(Control view, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Press(view, x, y, button);
            Release(view, x, y, button);
        }

        protected static void Key(Control view, Keys keys)
        {
            Raise(view, "OnKeyDown", new KeyEventArgs(keys));
            // The key-up carries Keys.None, so only key-down handlers see the key; tests that need
            // a real key-up raise it themselves.
            Raise(view, "OnKeyUp", new KeyEventArgs(Keys.None));
        }

        /// <summary>
        /// Drags the files over the view to (x, y) and drops them there, as the library browser's
        /// drag does.
        /// </summary>
        protected static void Drop(Control view, int x, int y, params string[] files)
        {
            // DragEventArgs carry screen coordinates, so the view point is converted first.
            System.Drawing.Point screen = view.PointToScreen(new System.Drawing.Point(x, y));
            // The file list is stored with its own List<string> type as the data format.
            DataObject data = new DataObject(new List<string>(files));
            // Enter and over offer Copy with no effect chosen yet; only the drop carries Copy as
            // its effect.
            Raise(view, "OnDragEnter", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None));
            Raise(view, "OnDragOver", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None));
            Raise(view, "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        protected static T Member<T>(BaseView view, string field)
        {
            // Only fields declared on BaseView are found, not ones added by the 2D or 3D view
            // classes; an unknown name throws NullReferenceException.
            return (T)typeof(BaseView).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        /// <summary>
        /// Chooses an item of one of the view's menus.
        /// </summary>
        protected static void Choose(BaseView view, string item)
        {
            // The item is looked up by its field name, and its mouse-up is raised at (1, 1),
            // inside the item.
            Raise(Member<ToolStripItem>(view, item), "OnMouseUp", Mouse(MouseButtons.Left, 1, 1));
        }
    }
}
