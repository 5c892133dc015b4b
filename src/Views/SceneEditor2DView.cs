using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using torneTec.LibraryBrowser;
using torneTec.MotionDesk.SceneEditor;
using System.Runtime.InteropServices;
using torneTec.XDeskFrameLib2;
using torneTec.Common.ServiceProvider;
using torneTec.AttributeManagement;
using torneTec.MotionDesk.SceneEditor.Resource;

namespace torneTec.MotionDesk.SceneEditor.Views
{
    /// <summary>
    /// 2D View of the Scene Editor Project
    /// </summary>
    public class SceneEditor2DView : BaseView
    {
        /// <summary>
        /// _Application Object is used to access The Help Manager Class Methods
        /// </summary>
        XDeskFrameLib2._Application applicationValue = null;

        /// <summary>
        /// Creates an instance of ServiceProvider.
        /// </summary>
        torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new torneTec.Common.ServiceProvider.ServiceProvider();

        /// <summary>
        /// SceneEditor2DView Constructor
        /// </summary>
        public SceneEditor2DView()
        {
            try
            {
                //Initialise Method for Initialising the 2D Visulisation Window
                InitializeComponent();
                // Both services are looked up by interface GUID and cast with "as", so a provider
                // that returns nothing or another type leaves the field null rather than throwing.
                attMgr = serviceProvider.GetService(typeof(IAttributeManager).GUID) as IAttributeManager;
                // This lookup runs only if the attribute manager lookup did not throw, because any
                // exception skips the rest of the try block.
                iLibraryBrowser = serviceProvider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// SceneEditor2DView Constructor
        /// </summary>
        /// <param name="application"></param>
        public SceneEditor2DView(XDeskFrameLib2._Application application)
        {
            // Unlike the parameterless constructor, this one keeps the host application, which is
            // needed later to show context help.
            try
            {
                //Initialise Method for Initialising the 2D Visulisation Window
                InitializeComponent();

                // A null application leaves applicationValue null, and help requests then do
                // nothing.
                if (application != null)
                {
                    //Copy the reference of XDeskFrameLib2._Application to the local Variable
                    applicationValue = application;
                }

                // The service lookups come after InitializeComponent and the application, so the
                // event handlers are wired and help is shown even when a lookup throws.
                attMgr = serviceProvider.GetService(typeof(IAttributeManager).GUID) as IAttributeManager;
                iLibraryBrowser = serviceProvider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Method to Display help using the IDisplayHelp Interface
        /// </summary>
        /// <param name="application"> XDeskFrameLib2._Application object</param>
        /// <param name="resourceId">Unique ResouceId for a Specific Helptopic</param>
        private static void DisplayHelp(torneTec.XDeskFrameLib2._Application application, int resourceId)
        {
            //check if application object is valid
            if (application != null)
            {
                //Get the method reference of DisplayHelp
                torneTec.MotionDeskDefinitionsLib.IDisplayHelp comHelp = application.Components["SceneEditorCOM"] as torneTec.MotionDeskDefinitionsLib.IDisplayHelp;

                // The component is fetched by name and cast with "as", so a missing component or
                // one that does not implement IDisplayHelp is skipped without an error.
                if (comHelp != null)
                {
                    //Call the IDisplayHelp method
                    comHelp.DisplayHelp(resourceId);
                }
            }
        }

        /// <summary>
        /// Method to clear the events to Free the Shared Resources.
        /// </summary>
        internal void ClearEvents()
        {
            // This undoes exactly the subscriptions made in InitializeComponent, so each handler
            // removed here must stay matched with one added there.
            try
            {
                //nullify the reference of a type used in it.
                applicationValue = null;

                //Free the Shared resources by removing the Event handlers to the event.
                this.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.SceneEditor2D_KeyUp);
                // Removing a handler with a new delegate works because delegate equality compares
                // the target and the method, not the instance.
                this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.SceneEditor2D_KeyDown);
                // The drag handlers are removed along with the mouse and key handlers, so a view
                // cleared here no longer accepts drops even though AllowDrop stays true.
                this.DragDrop -= new DragEventHandler(this.SceneEditor2DView_DragDrop);
                // DragEnter is removed alongside DragDrop and DragOver, so no part of a drag
                // operation still reaches the cleared view.
                this.DragEnter -= new DragEventHandler(this.SceneEditor2DView_DragEnter);
                // DragOver goes too; leaving it attached would still run DragOverOperation for
                // each drag movement over the cleared view.
                this.DragOver -= new DragEventHandler(this.SceneEditor2DView_DragOver);
                // MouseClick is removed here, and MouseDoubleClick just below, so no selection or
                // zoom-to-object call reaches the cleared view.
                this.MouseClick -= new MouseEventHandler(this.SceneEditor2DView_MouseClick);
                // The double-click handler calls the scene editor COM object, so it must not fire
                // after the view has been released.
                this.MouseDoubleClick -= new MouseEventHandler(this.SceneEditor2DView_MouseDoubleClick);
                // MouseDown is removed so that no drag or selection can start once
                // applicationValue has been cleared.
                this.MouseDown -= new MouseEventHandler(this.SceneEditor2DView_MouseDown);
                // Enter and Leave are removed together, so the enter and leave operations stay
                // paired for the cleared view.
                this.MouseEnter -= new EventHandler(this.SceneEditor2DView_MouseEnter);
                // MouseLeave is removed along with MouseEnter, so neither half of the pair runs
                // for the cleared view.
                this.MouseLeave -= new EventHandler(this.SceneEditor2DView_MouseLeave);
                // MouseMove fires very often, so leaving it attached would keep calling
                // MouseMoveOperation after clearing.
                this.MouseMove -= new MouseEventHandler(this.SceneEditor2DView_MouseMove);
                // MouseUp is removed so that no selection update or undo entry is added after
                // clearing.
                this.MouseUp -= new MouseEventHandler(this.SceneEditor2DView_MouseUp);
                // MouseWheel is removed so that no further 2D camera zoom is sent from the cleared
                // view.
                this.MouseWheel -= new MouseEventHandler(this.SceneEditor2DView_MouseWheel);
                // Resize is removed so that ResizeOperation is not called while the view is being
                // torn down.
                this.Resize -= new EventHandler(this.SceneEditor2DView_Resize);
                // The help handler is removed last, and since applicationValue is already null
                // above, any help request arriving in between finds no application and does
                // nothing.
                this.HelpRequested -= new HelpEventHandler(this.SceneEditor2DView_HelpRequested);
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }

        }

        /// <summary>
        /// Defines the Initialise Component which sets the property values and events related to 2DView Window.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            #region Set default properties for 2DView Window

            //Mark Drop operaation as true for this window.
            this.AllowDrop = true;

            #endregion

            #region Attach Event Handler for 2DView Window

            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SceneEditor2D_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SceneEditor2D_KeyDown);
            this.DragDrop += new DragEventHandler(this.SceneEditor2DView_DragDrop);
            this.DragEnter += new DragEventHandler(this.SceneEditor2DView_DragEnter);
            this.DragOver += new DragEventHandler(this.SceneEditor2DView_DragOver);
            this.MouseClick += new MouseEventHandler(this.SceneEditor2DView_MouseClick);
            this.MouseDoubleClick += new MouseEventHandler(this.SceneEditor2DView_MouseDoubleClick);
            this.MouseDown += new MouseEventHandler(this.SceneEditor2DView_MouseDown);
            this.MouseEnter += new EventHandler(this.SceneEditor2DView_MouseEnter);
            this.MouseLeave += new EventHandler(this.SceneEditor2DView_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.SceneEditor2DView_MouseMove);
            this.MouseUp += new MouseEventHandler(this.SceneEditor2DView_MouseUp);
            this.MouseWheel += new MouseEventHandler(this.SceneEditor2DView_MouseWheel);
            this.Resize += new EventHandler(this.SceneEditor2DView_Resize);
            this.HelpRequested += new HelpEventHandler(this.SceneEditor2DView_HelpRequested);

            #endregion

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Event Handler to Handle Mouse Click Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="clickEvnt">Mouse Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseClick(object sender, MouseEventArgs clickEvnt)
        {
            // The 0 tells the shared BaseView logic that the event comes from the 2D view rather
            // than the 3D view.
            this.MouseClickOperation(clickEvnt, (int)ViewName.View2D);
        }

        /// <summary>
        /// Event Handler to Handle Mouse Double Click Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Mouse Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            //check if scene editor com object (COM Wrapper for scene editor) is valid 
            if (this.comVisualizationSceneEditor != null)
            {
                //Get SceneLoaded Status whether a scene is loaded or not	(SceneLoaded = 1 if a scene is loaded, otherwise SceneLoaded = 0)
                comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
            }

            //Check if SceneLoaded is greater than 0 and edit mode is enabled and left mouse button is clicked and there is no movement in mouse
            if ((miSceneLoaded > 0) && (SceneEditor.editModeEnabled == true) && (e.Button == MouseButtons.Left) && (flgMouseMove == 0))
            {
                //Check object type is marker or node
                if (clickedObjectType == Convert.ToInt32(ObjectTypes.Marker) || clickedObjectType == Convert.ToInt32(ObjectTypes.Node))
                {
                    //Call Zoom3DViewToObject method of scene editors
                    comVisualizationSceneEditor.Zoom3DViewToObject(clickedObjectId, e.X, e.Y);
                }
                //Check clicked object is not an object to call this method
                else if (clickedObjectType <= Convert.ToInt32(ObjectTypes.NotAnObject))
                {
                    //Call the Zoom3DViewToObject method with blank string to clear last selection
                    comVisualizationSceneEditor.Zoom3DViewToObject("", e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Event Handler to Handle Mouse Down Operation
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="mouseEvnt">Mouse Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseDown(object sender, MouseEventArgs mouseEvnt)
        {
            // The view index 0 marks the 2D view, the same as in the other handlers that forward
            // to BaseView.
            this.MouseDownOperation(mouseEvnt, (int)ViewName.View2D);
        }

        /// <summary>
        /// Event Handler to Handle Mouse Up Operation
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Mouse Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseUp(object sender, MouseEventArgs e)
        {
            // The scene state is read again on every mouse-up, because a scene can be loaded or
            // unloaded between clicks.
            try
            {
                //check if scene editor com object (COM Wrapper for scene editor) is valid 
                if (this.comVisualizationSceneEditor != null)
                {
                    //Get SceneLoaded Status whether a scene is loaded or not	(SceneLoaded = 1 if a scene is loaded, otherwise SceneLoaded = 0)
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }

                //Check if SceneLoaded is greater than 0
                if (miSceneLoaded > 0)
                {
                    //check if right mouse button is clicked
                    if (e.Button == MouseButtons.Right)
                    {
                        //Mark the rightMouseButtonPressed status variable to false
                        rightMouseButtonPressed = false;
                    }
                    //check if left mouse button is clicked
                    else if (e.Button == MouseButtons.Left)
                    {
                        //Check Object type is transformation manipulater object
                        if (clickedObjectType == (int)SelectableSceneObjectType.Node)
                        {
                            // The view3d argument 0 sends the release to the 2D view;
                            // clickedObjectType 5 means the transform manipulator was hit.
                            comVisualizationSceneEditor.LButtonUp((int)ViewName.View2D, e.X, e.Y);
                            // An update entry goes on the undo stack only if the mouse moved while
                            // the manipulator was held, so a plain click on it adds nothing to the
                            // history.
                            if (flgMouseMove > 0)
                                this.AddUpdateCommand();
                        }

                        //check objects other than transformation objects, camera objects and empty objects to get singleselected
                        //or check if mouse is not moving then acquire object type
                        if ((clickedObjectType != 3 && clickedObjectType != 4 && clickedObjectType != (int)SelectableSceneObjectType.Node
                            && clickedObjectType != (int)SelectableSceneObjectType.Nulltype && flgMouseMove != 1) || (flgMouseMove == 0))
                        {
                            //Clear the selectedObjectsList List
                            this.selectedObjectsList.Clear();

                            //Call the ClearSelected method of scene editor COM
                            this.comVisualizationSceneEditor.ClearSelected();

                            //Call the SetCutCopyState method of scene editor with parameter value as 0.
                            this.sceneEditorCOM.SetCutCopyState(0);

                            //call method to add an object to selectedObject List
                            this.AddObjectToList(clickedObjectType, clickedObjectId);

                        }

                        //Set the leftMouseMove mouse move status variable to false
                        leftMouseMove = false;

                        //Set the leftMouseButtonPressed mouse press status variable to false
                        leftMouseButtonPressed = false;

                        //Reset the counter values associated with Mouse Move to 0
                        flgMouseMove = 0;
                    }
                }
            }
            catch (Exception)
            {
                // A renderer or undo call that throws above still ends the drag.
                leftMouseMove = false;
                leftMouseButtonPressed = false;
                flgMouseMove = 0;
            }
        }

        /// <summary>
        /// Event Handler to Handle Scene Editor KeyDown Operation
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="keyEvnt">Key Eventargs represents the event arguments.</param>
        private void SceneEditor2D_KeyDown(object sender, KeyEventArgs keyEvnt)
        {
            // Any failure in the COM calls is swallowed here, so a broken editor connection never
            // escapes from a key event.
            try
            {
                //check if scene editor com object (COM Wrapper for scene editor) is valid 
                if (this.comVisualizationSceneEditor != null)
                {
                    //Get SceneLoaded Status whether a scene is loaded or not	(SceneLoaded = 1 if a scene is loaded, otherwise SceneLoaded = 0)
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }

                // If comVisualizationSceneEditor is null, miSceneLoaded keeps its last value, so
                // shortcut keys can still be handled based on an earlier loaded state.
                if (miSceneLoaded > 0)
                {
                    //check if control key is pressed
                    if (keyEvnt.Control == true)
                    {
                        //mark Control Key status as true
                        controlKeyDown = true;

                        //Set Mouse CTRL key status based on control key press
                        this.comVisualizationSceneEditor.CtrlDown();

                    }
                    //Call Edit Operation by passing the keyEvnt and enum value 0 which represents the 2DView Window
                    this.EditOperationThroughShortCutKey(keyEvnt, (int)ViewName.View2D);
                }
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Event Handler to Handle Scene Editor KeyUp Operation
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="keyUpEvnt">Key Eventargs represents the event arguments.</param>
        private void SceneEditor2D_KeyUp(object sender, KeyEventArgs keyUpEvnt)
        {
            try
            {
                //check if scene editor com object (COM Wrapper for scene editor) is valid 
                if (this.comVisualizationSceneEditor != null)
                {
                    //Get SceneLoaded Status whether a scene is loaded or not	(SceneLoaded = 1 if a scene is loaded, otherwise SceneLoaded = 0)
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }

                //check if the condition is true
                if (miSceneLoaded > 0)
                {
                    // CtrlUp is sent only once per CtrlDown, because controlKeyDown is the guard
                    // that keeps the pair balanced when other keys are released while Ctrl is
                    // held.
                    if (keyUpEvnt.Control == false && controlKeyDown == true)
                    {
                        // The flag is cleared before the COM call, so if CtrlUp throws, it is not
                        // sent again on the next key release.
                        controlKeyDown = false;
                        // This matches the CtrlDown sent in the KeyDown handler.
                        this.comVisualizationSceneEditor.CtrlUp();
                    }
                }
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Event Handler to Handle Mouse Wheel Operation.(Zoom In/Zoom Out Operation).
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="mouseWheelEvnt">Mouse Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseWheel(object sender, MouseEventArgs mouseWheelEvnt)
        {
            // zoomFactorWheelPosition builds up across wheel events, so each zoom step depends on
            // how far the wheel has been turned in total, not only on the current notch.
            try
            {
                //Assign a default value 1 to the zoom factor
                float zoomFactor = 1;

                //check if scene editor com object (COM Wrapper for scene editor) is valid 
                if (this.comVisualizationSceneEditor != null)
                {
                    //Get SceneLoaded Status whether a scene is loaded or not	(SceneLoaded = 1 if a scene is loaded, otherwise SceneLoaded = 0)
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }

                //check if scene loaded status is true
                if (miSceneLoaded > 0)
                {
                    //check if mouse is scrolled on mouse wheel (delta > 0  zoom out , delta < 0 zoom in)
                    zoomFactorWheelPosition += (float)mouseWheelEvnt.Delta / 120 * (0.5f * SystemInformation.MouseWheelScrollLines);

                    //check for zoom factor
                    if (zoomFactorWheelPosition < 1)
                    {
                        // The lower bound keeps the linear zoom factor from dropping below 1,
                        // whatever the number of reverse notches.
                        zoomFactorWheelPosition = 1;
                    }

                    // Below 60, the factor equals the wheel position; for example, with 3 scroll
                    // lines a notch adds 120/120*1.5 = 1.5.
                    zoomFactor = zoomFactorWheelPosition;

                    // At 60 and above, the factor grows exponentially: at 60 it is e^3 + 40 ≈
                    // 60.1, which joins the linear range almost seamlessly, and at 80 it is e^4 +
                    // 40 ≈ 94.6.
                    if (zoomFactorWheelPosition >= 60)
                    {
                        // The +40 offset is what makes the exponential curve meet the linear one
                        // near position 60.
                        zoomFactor = (float)(Math.Exp(0.05 * zoomFactorWheelPosition) + 40);
                    }

                    //check if scene editor is valid and scene is loaded
                    if (comVisualizationSceneEditor != null && miSceneLoaded > 0)
                    {
                        //call camera zoom2D method with zoom factor as parameter
                        comVisualizationSceneEditor.CameraZoom2D(mouseXCoordinate, mouseYCoordinate, zoomFactor);
                    }
                }
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }


        /// <summary>
        /// Event Handler to Handle SceneEditor2DView DragDrop Operation
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Drag Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_DragDrop(object sender, DragEventArgs e)
        {
            // Only a List<String> payload is passed on; any other drag data reaches
            // DragAndDropObject as null, because of the "as" cast.
            this.DragAndDropObject(e.Data.GetData(typeof(List<String>)) as List<String>, (int)ViewName.View2D);
        }

        /// <summary>
        /// Event Handler to Handle SceneEditor2DView DragOver Operation
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Drag Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_DragOver(object sender, DragEventArgs e)
        {
            // The drag effect is decided in BaseView, which is shared with the 3D view.
            this.DragOverOperation(e);
        }

        /// <summary>
        /// Event Handler to Handle Mouse Move Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="mouseMoveEvnt">Mouse Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseMove(object sender, MouseEventArgs mouseMoveEvnt)
        {
            //pass the mouse position to the mouse move operation
            this.MouseMoveOperation(mouseMoveEvnt.Location.X, mouseMoveEvnt.Location.Y, (int)ViewName.View2D);
        }

        /// <summary>
        /// Event Handler to Handle MouseLeave Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseLeave(object sender, EventArgs e)
        {
            // Leave handling is shared in BaseView and takes no view index.
            this.MouseLeaveOperation();
        }

        /// <summary>
        /// Event Handler to Handle MouseEnter Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_MouseEnter(object sender, EventArgs e)
        {
            // Enter handling is shared in BaseView and takes no view index.
            this.MouseEnterOperation();
        }

        /// <summary>
        /// Event Handler to Handle DragEnter Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Drag Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_DragEnter(object sender, DragEventArgs e)
        {
            // The DragEnter result decides whether a drop is accepted at all, and that decision is
            // made in BaseView.
            this.DragEnterOperation(e);
        }

        /// <summary>
        /// Event Handler to Handle Resize Operation.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_Resize(object sender, EventArgs e)
        {
            //Call the ResizeOperation method of BaseView by passing parameter value as 0.
            this.ResizeOperation((int)ViewName.View2D);
        }

        /// <summary>
        /// EventHandler to Handle HelpRequested.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="hlpevent">Help Eventargs represents the event arguments.</param>
        private void SceneEditor2DView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            //Call the Display Help with the ResourceId of the 2D view help topic
            SceneEditor2DView.DisplayHelp(applicationValue, ResourceIds.SceneEditor2DView);

            //Set the Handled member of event to true
            hlpevent.Handled = true;
        }

    }
}
