/*
 * Serves as the COM-visible entry point that the host frame drives for the scene editor.
 * Initialize creates the 2D and 3D views, gives both of them the same selection list as this
 * object, registers this object as a service and looks up the attribute manager.
 * SetSceneEditorInterface then supplies the renderer interface that the sizing, tool, selection
 * and zoom calls use. Static fields hold the edit mode, copy list, cut and copy flags and
 * operation mode, and are shared with the views and any other instance. SetEditMode shows the
 * views when editing starts, and when it ends it clears the selection, undo and redo history and
 * copy list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using torneTec.AttributeManagement;
using System.Windows.Forms;
using torneTec.LibraryBrowser;
using torneTec.Messages;
using torneTec.MotionDesk.SceneEditor.Views;
namespace torneTec.MotionDesk.SceneEditor
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SceneEditor : Interfaces.IInteropBase, Interfaces.IInteropMenu, torneTec.MotionDeskDefinitionsLib.ISceneEditorVisulization
    {
        /// <summary>
        /// Static and shared by every instance; Set2DViewWindowSize resizes only while this is
        /// true.
        /// </summary>
        internal static bool editModeEnabled = false;
        internal SceneEditor2DView m2DView;
        internal SceneEditor3DView m3DView;
        internal torneTec.MotionDeskDefinitionsLib.IVisualization_SceneEditor comVisualizationSceneEditor;
        /// <summary>
        /// The paste state shown to the COM side is 1 exactly when this list is non-empty (see
        /// SetEditMode and NotifyDelete).
        /// </summary>
        internal static List<string> mCopyObjectsList = new List<string>();
        internal static bool isCopy = false;
        internal static bool isCut = false;
        /// <summary>
        /// After Initialize, this same list object is also the selectedObjectsList of both views,
        /// so a change made through any of them is seen by all three.
        /// </summary>
        internal List<string> mSelectedObjectsList;
        /// <summary>
        /// Last value that the renderer's IsSceneLoaded wrote; it is compared against
        /// SceneLoaded.No.
        /// </summary>
        internal int miSceneLoaded;
        /// <summary>
        /// Kept in step with the renderer: each assignment in this class follows a
        /// SetXformManipulator call with the same value.
        /// </summary>
        internal static OperationModes operationMode = OperationModes.Selection;
        internal static torneTec.MotionDeskDefinitionsLib.IVisualization_SceneEditor stcomVisualizationSceneEditor = null;
        internal torneTec.MotionDeskDefinitionsLib.ISceneEditorCOMVisualization sceneEditorCOM;
        private torneTec.XDeskFrameLib2._Application m_Application;
        /// <summary>
        /// Guards the one-time setup in SetEditMode; it is reset when edit mode turns off, so the
        /// next enable runs the setup again.
        /// </summary>
        private bool mbViewsCreated;
        protected torneTec.AttributeManagement.IAttributeManager attMgr;
        internal torneTec.Common.ServiceProvider.ServiceProvider serviceProvider=new torneTec.Common.ServiceProvider.ServiceProvider();
        /// <summary>
        /// Submits the initialized message before any setup. If a step throws, the failure message
        /// is submitted and the fields assigned up to that point keep their values.
        /// </summary>
        public void Initialize(torneTec.XDeskFrameLib2._Application application)
        {
            try
            {
            Messages.MessageManager.Instance.Submit(new IDS_COMPONENT_INITIALIZED());

            m_Application = application;
            m2DView = new SceneEditor2DView(m_Application);
            m3DView = new SceneEditor3DView(m_Application);
            mSelectedObjectsList = new List<string>();
            this.m2DView.sceneEditorMain = this;
            this.m3DView.sceneEditorMain = this;
            m2DView.selectedObjectsList = mSelectedObjectsList;
            m3DView.selectedObjectsList = mSelectedObjectsList;
            mSelectedObjectsList.Clear();
            
            // Makes this object reachable by others through the ISceneEditorVisulization GUID.
            serviceProvider.RegisterService(this, typeof(torneTec.MotionDeskDefinitionsLib.ISceneEditorVisulization).GUID);
            sceneEditorCOM = new torneTec.MotionDeskDefinitionsLib.SceneEditorCOMVisualization();
            m2DView.setSceneEditorCOMInterface(sceneEditorCOM);
            m3DView.setSceneEditorCOMInterface(sceneEditorCOM);
            // The as-cast yields null if the service is missing or of another type; NotifyDelete
            // relies on this field.
            attMgr = serviceProvider.GetService(typeof(torneTec.AttributeManagement.IAttributeManager).GUID) as torneTec.AttributeManagement.IAttributeManager;
            }
            catch (Exception)
            {
                Messages.MessageManager.Instance.Submit(new IDS_COMPONENT_INITIALIZATION_FAILED());
            }
        }

        /// <summary>
        /// Detaches each view's event handlers before disposing it, and nulls the fields so a
        /// second call skips them; any exception is swallowed.
        /// </summary>
        public void Uninitialize()
        {
            try
            {
                if (m2DView != null)
                {
                    m2DView.ClearEvents();
                    m2DView.Dispose();
                    m2DView = null;
                }
                if (m3DView != null)
                {
                    m3DView.ClearEvents();
                    m3DView.Dispose();
                    m3DView = null;
                }
                if (comVisualizationSceneEditor != null)
                {
                    comVisualizationSceneEditor.Cleanup();
                    comVisualizationSceneEditor = null;
                }
                m_Application = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the 3D view's window handle and the host window given as an int handle to
        /// Win32Methods.SetParent.
        /// </summary>
        public void ShowSceneEditor(int parentWindow)
        {
            try
            {
                Win32Methods.SetParent(m3DView.Handle, new System.IntPtr(parentWindow));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resizes the control and then tells the renderer the new size, e.g. 800 by 600 for both.
        /// If the renderer interface is not set yet, the control is still resized and the exception
        /// is swallowed.
        /// </summary>
        public void SetWindowSize(int width, int height)
        {
            try
            {
                if (m3DView != null)
                {
                    
                        m3DView.Size = new System.Drawing.Size(width, height);
                        comVisualizationSceneEditor.ResizeView((int)ViewName.View3D, width, height);
                    
                }
            }
            catch (Exception)
            {
            }
        }

        public void ShowSceneEditor2DView(int parentWindow)
        {
            try
            {
                Win32Methods.SetParent(m2DView.Handle, new System.IntPtr(parentWindow));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ignored while edit mode is off, so the 2D view keeps its size until editing is enabled.
        /// </summary>
        public void Set2DViewWindowSize(int width, int height)
        {
            try
            {
                if (m2DView != null && editModeEnabled)
                {
                    
                        m2DView.Size = new System.Drawing.Size(width, height);
                        comVisualizationSceneEditor.ResizeView((int)ViewName.View2D, width, height);
                    
                }
            }
            catch (Exception)
            {
            }
        }

        public void ActivateEditor2DView()
        {
            m2DView.Focus();
        }

        /// <summary>
        /// Undo and redo go through the static UndoRedo class, so the history is shared and not per
        /// instance.
        /// </summary>
        public bool CanUndo()
        {
            return UndoRedo.CanUndo();
        }

        public bool CanRedo()
        {
            return UndoRedo.CanRedo();
        }

        public void Undo()
        {
            UndoRedo.Undo();
        }

        public void Redo()
        {
            UndoRedo.Redo();
        }

        /// <summary>
        /// The setter skips values outside the enum, e.g. (OperationModes)99. It informs the
        /// renderer before storing the value and has no catch, so if the renderer call throws, the
        /// field keeps the old mode and the exception reaches the caller.
        /// </summary>
        public OperationModes OperationMode
        {
            set
            {
                if (Enum.IsDefined(typeof(OperationModes), value))
                {
                    comVisualizationSceneEditor.SetXformManipulator((int)value);
                    operationMode = value;
                }
            }
            get
            {
                return operationMode;
            }
        }

        public void OnTest()
        {
            try
            {
                MessageBox.Show(".Net Assembly OnTest()");
            }
            catch (Exception)
            {
            }
        }

        public bool OnUpdateTest()
        {
            return true;
        }
            
        public void OnMessage()
        {
            MessageBox.Show("Hello World..!");
        }

        public bool OnUpdateMessage()
        {
            return true;
        }

        public void On2DViewMessage()
        {
            try
            {
                MessageBox.Show("2D view updated");
                m2DView.Show();
            }
            catch (Exception)
            {
            }
        }

        public bool On2DViewUpdateMessage()
        {
            return true;
        }

        /// <summary>
        /// Translate, Rotate and Scale work as toggles. Choosing the tool that is already active
        /// returns to Selection; for example, in Translation mode a Translate request sets
        /// Selection. Paste goes to the 2D view if it has focus and to the 3D view otherwise.
        /// Delete, Cut and Copy always go through the 2D view. Any other tool ID resets to
        /// Selection.
        /// </summary>
        public void OnEnableTool(ToolID toolID)
        {
            try
            {
                switch (toolID)
                {
                    case ToolID.Translate:
                        if (operationMode != OperationModes.Translation)
                        {
                            comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Translation);
                            operationMode = OperationModes.Translation;    
                        }
                        else
                        {
                            comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                            operationMode = OperationModes.Selection;    
                        }
                        
                        break;
                    case ToolID.Rotate:
                        if (operationMode != OperationModes.Rotation)
                        {
                            comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Rotation);
                            operationMode = OperationModes.Rotation; 
                        }
                        else
                        {
                            comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                            operationMode = OperationModes.Selection; 
                        }
                        break;
                    case ToolID.Scale:
                        if(operationMode != OperationModes.Scaling)
                        {
                            comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Scaling);
                            operationMode = OperationModes.Scaling;        
                        }
                        else
                        {
                            comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                            operationMode = OperationModes.Selection; 
                        }
                        
                        break;
                    case ToolID.Paste:

                        if (m2DView.Focused)
                        {
                                m2DView.PasteObject((int)ViewName.View2D);
                        }
                        else
                        {
                                m3DView.PasteObject((int)ViewName.View3D);
                        }
                        break;
                        case ToolID.Delete:

                        m2DView.DeleteObject();
                        break;
                        case ToolID.Cut:

                        m2DView.CutObject();
                        break;
                        case ToolID.Copy:

                        m2DView.CopyObject();
                        break;

                    
                    default :
                        comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                        operationMode = OperationModes.Selection; 
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Whatever the tool ID, the result is the same: the empty cases fall through to the reset
        /// to Selection.
        /// </summary>
        public void OnDisableTool(ToolID toolID)
        {
            try
            {
                switch (toolID)
                {
                    case ToolID.Translate:

                        break;
                    case ToolID.Rotate:

                        break;
                    case ToolID.Scale:

                        break;
                   
                }
                comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                operationMode = OperationModes.Selection;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The static flag is stored first, so it reflects the request even if a later step throws
        /// and the catch ends the method early.
        /// </summary>
        public void SetEditMode(bool enable)
        {
            try
            {
                 editModeEnabled = enable;
                if (enable)
                {
                    if (!mbViewsCreated)
                    {
                        // If this lookup yields null, the next call throws, the views are not
                        // shown and mbViewsCreated stays false, so the next enable tries again.
                        ILibraryBrowserSettings iLibraryBrowser = serviceProvider.GetService(typeof(ILibraryBrowserSettings).GUID) as ILibraryBrowserSettings;
                        iLibraryBrowser.LibraryBrowserSettings(true, false);
                        m3DView.Show();
                        m2DView.Show();
                        mbViewsCreated = true;
                    }
                    // Paste and cut/copy states are recomputed on each enable because the copy
                    // list and the selection may have changed while the editor was hidden.
                    if (mCopyObjectsList.Count > 0)
                    {
                        sceneEditorCOM.SetPasteState(1);
                    }
                    else
                    {
                       sceneEditorCOM.SetPasteState(0);
                    }
                    if (m2DView.selectedObjectsList.Count > 0 || m3DView.selectedObjectsList.Count > 0)
                    {
                        sceneEditorCOM.SetCutCopyState(1);
                    }
                    else
                    {
                        ClearPropertyGrid();
                        sceneEditorCOM.SetCutCopyState(0);
                    }
                }
                else
                {
                    // Clear the selected objects
                    comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                    operationMode = OperationModes.Selection;
                    comVisualizationSceneEditor.ClearSelected();
                    mSelectedObjectsList.Clear();
                    // Close overview and view3d 
                    comVisualizationSceneEditor.Close2dOverview();
                    comVisualizationSceneEditor.Close3dView();
                    m2DView.Hide();
                    m3DView.Hide();
                    mbViewsCreated = false;
                    // Clearing both stacks keeps one edit session's history from being replayed in
                    // the next one.
                    UndoRedo.stckRedoCommands.Clear();
                    UndoRedo.stckUndoCommands.Clear();
                    mCopyObjectsList.Clear();
                    isCut = false;
                    isCopy = false;
                    ClearPropertyGrid();
                }
            }
            catch (Exception)
            {
            }
        }

        public bool GetEditMode()
        {
            return editModeEnabled;
        }

        /// <summary>
        /// Integer overload for COM callers: 1 when edit mode is on, 0 when it is off.
        /// </summary>
        public void GetEditMode(out int bEditMode)
        {
            bEditMode = editModeEnabled ? 1 : 0;
        }

        public void Get2DViewHandle(out int handleOverview)
        {
            handleOverview = m2DView.Handle.ToInt32();
        }

        public void Get3DViewHandle(out int handleOverview)
        {
            handleOverview = m3DView.Handle.ToInt32();
        }

        /// <summary>
        /// Hands one renderer interface to this object, both views and the static field. If called
        /// before Initialize, the views are null: this object's field is set, the view assignment
        /// throws, the exception is swallowed and the views are left without the interface.
        /// </summary>
        public void SetSceneEditorInterface(torneTec.MotionDeskDefinitionsLib.IVisualization_SceneEditor spSceneEditor)
        {
            try
            {
                comVisualizationSceneEditor = spSceneEditor;
                m2DView.comVisualizationSceneEditor = spSceneEditor;
                m3DView.comVisualizationSceneEditor = spSceneEditor;
                stcomVisualizationSceneEditor = spSceneEditor;

            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Find returns the matching string or null, so the comparison is true only for a listed
        /// id. For example, with the list [A, B], B gives true and C gives false.
        /// </summary>
        public bool IsObjectSelected(string objectId)
        {
            try
            {
                return (objectId == mSelectedObjectsList.Find(str => str == objectId));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A nonzero selected value adds the object to both the renderer and the list, and zero
        /// removes it. Afterwards, cut and copy are enabled exactly when the list is non-empty. For
        /// example, deselecting A from [A, B] leaves [B], rebuilds the renderer's selection as B,
        /// and sets cut/copy to 1.
        /// </summary>
        public void SceneNavigatorSelected(string objectId, int selected)
        {
            try
            {
            if (selected != 0)
            {
                comVisualizationSceneEditor.AddSelectedObject(objectId);
                mSelectedObjectsList.Add(objectId);
            }
            else
            {
                mSelectedObjectsList.Remove(objectId);
                // The renderer deselects only all at once, so its selection is rebuilt from the list.
                comVisualizationSceneEditor.ClearSelected();
                foreach (string selectedObjectId in mSelectedObjectsList)
                {
                    comVisualizationSceneEditor.AddSelectedObject(selectedObjectId);
                }
            }
            if (mSelectedObjectsList.Count > 0)
            {
                sceneEditorCOM.SetCutCopyState(1);
            }
            else
            {
                sceneEditorCOM.SetCutCopyState(0);
            }

            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Asks the renderer when one is set; otherwise it reports the cached value from the last
        /// query. The property grid is emptied when no scene is loaded.
        /// </summary>
        public void IsSceneLoaded(ref int miLoaded)
        {
            try
            {
                if (comVisualizationSceneEditor != null)
                {
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                miLoaded = miSceneLoaded;
                if (miLoaded == (int)SceneLoaded.No)
                {
                    ClearPropertyGrid();
                }
            }
            catch (Exception)
            {
            }
        }

        // Clear all selection
        public void ClearSelection()
        {
            try
            {
                mSelectedObjectsList.Clear();

                // Clears the selection at the renderer
                comVisualizationSceneEditor.ClearSelected();
                // Nothing is selected after this, so cut and copy are disabled.
                sceneEditorCOM.SetCutCopyState(0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records a delete as one undo command holding the object's attribute set, and empties the
        /// redo stack because a new action ends the redo path. It also drops the id from the copy
        /// list, clears both views' selection and recomputes the button states. After the clear the
        /// selection count is 0, so cut/copy ends at 0. There is no catch, so exceptions reach the
        /// caller.
        /// </summary>
        public void NotifyDelete(string objectId)
        {
            AttributeSet attr = attMgr.GetAttributeSet(objectId) as AttributeSet;
            Dictionary<AttributeSet, int> atrTemp = new Dictionary<AttributeSet, int>();
            if (mCopyObjectsList.Contains(objectId))
            {
                mCopyObjectsList.Remove(objectId);
            }
            atrTemp.Add(attr, Convert.ToInt32(Action.Delete));
            UndoRedo.AddCommand(atrTemp, (int)SceneEditorOpeartions.Delete);
            UndoRedo.stckRedoCommands.Clear();

            m2DView.selectedObjectsList.Clear();
            m3DView.selectedObjectsList.Clear();
            if (mCopyObjectsList.Count > 0)
            {
                sceneEditorCOM.SetPasteState(1);
            }
            else
            {
                sceneEditorCOM.SetPasteState(0);
            }
            if (m2DView.selectedObjectsList.Count > 0 || m3DView.selectedObjectsList.Count > 0)
            {
                sceneEditorCOM.SetCutCopyState(1);
            }
            else
            {
                sceneEditorCOM.SetCutCopyState(0);
            }
        }

        /// <summary>
        /// The renderer fits the overview first, and the zoom factor it then reports moves the 2D
        /// view's wheel to match. There is no catch here.
        /// </summary>
        public void FitToObject()
        {
            float ret = 0;
                comVisualizationSceneEditor.OverviewFitToObject();
                comVisualizationSceneEditor.GetZoomFactor(ref ret);
                m2DView.setZoomFactorWheelPosition(ret);
        }

        /// <summary>
        /// Puts the wheel at factor 1 before asking the renderer to fit the scene to the screen.
        /// </summary>
        public void FitToScene()
        {
            m2DView.setZoomFactorWheelPosition(1);
            comVisualizationSceneEditor.OverviewFitToScreen();
        }

/// <summary>
/// Looks the grid up under the IXGrid GUID and casts it to the concrete XGrid. If the service is
/// missing or of another type, the assignment throws and the catch turns the call into a no-op.
/// </summary>
internal void ClearPropertyGrid()
{
    try
    {
        torneTec.Visualization.PropertyGrid.XGrid xgridCtrl = serviceProvider.GetService(typeof(torneTec.Visualization.PropertyGrid.IXGrid).GUID) as torneTec.Visualization.PropertyGrid.XGrid;
        xgridCtrl.SelectedObjects = null;
     }
    catch(Exception)
    {
    }
       
}
    }
}
