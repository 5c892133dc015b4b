/*
 * Turns mouse, keyboard, drag-and-drop and context-menu input on a panel into calls on the scene
 * visualization interface, the attribute manager and the undo/redo stack. The mouse, drag and
 * resize handlers first refresh miSceneLoaded from the visualization and do nothing until a scene
 * is loaded. The selection is mirrored in selectedObjectsList, while copy/cut state lives in
 * static members of SceneEditor that every view shares. Each editing step fills dicAttributeSet
 * with attribute sets tagged by an Action value and hands it to UndoRedo through
 * AddCommandToUndoStack, which also empties the redo stack. Mouse-move and drag-over keep
 * mouseXCoordinate/mouseYCoordinate current, and inserts, pastes and zooms all happen at that
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using torneTec.MotionDeskDefinitionsLib;
using torneTec.LibraryConfigurationProvider;
using torneTec.AttributeManagement;
using torneTec.LibraryBrowser;
using torneTec.MotionDesk.SceneEditor.Messages;
using torneTec.Messages;

namespace torneTec.MotionDesk.SceneEditor
{
    /// <summary>
    /// Most handlers take the target view as an int (view3d) and pass it on to the visualization
    /// unchanged; the two context menus built in InitializeComponent call this instance's handlers
    /// directly.
    /// </summary>
    public class BaseView : Panel
    {
        /// <summary>
        /// Placeholder token that stored file paths may contain; paste and drop replace it with
        /// libraryConfig.CustomerObjectsLocation before inserting.
        /// </summary>
        protected const String CustomerObjectPath = "%Customer_Objects%";
        /// <summary>
        /// Second placeholder token; paths without the customer token have this one replaced with
        /// libraryConfig.torneTecObjectsLocation.
        /// </summary>
        protected const String torneTecObjectPath = "%dSPACE_Objects%";

        // This member holds the list of objects that are selected so far by the user
        internal List<String> selectedObjectsList;

        /// <summary>
        /// Not assigned here; delete, click and selection code call it to clear the property grid
        /// and to ask whether an object is selected.
        /// </summary>
        internal SceneEditor sceneEditorMain = null;
        /// <summary>
        /// Does the scene work: insert, delete, select, query, camera and manipulator calls.
        /// Several handlers test it for null before use, but the editing methods do not.
        /// </summary>
        internal IVisualization_SceneEditor comVisualizationSceneEditor = null;

        /// <summary>
        /// Id of the object hit by the last left mouse-down, or of the last object inserted or
        /// pasted.
        /// </summary>
        protected String clickedObjectId = String.Empty;

        /// <summary>
        /// Looks up AttributeSets by object id; every undo entry is built from what it returns.
        /// </summary>
        protected IAttributeManager attMgr = null;

        /// <summary>
        /// Receives paste, cut/copy and toolbar mode states (1 = enabled, 0 = disabled); set
        /// through setSceneEditorCOMInterface.
        /// </summary>
        protected ISceneEditorCOMVisualization sceneEditorCOM = null;

        /// <summary>
        /// Attribute set of the most recently inserted dropped object; the create-as menu handlers
        /// write its create_as value.
        /// </summary>
        protected AttributeSet draggedObjectAttributeSet = null;

        /// <summary>
        /// Current undo batch: key is an attribute set, value is an Action cast to int. Each
        /// operation creates a new one before adding to it; Add throws on a key that is already
        /// present.
        /// </summary>
        protected Dictionary<AttributeSet, int> dicAttributeSet;

        /// <summary>
        /// Zoom position in percent-like units; ZoomToLevel sets it to 100 * level and
        /// fit-to-screen resets it to 1.
        /// </summary>
        protected float zoomFactorWheelPosition = 1f;

        /// <summary>
        /// Client coordinates of the pointer from the last mouse-move or drag-over; used as the
        /// insert, paste, query and zoom point.
        /// </summary>
        protected int mouseXCoordinate = 0;
        protected int mouseYCoordinate = 0;
        /// <summary>
        /// Filled by IsSceneLoaded through a ref argument; values above 0 mean a scene is loaded.
        /// When the visualization is null it keeps its previous value.
        /// </summary>
        protected int miSceneLoaded = 0;

        /// <summary>
        /// Type returned by the last QueryObject on left mouse-down, -1 before any;
        /// MouseMoveOperation picks the drag behaviour from it.
        /// </summary>
        protected int clickedObjectType = -1;
        /// <summary>
        /// Object type of the last insertion; paste overwrites it with each copied object's
        /// create_as value.
        /// </summary>
        protected DefaultObjectTypeExtended insertedObjectType = DefaultObjectTypeExtended.DEFAULT_STATIC;

        /// <summary>
        /// Path of the last dropped file as it was given, before placeholder replacement; the
        /// create-as menu handlers insert from it.
        /// </summary>
        private String droppedObjectFilePath = String.Empty;

        /// <summary>
        /// Supplies the two library locations that replace the placeholder tokens.
        /// </summary>
        private torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();

        /// <summary>
        /// Shown after a right-button drag drop so the user picks static or movable before the
        /// object is inserted.
        /// </summary>
        private ContextMenuStrip MnuCreateAsAttribute;
        private ToolStripMenuItem toolStripMnuStatic;
        private ToolStripMenuItem toolStripMnuMovable;

        // For Copy operation
        protected ContextMenuStrip MnuEditOperations;
        protected ToolStripMenuItem MnuCut;
        protected ToolStripMenuItem MnuCopy;
        protected ToolStripMenuItem MnuPaste;
        protected ToolStripMenuItem MnuDelete;
        protected ToolStripMenuItem MnuTranslate;
        protected ToolStripMenuItem MnuRotate;
        protected ToolStripMenuItem MnuScale;
        /// <summary>
        /// Zoom submenu; MouseClickOperation enables it only in edit mode on the 2D view.
        /// </summary>
        protected ToolStripMenuItem MnuZoom;
        /// <summary>
        /// Each fixed zoom item calls ZoomToLevel with its percentage as a fraction, e.g. 25%
        /// passes 0.25.
        /// </summary>
        protected ToolStripMenuItem zoom10;
        protected ToolStripMenuItem zoom25; 
        protected ToolStripMenuItem zoom50;
        protected ToolStripMenuItem zoom75;
        protected ToolStripMenuItem zoom100; 
        protected ToolStripMenuItem zoomFitScreen; 
        protected ToolStripMenuItem zoomFitObject; 

        /// <summary>
        /// Asked during a drop whether the drag used the right mouse button; not assigned here.
        /// </summary>
        protected ILibraryBrowserSettings iLibraryBrowser;

        /// <summary>
        /// View id recorded on the last right click; the Paste menu item pastes into this view.
        /// </summary>
        private int viewType;
        protected bool controlKeyDown = false;
        /// <summary>
        /// True only while the left button is down and the last move changed the pointer position.
        /// </summary>
        protected bool leftMouseMove = false;
        protected bool rightMouseButtonPressed = false;
        protected bool leftMouseButtonPressed = false;
        /// <summary>
        /// Set to 1 when a left-button drag moves something.
        /// </summary>
        protected int flgMouseMove = 0;
        /// <summary>
        /// View id of the last drop, reused by the create-as menu handlers when they insert.
        /// </summary>
        private int viewFlag;

        /// <summary>
        /// Owns the two context menus so they are disposed with the components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region "Constructors"

        /// <summary>
        /// Builds the menus only; selectedObjectsList and the interface fields are still unset
        /// after construction.
        /// </summary>
        public BaseView()
        {
            InitializeComponent();
        }

        #endregion "Constructors"

        #region "Protected Methods"

        /// <summary>
        /// Stores a snapshot of the selected ids in the shared copy list, so later selection
        /// changes do not alter what gets pasted, and enables Paste.
        /// </summary>
        internal void CopyObject()
        {
            try
            {
                // Copy and cut are exclusive: setting one clears the other, and PasteObject reads
                // isCut to decide whether to remove the originals.
                SceneEditor.isCopy = true;
                SceneEditor.isCut = false;
                SceneEditor.mCopyObjectsList = new List<String>(selectedObjectsList);
                sceneEditorCOM.SetPasteState(1);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as copy except isCut is set; the objects stay in the scene until the paste deletes
        /// them.
        /// </summary>
        internal void CutObject()
        {
            try
            {
                SceneEditor.isCut = true;
                SceneEditor.isCopy = false;
                SceneEditor.mCopyObjectsList = new List<String>(selectedObjectsList);
                sceneEditorCOM.SetPasteState(1);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Inserts one new object per copied id, copies the attributes over, selects the new
        /// objects and records them as one insert batch. After a cut, the originals are deleted
        /// afterwards as a separate delete batch. Exceptions are swallowed, so a failure partway
        /// leaves the objects already pasted in place with no undo entry.
        /// </summary>
        internal void PasteObject(int view3d)
        {
            try
            {
                // The copy list is static on SceneEditor, so a paste can use ids copied in another
                // view; an empty list does nothing.
                if (SceneEditor.mCopyObjectsList.Count > 0)
                {
                    // Undo level passed with the commands: 1 for a copy-paste, 2 for a cut-paste,
                    // where both the delete and the insert batch get 2.
                    int counter = 1;
                    // Works on a local copy because the cut branch clears the shared list.
                    List<String> copyObjList = new List<string>(SceneEditor.mCopyObjectsList);
                    // Clears the selection so that only the pasted objects end up selected.
                    comVisualizationSceneEditor.ClearSelected();
                    selectedObjectsList.Clear();
                    int pastedLocation = 0;
                    dicAttributeSet = new Dictionary<AttributeSet, int>();
                    String filePath = string.Empty;
                    String newPastedObjectId = string.Empty;
                    for (int i = 0; i < copyObjList.Count; i++)
                    {
                        // Reads the stored file path of the original; GetAttribute returns null if
                        // the lookup throws.
                        filePath = (String)GetAttribute(copyObjList.ElementAt(i).ToString(), "file_path");

                        // Expands the placeholder, e.g. "%Customer_Objects%\box.dae" becomes
                        // CustomerObjectsLocation + "\box.dae"; a path with neither token passes
                        // through Replace unchanged.
                        if (filePath.Contains(CustomerObjectPath))
                        {
                            filePath = filePath.Replace(CustomerObjectPath, libraryConfig.CustomerObjectsLocation);
                        }
                        else
                        {
                            filePath = filePath.Replace(torneTecObjectPath, libraryConfig.torneTecObjectsLocation);
                        }

                        AttributeSet copyObjectAttrSet = attMgr.GetAttributeSet
                                    (copyObjList.ElementAt(i).ToString()) as AttributeSet;
                        // Keeps the original's create_as kind so the copy is inserted as the same
                        // object type.
                        insertedObjectType = (DefaultObjectTypeExtended)copyObjectAttrSet.GetAttribute("create_as").Value;

                        // Objects are spread horizontally from the pointer: the first at mouseX,
                        // the second at mouseX+100, the third at mouseX+200, all at the same Y.
                        comVisualizationSceneEditor.InsertObject(filePath, mouseXCoordinate + pastedLocation, mouseYCoordinate, view3d, (int)insertedObjectType, ref newPastedObjectId);
                        comVisualizationSceneEditor.AddSelectedObject(newPastedObjectId);
                        selectedObjectsList.Add(newPastedObjectId);
                        sceneEditorCOM.SetCutCopyState(1);

                        clickedObjectId = newPastedObjectId;

                        // The new object's attribute set must be fetched after InsertObject, since
                        // the id only exists once the visualization has created it.
                        AttributeSet newPastedObjectAttrSet = attMgr.GetAttributeSet(newPastedObjectId) as AttributeSet;

                        //copied the values of attributes from copied object to the new pasted object
                        UpdateObjectWhenCopyPaste(copyObjectAttrSet, newPastedObjectAttrSet);

                        // Fetched again after the attribute copy, and this set is the one recorded
                        // for undo.
                        newPastedObjectAttrSet = attMgr.GetAttributeSet(newPastedObjectId) as AttributeSet;
                        pastedLocation = pastedLocation + 100;
                        // Marks each pasted object as an insert in the batch pushed at the end.
                        dicAttributeSet.Add(newPastedObjectAttrSet, Convert.ToInt32(Action.Insert));
                    }
                    // The originals are deleted only after every paste, so their file_path and
                    // attributes could still be read above.
                    if (SceneEditor.isCut)
                    {
                        counter++;

                        // This member holds the list of objects that are added and deleted.
                        Dictionary<AttributeSet, int> dicAttributesList = new Dictionary<AttributeSet, int>();
                        // Each attribute set is fetched before DeleteObject so the undo entry
                        // holds the object that is about to disappear.
                        for (int i = 0; i < copyObjList.Count; i++)
                        {
                            String objectID = copyObjList.ElementAt(i).ToString();
                            AttributeSet objectAttributeSet = attMgr.GetAttributeSet(objectID) as AttributeSet;
                            dicAttributesList.Add(objectAttributeSet, Convert.ToInt32(Action.Delete));
                            comVisualizationSceneEditor.DeleteObject(objectID);
                            SceneEditor.isCopy = false;
                            SceneEditor.isCut = false;
                        }
                        // A cut pastes only once; after a copy the list is kept, so the same
                        // objects can be pasted again.
                        SceneEditor.mCopyObjectsList.Clear();
                        sceneEditorCOM.SetPasteState(0);

                        // The delete batch goes straight to UndoRedo, so it is pushed before the
                        // insert batch, and the redo stack is cleared by the later
                        // AddCommandToUndoStack.
                        UndoRedo.AddCommand(dicAttributesList, counter);

                        // This is a tricky situation. When user does cut and paste and then undo operation. 
                        // Flying Text has to come.
                        comVisualizationSceneEditor.AddSelectedObject(newPastedObjectId);
                    }
                    // Pushes the insert batch and empties the redo stack.
                    AddCommandToUndoStack(counter);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes every selected object, recording each as a delete in one undo batch, then
        /// refreshes the Paste and Cut/Copy states. The state refresh also runs when nothing was
        /// selected.
        /// </summary>
        internal void DeleteObject()
        {
            try
            {
                if (selectedObjectsList.Count > 0)
                {
                    dicAttributeSet = new Dictionary<AttributeSet, int>();
                    for (int i = 0; i < selectedObjectsList.Count; i++)
                    {
                        String objectID = selectedObjectsList.ElementAt(i).ToString();
                        // Captured before deletion, since the id no longer resolves afterwards.
                        AttributeSet objectAttributeSet = attMgr.GetAttributeSet(objectID) as AttributeSet;
                        comVisualizationSceneEditor.DeleteObject(objectID);
                        // Removing the id keeps a later paste from reading attributes of an object
                        // that no longer exists.
                        if (SceneEditor.mCopyObjectsList.Contains(objectID))
                        {
                            SceneEditor.mCopyObjectsList.Remove(objectID);
                        }
                        sceneEditorMain.ClearPropertyGrid();
                        dicAttributeSet.Add(objectAttributeSet, Convert.ToInt32(Action.Delete));
                    }
                    selectedObjectsList.Clear();
                    SceneEditor.isCut = false;
                    SceneEditor.isCopy = false;
                    // One undo command at level 1 for the whole selection.
                    AddCommandToUndoStack(1);
                }

                // Paste stays enabled if copied ids that were not deleted remain.
                if (SceneEditor.mCopyObjectsList.Count > 0)
                {
                    sceneEditorCOM.SetPasteState(1);
                }
                else
                {
                    sceneEditorCOM.SetPasteState(0);
                }
                // When this point is reached the selection is empty in both paths, so Cut/Copy
                // ends up disabled.
                if (selectedObjectsList.Count > 0)
                {
                    sceneEditorCOM.SetCutCopyState(1);
                }
                else
                {
                    sceneEditorCOM.SetCutCopyState(0);
                }
            }
            catch (Exception)
            {
            }
        }

        #region Public Methods

        /// <summary>
        /// Converts a zoom factor from the visualization back to a wheel position. It is the
        /// inverse of the mapping in ZoomToLevel. Values below 60 are taken as they are. From 60,
        /// position = ln(val - 40) / 0.05, so 82.52 gives about 75 and 188.41 gives about 100.
        /// </summary>
        public void setZoomFactorWheelPosition(float val)
        {
            // Values from 60 up use the log mapping; below 60 the factor is the wheel position
            // itself.
            if (val >= 60)
            {
                val = (float)(Math.Log(val - 40) / 0.05);
            }
            //before 60 case.
            zoomFactorWheelPosition = val;
        }

        /// <summary>
        /// Must run before copy, cut, paste, delete or selection code, which all call
        /// sceneEditorCOM.
        /// </summary>
        public void setSceneEditorCOMInterface(ISceneEditorCOMVisualization spCOM)
        {
            sceneEditorCOM = spCOM;
        }

        #endregion

        /// <summary>
        /// Toggles a transform mode: choosing the active mode again returns to Selection. E.g. with
        /// Translation active, Ctrl+T switches to Selection; with Rotation active it switches to
        /// Translation.
        /// </summary>
        protected void SetMode(OperationModes modeParameter)
        {
            try
            {
                if (SceneEditor.operationMode == modeParameter)
                {
                    SceneEditor.operationMode = OperationModes.Selection;
                }
                else
                    SceneEditor.operationMode = modeParameter;

                // The manipulator gets the mode as its enum integer value.
                comVisualizationSceneEditor.SetXformManipulator((int)SceneEditor.operationMode);
            }
            catch (Exception)
            {
            }
        }

        // Adds update command when mouse button is released.
        protected void AddUpdateCommand()
        {
            // If MouseDownOperation ran first, the dictionary already holds snapshots taken before
            // the drag, so the pushed command holds both the before and after states.
            AddUpdateCommandAttributeSetToDictionary();
            AddCommandToUndoStack(1);
        }

        /// <summary>
        /// Adds an Update entry for every selected object to the existing dicAttributeSet; the
        /// caller must have created it.
        /// </summary>
        protected void AddUpdateCommandAttributeSetToDictionary()
        {
            for (int i = 0; i < selectedObjectsList.Count; i++)
            {
                AttributeSet objectAttributeSet = attMgr.GetAttributeSet(selectedObjectsList.ElementAt(i).ToString()) as AttributeSet;
                // The entry is built from the set's XML fragment, not from the live set returned
                // by GetAttributeSet.
                objectAttributeSet = attMgr.GetAttributeSetFromFragment(objectAttributeSet.GetAsXmlFragment()) as AttributeSet;

                dicAttributeSet.Add(objectAttributeSet, Convert.ToInt32(Action.Update));
            }
        }

        #region Attribute Manager related methods

        //gets a specific attribute value for given object
        protected Object GetAttribute(String objectId, String attributeType)
        {
            // Returns null rather than throwing when the lookup fails; callers casting the result
            // get null.
            try
            {
                return attMgr.GetAttributeValue(objectId, attributeType);
            }
            catch (Exception)
            {
                return null;
            }
        }

        //Copy the values from copied attribute set to pasted attribute set
        protected void UpdateObjectWhenCopyPaste(AttributeSet attrSetCopied, AttributeSet attrSetNew)
        {
            // For each copied attribute, finds the pasted attribute with the same name and copies
            // its value. internal_id, position and name are skipped, so the new object keeps its
            // own id, its paste location and its name. The nested loop compares every pair, copied
            // count times pasted count.
            try
            {
                IElementAttribute[] copiedAttrs = attrSetCopied.GetAttributes();
                IElementAttribute[] pastedAttrs = attrSetNew.GetAttributes();

                int copiedAttrsLength = copiedAttrs.Length;
                int pastedAttrsLength = pastedAttrs.Length;

                //copy op attributes
                for (int i = 0; i < copiedAttrsLength; i++)
                {
                    for (int j = 0; j < pastedAttrsLength; j++)
                    {
                        if (copiedAttrs[i].Name.Equals(pastedAttrs[j].Name) && !pastedAttrs[j].Name.Equals("internal_id")
                            && !pastedAttrs[j].Name.Equals("position") && !pastedAttrs[j].Name.Equals("name"))
                        {
                            pastedAttrs[j].SetValue(copiedAttrs[i].Value);
                            // Stops at the first match, so each copied attribute is written into
                            // at most one pasted attribute.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion Attribute Manager related methods
                
        /// <summary>
        /// Performs the insert deferred by a right-button drop, using the type chosen in the menu,
        /// then writes that type into the new object's create_as attribute.
        /// </summary>
        protected void SetObjectTypeAsStaticOrMovable(DefaultObjectTypeExtended objectType)
        {
            // Also pushes the insert onto the undo stack before create_as is set.
            InsertDraggedObject(droppedObjectFilePath, viewFlag, objectType);
            IElementAttribute[] elementAttrs = this.draggedObjectAttributeSet.GetAttributes();
            for (int i = 0; i < elementAttrs.Length; i++)
            {
                if (elementAttrs[i].Name.Equals("create_as"))
                {
                    elementAttrs[i].SetValue((int)objectType);
                    break;
                }
            }

            // Re-reads the set for clickedObjectId, which InsertDraggedObject set to the new
            // object.
            draggedObjectAttributeSet = attMgr.GetAttributeSet(clickedObjectId) as AttributeSet;
        }

        /// <summary>
        /// Add to list according to the value of result.
        /// </summary>
        /// <param name="result">Specifies whether to add or remove the object, or -1 to clear the property grid.</param>
        /// <param name="objId">Specifies the name of the object to add or remove from the list.</param>
        protected void AddObjectToList(int result, string objId)
        {
            try
            {
                // A positive result with an id toggles the list: if sceneEditorMain reports the
                // object as not selected it is added, otherwise removed.
                if (result > 0 && objId != String.Empty)
                {
                    comVisualizationSceneEditor.AddSelectedObject(objId);
                    if (!sceneEditorMain.IsObjectSelected(objId))
                    {
                        selectedObjectsList.Add(objId);
                    }
                    else
                    {
                        selectedObjectsList.Remove(objId);
                    }
                }

                // Cut/Copy follows the list: enabled with any entry, disabled when empty.
                if (selectedObjectsList.Count > 0)
                {
                    sceneEditorCOM.SetCutCopyState(1);
                }
                else
                {
                    sceneEditorCOM.SetCutCopyState(0);
                }

                if (result == (int)SelectableSceneObjectType.Nulltype)
                {
                    sceneEditorMain.ClearPropertyGrid();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method checks the transform which is currently enabled so that the right click context menu
        /// can be checked accordingly.
        /// </summary>
        protected void ChangeTransformContextMenu()
        {
            try
            {
                // Checks exactly the item that matches the current mode; any other mode, such as
                // Selection, leaves all three unchecked.
                if (SceneEditor.operationMode == OperationModes.Translation)
                {
                    MnuTranslate.Checked = true;
                    MnuRotate.Checked = false;
                    MnuScale.Checked = false;
                }
                else if (SceneEditor.operationMode == OperationModes.Rotation)
                {
                    MnuTranslate.Checked = false;
                    MnuRotate.Checked = true;
                    MnuScale.Checked = false;
                }
                else if (SceneEditor.operationMode == OperationModes.Scaling)
                {
                    MnuTranslate.Checked = false;
                    MnuRotate.Checked = false;
                    MnuScale.Checked = true;
                }
                else
                {
                    MnuTranslate.Checked = false;
                    MnuRotate.Checked = false;
                    MnuScale.Checked = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Create-as menu handler: inserts the pending drop as static and records that type.
        /// </summary>
        protected void toolStripStatic_MouseUp(object sender, MouseEventArgs e)
        {
            SetObjectTypeAsStaticOrMovable(DefaultObjectTypeExtended.DEFAULT_STATIC);
            this.insertedObjectType = DefaultObjectTypeExtended.DEFAULT_STATIC;
        }

        /// <summary>
        /// Same as the static handler but inserts as movable.
        /// </summary>
        protected void toolStripMovable_MouseUp(object sender, MouseEventArgs e)
        {
            SetObjectTypeAsStaticOrMovable(DefaultObjectTypeExtended.DEFAULT_MOVABLE);
            this.insertedObjectType = DefaultObjectTypeExtended.DEFAULT_MOVABLE;
        }

        /// <summary>
        /// Inserts dropped model files at the pointer into view3d. A left-button drag inserts each
        /// file at once; a right-button drag shows the create-as menu and leaves the insert to the
        /// chosen menu item.
        /// </summary>
        protected void DragAndDropObject(List<string> droppedFiles, int view3d)
        {
            try
            {
                // A null or empty list submits a failure message with an empty argument and stops.
                if (droppedFiles == null || droppedFiles.Count == 0)
                {
                    MessageManager.Instance.Submit(new IDS_COMPONENT_DRAGDROP_FAILED(""));
                    return;
                }
                if (comVisualizationSceneEditor != null)
                {
                    comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                // A drop onto a view with no loaded scene is ignored without a message.
                if (miSceneLoaded > 0)
                {
                    // Resets the selection and the undo batch; each insert below adds to this
                    // dictionary.
                    this.comVisualizationSceneEditor.ClearSelected();
                    this.selectedObjectsList.Clear();
                    dicAttributeSet = new Dictionary<AttributeSet, int>();
                    droppedObjectFilePath = String.Empty;
                    draggedObjectAttributeSet = new AttributeSet();
                    viewFlag = view3d;

                    for (int i = 0; i < droppedFiles.Count; i++)
                    {
                        String filepath = droppedFiles[i];
                        droppedObjectFilePath = filepath;

                        // The extension test is a substring match that only accepts all-lower or
                        // all-upper case, so "car.Dae" is rejected. A rejected file ends the loop,
                        // and files inserted before it stay.
                        if ((!droppedObjectFilePath.Contains(".dae")) &&
                            (!droppedObjectFilePath.Contains(".DAE")) &&
                            (!droppedObjectFilePath.Contains(".wrl")) &&
                            (!droppedObjectFilePath.Contains(".WRL")))
                        {
                            MessageManager.Instance.Submit(new IDS_WARNINGI_REFERENCEDOBJECT_DROP());
                            break;
                        }

                        if (this.comVisualizationSceneEditor != null)
                        {
                            //check for right click
                            if (this.iLibraryBrowser.IsRightMouseButtonClickedOnDrag())
                            {
                                // Files under the customer "Grouped Objects" folder get no menu
                                // and are not inserted on a right-button drop.
                                if (!droppedObjectFilePath.Contains(libraryConfig.CustomerObjectsLocation + "\\Grouped Objects"))
                                {
                                    MnuCreateAsAttribute.Show(this.PointToScreen(new
                                        System.Drawing.Point(mouseXCoordinate, mouseYCoordinate)));
                                }
                            }
                            else
                            {
                                // Expands whichever placeholder the path contains before
                                // inserting.
                                filepath = filepath.Contains(CustomerObjectPath) ? filepath.Replace(CustomerObjectPath, libraryConfig.CustomerObjectsLocation) :
                                                   filepath.Replace(torneTecObjectPath, libraryConfig.torneTecObjectsLocation);
                                InsertDraggedObject(filepath, view3d, DefaultObjectTypeExtended.DEFAULT_GROUP); // 50 is the ID for the group type
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pastes into the view recorded at the last right click rather than a view passed in.
        /// </summary>
        protected void Paste_MouseUp(object sender, MouseEventArgs e)
        {
            PasteObject(viewType);
        }

        protected void Copy_MouseUp(object sender, MouseEventArgs e)
        {
            CopyObject();
        }

        protected void Cut_MouseUp(object sender, MouseEventArgs e)
        {
            CutObject();
        }

        protected void Delete_MouseUp(object sender, MouseEventArgs e)
        {
            DeleteObject();
        }

        /// <summary>
        /// Flips the menu check, tells the toolbar translation only (1,0,0), then lets SetMode
        /// either enter translation or, if it was already active, return to Selection.
        /// </summary>
        protected void Translate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.MnuTranslate.Checked)
                {
                    MnuTranslate.Checked = false;
                }
                else
                {
                    MnuTranslate.Checked = true;
                }
                sceneEditorCOM.UpdateToolbarModes(1, 0, 0);
                SetMode(OperationModes.Translation);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern as translate, with rotation as the only toolbar mode set (0,1,0).
        /// </summary>
        protected void Rotate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.MnuRotate.Checked)
                {
                    MnuRotate.Checked = false;
                }
                else
                {
                    MnuRotate.Checked = true;
                }
                sceneEditorCOM.UpdateToolbarModes(0, 1, 0);
                SetMode(OperationModes.Rotation);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern as translate, with scaling as the only toolbar mode set (0,0,1).
        /// </summary>
        protected void Scaling_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.MnuScale.Checked)
                {
                    MnuScale.Checked = false;
                }
                else
                {
                    MnuScale.Checked = true;
                }
                sceneEditorCOM.UpdateToolbarModes(0, 0, 1);
                SetMode(OperationModes.Scaling);
            }
            catch (Exception)
            {

            }
        }

        protected void zoom10_MouseUp(object sender, MouseEventArgs e)
        {
            ZoomToLevel(0.1f);
        }

        protected void zoom25_MouseUp(object sender, MouseEventArgs e)
        {
            ZoomToLevel(0.25f);
        }

        protected void zoom50_MouseUp(object sender, MouseEventArgs e)
        {
            ZoomToLevel(0.5f);
        }

        protected void zoom75_MouseUp(object sender, MouseEventArgs e)
        {
            ZoomToLevel(0.75f);
        }

        protected void zoom100_MouseUp(object sender, MouseEventArgs e)
        {
            ZoomToLevel(1f);
        }

        /// <summary>
        /// Fit to screen resets the wheel position to 1 without reading the visualization's
        /// resulting zoom factor.
        /// </summary>
        protected void zoomFitScreen_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.zoomFactorWheelPosition = 1;
                this.comVisualizationSceneEditor.OverviewFitToScreen();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Fit to object reads back the resulting factor and converts it to a wheel position, e.g.
        /// a factor of 50 stays 50.
        /// </summary>
        protected void zoomFitObject_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                float val = 0;
                this.comVisualizationSceneEditor.OverviewFitToObject();
                this.comVisualizationSceneEditor.GetZoomFactor(ref val);
                this.setZoomFactorWheelPosition(val);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Converts a fraction to a camera zoom factor around the pointer. Below 60 the percentage
        /// is passed through: 0.5 sends 50. From 60 the factor grows exponentially: 0.75 sends
        /// exp(3.75)+40 ≈ 82.52 and 1 sends ≈ 188.41. At 60 both rules nearly meet, exp(3)+40 ≈
        /// 60.09.
        /// </summary>
        protected void ZoomToLevel(float level)
        {
            try
            {
                zoomFactorWheelPosition = 100 * level;
                float val = zoomFactorWheelPosition;
                if (zoomFactorWheelPosition >= 60)
                {
                    //From 60%, the zoom factor is exp( val * 0.05) + 40
                    val = (float)(Math.Exp(0.05 * zoomFactorWheelPosition) + 40);
                }
                this.comVisualizationSceneEditor.CameraZoom2D(mouseXCoordinate, mouseYCoordinate, val);
            }
            catch (Exception)
            {

            }
        }

        #endregion

        protected void EditOperationThroughShortCutKey(KeyEventArgs e, int view3d)
        {
            // KeyData includes the modifiers, so only the exact combination matches; Ctrl+Shift+C,
            // for example, falls through.
            Keys pressedKey = e.KeyData;
            switch (pressedKey)
            {
                case Keys.C | Keys.Control:
                    this.controlKeyDown = false;
                    CopyObject();
                    break;
                case Keys.Escape:
                    // Escape resets only the manipulator; SceneEditor.operationMode keeps its
                    // value, so SetMode's toggle still compares against the old mode.
                    this.comVisualizationSceneEditor.SetXformManipulator((int)OperationModes.Selection);
                    break;
                case Keys.X | Keys.Control:
                    this.controlKeyDown = false;
                    CutObject();
                    break;
                case Keys.V | Keys.Control:
                    this.controlKeyDown = false;
                    PasteObject(view3d);
                    break;
                case Keys.T | Keys.Control:
                    this.controlKeyDown = false;
                    SetMode(OperationModes.Translation);
                    break;
                case Keys.R | Keys.Control:
                    this.controlKeyDown = false;
                    SetMode(OperationModes.Rotation);
                    break;
                case Keys.L | Keys.Control:
                    this.controlKeyDown = false;
                    SetMode(OperationModes.Scaling);
                    break;
                case Keys.Delete:
                    DeleteObject();
                    break;
                case Keys.Z | Keys.Control:
                    this.controlKeyDown = false;
                    // Undo and redo clear the selection first so no ids of objects changed by the
                    // undo stay selected.
                    this.selectedObjectsList.Clear();
                    this.comVisualizationSceneEditor.ClearSelected();
                    UndoRedo.Undo();
                    break;
                case Keys.Y | Keys.Control:
                    this.controlKeyDown = false;
                    this.selectedObjectsList.Clear();
                    this.comVisualizationSceneEditor.ClearSelected();
                    UndoRedo.Redo();
                    break;
            }
        }

        /// <summary>
        /// Stores the new pointer position and, during a left-button drag, drives the camera or
        /// manipulator. The delta is previous minus current: from (100,50) to (110,45) gives diffx
        /// -10 and diffy 5.
        /// </summary>
        protected void MouseMoveOperation(int xlocation, int ylocation, int view3d)
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > 0)
                {
                    int diffx = mouseXCoordinate - xlocation;
                    int diffy = mouseYCoordinate - ylocation;

                    // Updated before the switch, so XFormManipulatorMove gets the new absolute
                    // position.
                    mouseXCoordinate = xlocation;
                    mouseYCoordinate = ylocation;

                    leftMouseMove = false;

                    if (this.leftMouseButtonPressed)
                    {
                        if (diffx != 0 || diffy != 0)
                        {
                            leftMouseMove = true;
                        }
                    }

                    if (this.leftMouseButtonPressed && leftMouseMove && comVisualizationSceneEditor != null && miSceneLoaded > 0)
                    {
                        flgMouseMove = 1;
                        // The drag behaviour comes from what was hit at mouse-down: type 3 pans
                        // with the deltas, type 4 rotates, a Node moves through the manipulator,
                        // and anything else, including 0 or -1, moves the camera.
                        switch (clickedObjectType)
                        {
                            case 3:   //Overview
                                this.comVisualizationSceneEditor.CameraManipulatorMove(diffx, diffy);
                                break;
                            case 4:
                                // The Y coordinate is flipped against the panel height: with
                                // Height 400, y = 100 is passed as 300.
                                this.comVisualizationSceneEditor.CameraManipulatorRotate(xlocation, this.Height - ylocation, diffx, diffy);
                                break;
                            case (int)SelectableSceneObjectType.Node:
                                this.comVisualizationSceneEditor.XFormManipulatorMove(view3d, mouseXCoordinate, mouseYCoordinate);
                                break;
                            default:
                                this.comVisualizationSceneEditor.CameraMove(view3d, diffx, diffy);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clearing the button flags stops a drag from continuing if the pointer comes back with
        /// the button released.
        /// </summary>
        protected void MouseLeaveOperation()
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > 0)
                {
                    leftMouseMove = false;
                    this.rightMouseButtonPressed = false;
                    this.leftMouseButtonPressed = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes focus on enter so the keyboard shortcuts reach this view, and clears any stale
        /// button state.
        /// </summary>
        protected void MouseEnterOperation()
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > 0)
                {
                    this.Focus();
                    leftMouseMove = false;
                    this.rightMouseButtonPressed = false;
                    this.leftMouseButtonPressed = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only drags carrying a List&lt;string&gt; are accepted, as a copy; other data shows
        /// no-drop.
        /// </summary>
        protected void DragEnterOperation(DragEventArgs e)
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > 0)
                {
                    this.Focus();
                    if (e.Data.GetDataPresent(typeof(List<System.String>)))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resizes the visualization only while edit mode is enabled and a scene is loaded.
        /// </summary>
        protected void ResizeOperation(int view3d)
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > 0 && SceneEditor.editModeEnabled)
                {
                    this.comVisualizationSceneEditor.ResizeView(view3d, this.Width, this.Height);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Drag events give screen coordinates; converting them to client coordinates makes the
        /// drop insert exactly under the pointer.
        /// </summary>
        protected void DragOverOperation(DragEventArgs e)
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                if (miSceneLoaded > 0)
                {
                    this.Focus();
                    System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
                    p = this.PointToClient(p);
                    mouseXCoordinate = p.X;
                    mouseYCoordinate = p.Y;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Right click shows the edit menu and then sets its items: Cut, Copy and Delete need a
        /// selection, Paste needs copied ids, and Zoom needs edit mode on the 2D view.
        /// </summary>
        protected void MouseClickOperation(MouseEventArgs e, int view3d)
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                // To implement context menu operations
                if (miSceneLoaded > 0 && e.Button == MouseButtons.Right)
                {
                    MnuEditOperations.Show(this.PointToScreen(new
                        System.Drawing.Point(e.X, e.Y)));
                    ChangeTransformContextMenu();

                    this.MnuZoom.Enabled = false;
                    if (selectedObjectsList.Count > 0)
                    {
                        MnuCut.Enabled = true;
                        MnuCopy.Enabled = true;
                        MnuDelete.Enabled = true;
                        // Set here but overwritten below by the copy-list check, so Paste depends
                        // on copied ids, not on the selection.
                        MnuPaste.Enabled = false;
                    }
                    else
                    {
                        MnuCut.Enabled = false;
                        MnuCopy.Enabled = false;
                        MnuDelete.Enabled = false;
                        MnuPaste.Enabled = false;
                    }
                    if (SceneEditor.editModeEnabled && view3d == (int)ViewName.View2D)
                    {
                        MnuZoom.Enabled = true;
                    }
                    if (SceneEditor.mCopyObjectsList.Count > 0)
                    {
                        MnuPaste.Enabled = true;
                    }
                    else
                    {
                        MnuPaste.Enabled = false;
                    }
                    rightMouseButtonPressed = true;
                    // Recorded so the Paste menu item knows which view to paste into.
                    viewType = view3d;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On a left press, asks the visualization what lies under the pointer and records its id
        /// and type for the next mouse moves. Hitting a Node starts the manipulator and snapshots
        /// the selection for the update command.
        /// </summary>
        protected void MouseDownOperation(MouseEventArgs e, int view3d)
        {
            try
            {
                if (this.comVisualizationSceneEditor != null)
                {
                    this.comVisualizationSceneEditor.IsSceneLoaded(ref miSceneLoaded);
                }
                // Left button down.
                if (miSceneLoaded > 0 && e.Button == MouseButtons.Left)
                {
                    int type = 0;
                    // Mouse left down is true.
                    leftMouseButtonPressed = true;
                    string objId = String.Empty;

                    if (this.comVisualizationSceneEditor != null)
                    {
                        // Queries at the stored pointer position from the last move or drag-over,
                        // not at e.X/e.Y.
                        this.comVisualizationSceneEditor.QueryObject(view3d, mouseXCoordinate, mouseYCoordinate, ref type, ref objId);
                        clickedObjectId = objId;

                        if (type == (int)SelectableSceneObjectType.Node)
                        {
                            this.comVisualizationSceneEditor.LButtonDown(view3d, e.X, e.Y);
                            // A new batch is started here so the pre-drag snapshots come first in
                            // the later update command.
                            dicAttributeSet = new Dictionary<AttributeSet, int>();
                            AddUpdateCommandAttributeSetToDictionary();
                        }
                    }
                    // Stored even when nothing is hit, so the next drag falls to the default
                    // camera move.
                    clickedObjectType = type;
                }
            }
            catch (Exception)
            {
            }
        }

        #region Private Methods
        
        /// <summary>
        /// Inserts at the pointer, selects the new object, enables Cut/Copy and pushes an insert
        /// command at level 1. dicAttributeSet must already exist; DragAndDropObject creates it.
        /// </summary>
        private void InsertDraggedObject(String filepath, int view3d, DefaultObjectTypeExtended ObjectType)
        {
            string pNewObjId = string.Empty;
            comVisualizationSceneEditor.InsertObject(filepath,
                        mouseXCoordinate, mouseYCoordinate, view3d,
                         (int)ObjectType, ref pNewObjId);
            comVisualizationSceneEditor.AddSelectedObject(pNewObjId);
            selectedObjectsList.Add(pNewObjId);
            sceneEditorCOM.SetCutCopyState(1);

            draggedObjectAttributeSet = attMgr.GetAttributeSet(pNewObjId) as AttributeSet;

            clickedObjectId = pNewObjId;

            dicAttributeSet.Add(draggedObjectAttributeSet, Convert.ToInt32(Action.Insert));
            AddCommandToUndoStack(1);
        }
        
        /// <summary>
        /// Pushes the current batch at the given level; clearing the redo stack means any new
        /// action ends the chance to redo earlier undos.
        /// </summary>
        private void AddCommandToUndoStack(int undoLevel)
        {
            UndoRedo.AddCommand(dicAttributeSet, undoLevel);
            // Each insert and update should clear the Redo list
            UndoRedo.stckRedoCommands.Clear();
        }

        #endregion Private Methods

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseView));
            this.MnuCreateAsAttribute = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMnuStatic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMnuMovable = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuEditOperations = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuScale = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom10 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom75 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomFitScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomFitObject = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuCreateAsAttribute.SuspendLayout();
            this.MnuEditOperations.SuspendLayout();
            this.SuspendLayout();
            // 
            // MnuCreateAsAttribute
            // 
            this.MnuCreateAsAttribute.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMnuStatic,
            this.toolStripMnuMovable});
            this.MnuCreateAsAttribute.Name = "contMnuCreateAsAttribute";
            this.MnuCreateAsAttribute.Size = new System.Drawing.Size(174, 48);
            // 
            // toolStripMnuStatic
            // 
            this.toolStripMnuStatic.Name = "toolStripMnuStatic";
            this.toolStripMnuStatic.Size = new System.Drawing.Size(173, 22);
            this.toolStripMnuStatic.Text = "Create As Static";
            this.toolStripMnuStatic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripStatic_MouseUp);
            // 
            // toolStripMnuMovable
            // 
            this.toolStripMnuMovable.Name = "toolStripMnuMovable";
            this.toolStripMnuMovable.Size = new System.Drawing.Size(173, 22);
            this.toolStripMnuMovable.Text = "Create As Movable";
            this.toolStripMnuMovable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripMovable_MouseUp);
            // 
            // MnuEditOperations
            // 
            this.MnuEditOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuCut,
            this.MnuCopy,
            this.MnuPaste,
            this.MnuDelete,
            this.MnuTranslate,
            this.MnuRotate,
            this.MnuScale,
            this.MnuZoom});
            this.MnuEditOperations.Name = "EditOperations";
            this.MnuEditOperations.Size = new System.Drawing.Size(123, 180);
            // 
            // MnuCut
            // 
            this.MnuCut.Image = ((System.Drawing.Image)(resources.GetObject("MnuCut.Image")));
            this.MnuCut.Name = "MnuCut";
            this.MnuCut.Size = new System.Drawing.Size(122, 22);
            this.MnuCut.Text = "Cut";
            this.MnuCut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Cut_MouseUp);
            // 
            // MnuCopy
            // 
            this.MnuCopy.Image = ((System.Drawing.Image)(resources.GetObject("MnuCopy.Image")));
            this.MnuCopy.Name = "MnuCopy";
            this.MnuCopy.Size = new System.Drawing.Size(122, 22);
            this.MnuCopy.Text = "Copy";
            this.MnuCopy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Copy_MouseUp);
            // 
            // MnuPaste
            // 
            this.MnuPaste.Image = ((System.Drawing.Image)(resources.GetObject("MnuPaste.Image")));
            this.MnuPaste.Name = "MnuPaste";
            this.MnuPaste.Size = new System.Drawing.Size(122, 22);
            this.MnuPaste.Text = "Paste";
            this.MnuPaste.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Paste_MouseUp);
            // 
            // MnuDelete
            // 
            this.MnuDelete.Image = ((System.Drawing.Image)(resources.GetObject("MnuDelete.Image")));
            this.MnuDelete.Name = "MnuDelete";
            this.MnuDelete.Size = new System.Drawing.Size(122, 22);
            this.MnuDelete.Text = "Delete";
            this.MnuDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Delete_MouseUp);
            // 
            // MnuTranslate
            // 
            this.MnuTranslate.Image = ((System.Drawing.Image)(resources.GetObject("MnuTranslate.Image")));
            this.MnuTranslate.Name = "MnuTranslate";
            this.MnuTranslate.Size = new System.Drawing.Size(122, 22);
            this.MnuTranslate.Text = "Translate";
            this.MnuTranslate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Translate_MouseUp);
            
            // 
            // MnuRotate
            // 
            this.MnuRotate.Image = ((System.Drawing.Image)(resources.GetObject("MnuRotate.Image")));
            this.MnuRotate.Name = "MnuRotate";
            this.MnuRotate.Size = new System.Drawing.Size(122, 22);
            this.MnuRotate.Text = "Rotate";
            this.MnuRotate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Rotate_MouseUp);
            // 
            // MnuScale
            // 
            this.MnuScale.Image = ((System.Drawing.Image)(resources.GetObject("MnuScale.Image")));
            this.MnuScale.Name = "MnuScale";
            this.MnuScale.Size = new System.Drawing.Size(122, 22);
            this.MnuScale.Text = "Scaling";
            this.MnuScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Scaling_MouseUp);
            // 
            // MnuZoom
            // 
            this.MnuZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoom10,
            this.zoom25,
            this.zoom50,
            this.zoom75,
            this.zoom100,
            this.zoomFitScreen,
            this.zoomFitObject});
            this.MnuZoom.Name = "MnuZoom";
            this.MnuZoom.Size = new System.Drawing.Size(122, 22);
            this.MnuZoom.Text = "Zoom";
            this.MnuZoom.Visible = true;
            // 
            // zoom10
            // 
            this.zoom10.Name = "zoom10";
            this.zoom10.Size = new System.Drawing.Size(142, 22);
            this.zoom10.Text = "10%";
            this.zoom10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoom10_MouseUp);
            // 
            // zoom25
            // 
            this.zoom25.Name = "zoom25";
            this.zoom25.Size = new System.Drawing.Size(142, 22);
            this.zoom25.Text = "25%";
            this.zoom25.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoom25_MouseUp);
            // 
            // zoom50
            // 
            this.zoom50.Name = "zoom50";
            this.zoom50.Size = new System.Drawing.Size(142, 22);
            this.zoom50.Text = "50%";
            this.zoom50.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoom50_MouseUp);
            // 
            // zoom75
            // 
            this.zoom75.Name = "zoom75";
            this.zoom75.Size = new System.Drawing.Size(142, 22);
            this.zoom75.Text = "75%";
            this.zoom75.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoom75_MouseUp);
            // 
            // zoom100
            // 
            this.zoom100.Name = "zoom100";
            this.zoom100.Size = new System.Drawing.Size(142, 22);
            this.zoom100.Text = "100%";
            this.zoom100.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoom100_MouseUp);
            // 
            // zoomFitScreen
            // 
            this.zoomFitScreen.Image = ((System.Drawing.Image)(resources.GetObject("zoomFitScreen.Image")));
            this.zoomFitScreen.Name = "zoomFitScreen";
            this.zoomFitScreen.Size = new System.Drawing.Size(142, 22);
            this.zoomFitScreen.Text = "Fit To Scene";
            this.zoomFitScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoomFitScreen_MouseUp);
            // 
            // zoomFitObject
            // 
            this.zoomFitObject.Image = ((System.Drawing.Image)(resources.GetObject("zoomFitObject.Image")));
            this.zoomFitObject.Name = "zoomFitObject";
            this.zoomFitObject.Size = new System.Drawing.Size(142, 22);
            this.zoomFitObject.Text = "Fit To Object";
            this.zoomFitObject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zoomFitObject_MouseUp);
            this.MnuCreateAsAttribute.ResumeLayout(false);
            this.MnuEditOperations.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion 
    }
}
