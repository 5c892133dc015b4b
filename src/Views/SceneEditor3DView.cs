/*
 * Provides the Windows Forms control that hosts the 3D scene view, built on BaseView. Most
 * handlers forward mouse, drag and resize events to BaseView helpers, tagged with the View3D id.
 * The key handlers and the mouse-up handler talk to the renderer directly. Those three first
 * refresh miSceneLoaded from the renderer and act only when it is above SceneLoaded.No.
 * InitializeComponent subscribes every handler and ClearEvents removes the same set, so the two
 * lists must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Win32;
using System.Drawing.Imaging;
using torneTec.AttributeManagement;
using torneTec.LibraryBrowser;
using torneTec.Common;

namespace torneTec.MotionDesk.SceneEditor.Views
{
    public class SceneEditor3DView : BaseView
    {
       /// <summary>
       /// Used only to look up help. It stays null when the view was built without an application
       /// and becomes null after ClearEvents; in both cases help requests do nothing.
       /// </summary>
       XDeskFrameLib2._Application applicationValue = null;
        /// <summary>
        /// Records that ShiftDown was sent to the renderer, so KeyUp sends ShiftUp only once to
        /// match it.
        /// </summary>
        private bool shiftKeyDown;
        /// <summary>
        /// Same pairing for TabDown and TabUp.
        /// </summary>
        private bool tabKeyDown;
        /// <summary>
        /// This view's own provider instance, used by the constructors for service lookups.
        /// </summary>
        internal torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new torneTec.Common.ServiceProvider.ServiceProvider();
        public SceneEditor3DView()
        {
            try
            {
                InitializeComponent();
                attMgr = serviceProvider.GetService(typeof(torneTec.AttributeManagement.IAttributeManager).GUID) as torneTec.AttributeManagement.IAttributeManager;
                iLibraryBrowser = serviceProvider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null application leaves applicationValue null; an exception in any step is swallowed,
        /// leaving later fields unset.
        /// </summary>
        public SceneEditor3DView(XDeskFrameLib2._Application application)
        {
            try
            {
                InitializeComponent();
                if (application != null)
                {
                    applicationValue = application;
                }
                attMgr = serviceProvider.GetService(typeof(torneTec.AttributeManagement.IAttributeManager).GUID) as torneTec.AttributeManagement.IAttributeManager;
                iLibraryBrowser = serviceProvider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Removing a newly created delegate works because delegates are equal when they share
        /// target and method. Any handler added in InitializeComponent but not listed here would
        /// stay attached.
        /// </summary>
        internal void ClearEvents()
        {
            try
            {
                applicationValue = null;
                KeyUp -= new System.Windows.Forms.KeyEventHandler(SceneEditor3D_KeyUp);
                KeyDown -= new System.Windows.Forms.KeyEventHandler(SceneEditor3D_KeyDown);
                DragDrop -= new DragEventHandler(SceneEditor3DView_DragDrop);
                DragEnter -= new DragEventHandler(SceneEditor3DView_DragEnter);
                DragOver -= new DragEventHandler(SceneEditor3DView_DragOver);
                MouseClick -= new MouseEventHandler(SceneEditor3D_MouseClick);
                MouseDown -= new MouseEventHandler(SceneEditor3DView_MouseDown);
                MouseEnter -= new EventHandler(SceneEditor3DView_MouseEnter);
                MouseLeave -= new EventHandler(SceneEditor3DView_MouseLeave);
                MouseMove -= new MouseEventHandler(SceneEditor3DView_MouseMove);
                MouseUp -= new MouseEventHandler(SceneEditor3DView_MouseUp);
                Resize -= new EventHandler(SceneEditor3DView_Resize);
                HelpRequested -= new HelpEventHandler(SceneEditor3DView_HelpRequested);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Finds the component registered as SceneEditorCOM and uses it only if it implements
        /// IDisplayHelp; otherwise nothing happens.
        /// </summary>
        private static void DisplayHelp(XDeskFrameLib2._Application application, int resourceId)
        {
            if (application != null)
            {
                torneTec.MotionDeskDefinitionsLib.IDisplayHelp comHelp = application.Components["SceneEditorCOM"] as torneTec.MotionDeskDefinitionsLib.IDisplayHelp;
                if (comHelp != null)
                {
                    comHelp.DisplayHelp(resourceId);
                }
            }
        }
        #region componentDesigner
        /// <summary>
        /// AllowDrop must be true for the drag events below to fire at all.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // SceneEditor3DView
            this.AllowDrop = true;
            this.Size = new System.Drawing.Size(853, 668);
            KeyUp += new System.Windows.Forms.KeyEventHandler(SceneEditor3D_KeyUp);
            KeyDown += new System.Windows.Forms.KeyEventHandler(SceneEditor3D_KeyDown);
            DragDrop += new DragEventHandler(SceneEditor3DView_DragDrop);
            DragEnter += new DragEventHandler(SceneEditor3DView_DragEnter);
            DragOver += new DragEventHandler(SceneEditor3DView_DragOver);
            MouseClick += new MouseEventHandler(SceneEditor3D_MouseClick);
            MouseDown += new MouseEventHandler(SceneEditor3DView_MouseDown);
            MouseEnter += new EventHandler(SceneEditor3DView_MouseEnter);
            MouseLeave += new EventHandler(SceneEditor3DView_MouseLeave);
            MouseMove += new MouseEventHandler(SceneEditor3DView_MouseMove);
            MouseUp += new MouseEventHandler(SceneEditor3DView_MouseUp);
            Resize += new EventHandler(SceneEditor3DView_Resize);
            HelpRequested += new HelpEventHandler(SceneEditor3DView_HelpRequested);
            this.ResumeLayout(false);

        }

        #region EventHandlers

        private void SceneEditor3D_MouseClick(object sender, MouseEventArgs e)
        {
            MouseClickOperation(e, (int)ViewName.View3D);
        }

        private void SceneEditor3DView_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownOperation(e, (int)ViewName.View3D);
        }

        /// <summary>
        /// A right-button release only clears its flag. A left-button release on a node sends
        /// LButtonUp, and if the mouse moved during the press, it records the change for undo.
        /// </summary>
        private void SceneEditor3DView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
            if (comVisualizationSceneEditor != null)
            {
                comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
            }
            if (miSceneLoaded > (int)SceneLoaded.No)
            {
                if (MouseButtons.Right == e.Button)
                {
                    rightMouseButtonPressed = false;
                }
                else if (MouseButtons.Left == e.Button)
                {
                    if ((int)SelectableSceneObjectType.Node == clickedObjectType)
                    {
                        
                        comVisualizationSceneEditor.LButtonUp((int)ViewName.View3D, e.X, e.Y);
                        if (flgMouseMove > (int)MouseMoveStatus.False)
                        {
                            // To record the undo and redo
                            AddUpdateCommand();
                        }
                        
                    }

                    // By operator precedence, this reads as (neither Node nor Nulltype and
                    // flgMouseMove not 1) or flgMouseMove equals 0. A plain click on a node with
                    // no drag therefore still resets the selection to the clicked object.
                    if ((((int)SelectableSceneObjectType.Node != clickedObjectType) && ((int)SelectableSceneObjectType.Nulltype != clickedObjectType)) && (flgMouseMove != 1) || flgMouseMove == 0)
                    {
                        // To clear the selction when not doing any Move/Rotation/Scaling operation with the e3d object
                        selectedObjectsList.Clear();
                        comVisualizationSceneEditor.ClearSelected();
                        sceneEditorCOM.SetCutCopyState(0);
                        AddObjectToList(clickedObjectType, clickedObjectId);

                    }
                    // Reset at the end so the next press starts a new drag state.
                    leftMouseButtonPressed = false;
                    leftMouseMove = false;
                    flgMouseMove = (int)MouseMoveStatus.False;

                }
            }
            }
            catch (Exception)
            {
                // A renderer or undo call that throws above still ends the drag.
                leftMouseButtonPressed = false;
                leftMouseMove = false;
                flgMouseMove = (int)MouseMoveStatus.False;
            }
        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// CtrlDown and ShiftDown are sent on every key-down event while the modifier is held, even
        /// for unrelated keys. Shortcut handling then goes to BaseView for the 3D view.
        /// </summary>
        private void SceneEditor3D_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (comVisualizationSceneEditor != null)
                {
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > (int)SceneLoaded.No)
                {
                    if (e.Control)
                    {
                        controlKeyDown = true;
                        comVisualizationSceneEditor.CtrlDown();
                    }

                    if (e.Shift)
                    {
                        shiftKeyDown = true;
                        comVisualizationSceneEditor.ShiftDown();
                    }
                    if (e.KeyCode == Keys.Tab)
                    {
                        tabKeyDown = true;
                        comVisualizationSceneEditor.TabDown();
                    }
                    EditOperationThroughShortCutKey(e, (int)ViewName.View3D);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An Up call goes to the renderer only when a matching Down was recorded. For example,
        /// releasing Shift while Ctrl is still held sends ShiftUp but not CtrlUp, since e.Control
        /// is still true.
        /// </summary>
        private void SceneEditor3D_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (comVisualizationSceneEditor != null)
                {
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > (int)SceneLoaded.No)
                {
                    if (!e.Control)
                    {
                        if (controlKeyDown)
                        {
                            controlKeyDown = false;
                            comVisualizationSceneEditor.CtrlUp();
                        }
                    }

                    if (!e.Shift)
                    {
                        if (shiftKeyDown)
                        {
                            shiftKeyDown = false;
                            comVisualizationSceneEditor.ShiftUp();
                        }
                    }

                    if (e.KeyCode == Keys.Tab)
                    {
                        if (tabKeyDown)
                        {
                            tabKeyDown = false;
                            comVisualizationSceneEditor.TabUp();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void SceneEditor3DView_DragDrop(object sender, DragEventArgs e)
        {
            // Only a List<string> payload is read; any other data format reaches DragAndDropObject
            // as null.
            DragAndDropObject(e.Data.GetData(typeof(List<string>)) as List<string>, (int)ViewName.View3D);
        }
        #endregion
        private void SceneEditor3DView_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMoveOperation(e.Location.X, e.Location.Y, (int)ViewName.View3D);
        }

        #endregion

        #region EventHandlers
        private void SceneEditor3DView_MouseLeave(object sender, EventArgs e)
        {
            MouseLeaveOperation();
        }
        #endregion

        #region EventHandlers
        private void SceneEditor3DView_MouseEnter(object sender, EventArgs e)
        {
            MouseEnterOperation();
        }

        private void SceneEditor3DView_DragEnter(object sender, DragEventArgs e)
        {
            DragEnterOperation(e);
        }

        private void SceneEditor3DView_Resize(object sender, EventArgs e)
        {
            ResizeOperation((int)ViewName.View3D);
        }

        private void SceneEditor3DView_DragOver(object sender, DragEventArgs e)
        {
            DragOverOperation(e);
        }

        private void SceneEditor3DView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DisplayHelp(applicationValue, Resource.ResourceIds.SceneEditor3DView);
            // Marking the event handled keeps it from going on to the parent controls.
            hlpevent.Handled = true;
        }

        #endregion
    }
}
