using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using torneTec.AttributeManagement;
using torneTec.LibraryBrowser;
using torneTec.Common.ServiceProvider;
using torneTec.XDeskFrameLib2;
using System.Reflection;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using torneTec.Common.MessageHandler;
using torneTec.MotionDesk.SceneEditor.Resource;
using torneTec.MotionDesk.SceneEditor.Views;
using System.Diagnostics;

/// <summary>
/// This global ToolID has the same name and values as the COM-visible ToolID in the SceneEditor
/// namespace; code inside that namespace uses the nested one, so the two must be kept in step.
/// </summary>
public enum ToolID : byte
{
    /// <summary>
    /// The transform for translation enabled
    /// </summary>
    Translate = 1,

    /// <summary>
    /// The transform for rotation enabled
    /// </summary>
    Rotate = 2,

    /// <summary>
    /// The transform for scaling enabled
    /// </summary>
    Scale = 3,

    /// <summary>
    /// The cut operation id
    /// </summary>
    Cut = 4,

    /// <summary>
    /// The copy operation id
    /// </summary>
    Copy = 5,

    /// <summary>
    /// The paste operation id
    /// </summary>
    Paste = 6,

    /// <summary>
    /// The delete operation id
    /// </summary>
    Delete = 7
}

namespace torneTec.MotionDesk.SceneEditor
{
    #region Enumerations

    /// <summary>
    /// Enum Id's for the Scene Editor Operations
    /// </summary>
    [ComVisible(true)]
    public enum OperationModes
    {
        /// <summary>
        /// mode with no access to the transform controls
        /// </summary>
        Selection = 0,

        /// <summary>
        /// Transform controls in translation mode
        /// </summary>
        Translation = 1,

        /// <summary>
        /// Transfrom controls in rotation mode
        /// </summary>
        Rotation = 2,

        /// <summary>
        /// Transform controls in scaling mode
        /// </summary>
        Scaling = 3
    }

    /// <summary>
    /// The operation performed on an object
    /// </summary>
    public enum Action
    {
        /// <summary>
        /// Action Insert.
        /// </summary>
        Insert = 1,
        /// <summary>
        /// Action Delete.
        /// </summary>
        Delete = 2,
        /// <summary>
        /// Action Update.
        /// </summary>
        Update = 3
    }

    /// <summary>
    /// The renderer's views, as passed in its view3d arguments.
    /// </summary>
    public enum ViewName
    {
        /// <summary>
        /// The 2D overview.
        /// </summary>
        View2D = 0,
        /// <summary>
        /// The 3D view.
        /// </summary>
        View3D = 1
    }

    /// <summary>
    /// Scene load state reported by the renderer.
    /// </summary>
    public enum SceneLoaded
    {
        /// <summary>
        /// No scene is loaded.
        /// </summary>
        No = 0
    }

    /// <summary>
    /// Values of the mouse move flag of the views.
    /// </summary>
    public enum MouseMoveStatus
    {
        /// <summary>
        /// The mouse was not dragged.
        /// </summary>
        False = 0
    }

    /// <summary>
    /// Hit types returned by the renderer's QueryObject.
    /// </summary>
    public enum SelectableSceneObjectType
    {
        /// <summary>
        /// Nothing was hit.
        /// </summary>
        Nulltype = -1,
        /// <summary>
        /// The transform manipulator of a selected node was hit.
        /// </summary>
        Node = 5
    }

    /// <summary>
    /// Kinds of scene object a hit in the 2D view can give.
    /// </summary>
    public enum ObjectTypes
    {
        /// <summary>
        /// No object.
        /// </summary>
        NotAnObject = 0,
        /// <summary>
        /// A node.
        /// </summary>
        Node = 1,
        /// <summary>
        /// A marker.
        /// </summary>
        Marker = 2
    }

    /// <summary>
    /// Undo levels of the operations the host reports to the editor.
    /// </summary>
    public enum SceneEditorOpeartions
    {
        /// <summary>
        /// A delete made by the host, undone on its own.
        /// </summary>
        Delete = 1
    }

    /// <summary>
    /// Defines an interface for the commands to perform respective operations.
    /// </summary>
    internal interface ICommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        void Execute();
        /// <summary>
        /// Un executes the command.
        /// </summary>
        void UnExecute();
        /// <summary>
        /// Gets the Undo Level.
        /// </summary>
        /// <returns></returns>
        int GetLevel();
        /// <summary>
        /// Gets or sets the command attribute sets.
        /// </summary>
        /// <value>The command attribute sets.</value>
        Dictionary<AttributeSet, int> dicCommandAttributeSet { get; set; }
    }

    #endregion

    /// <summary>
    /// class to store undo redo commands.
    /// </summary>
    internal class UndoRedo
    {

        #region Fields

        /// <summary>
        /// Stored file paths carry these placeholders instead of the library roots, and the
        /// placeholders are replaced with the local library locations when an object is inserted
        /// again.
        /// </summary>
        const string CustomerObjectPath = "%Customer_Objects%";
        /// <summary>
        /// A path that does not contain the customer placeholder is always resolved against this
        /// one, even if it contains neither.
        /// </summary>
        const string torneTecObjectPath = "%dSPACE_Objects%";

        /// <summary>
        /// This stack holds Undo commands
        /// </summary>
        internal static Stack<ICommand> stckUndoCommands = new Stack<ICommand>();
        /// <summary>
        /// This stack holds redo commands.
        /// </summary>
        internal static Stack<ICommand> stckRedoCommands = new Stack<ICommand>();

        #endregion

        #region Methods


        /// <summary>
        /// Redoes this instance.
        /// </summary>
        internal static void Redo()
        {
            // Any exception stops the redo partway, which can leave part of a multi-command group
            // on each stack.
            try
            {
                // The top command's level sets how many commands are redone together as one group.
                ICommand objCommand = null;

                //check the count of the Redo Command Stack
                if (stckRedoCommands.Count != 0)
                {
                    //Acquire the object from Stack
                    objCommand = stckRedoCommands.Peek();

                    //Get the level for the command
                    int intLevel = objCommand.GetLevel();

                    //Iterate through the code for loop, untill the required level is reached for executing the commands
                    for (int i = 0; i < intLevel; i++)
                    {
                        //Acquire the first command from Redo stack
                        objCommand = stckRedoCommands.Peek();

                        //Executes the Redo Operation
                        objCommand.Execute();

                        //Update the redo stack by removing the executed commands
                        stckRedoCommands.Pop();

                        //Update the Undo Stack by adding the reverted commands
                        stckUndoCommands.Push(objCommand);
                    }
                }
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Undoes this instance.
        /// </summary>
        internal static void Undo()
        {
            // As in Redo, any exception leaves the group partly undone.
            try
            {
                // All commands of one group are assumed to be adjacent at the top of the stack and
                // to share the top command's level.
                ICommand objCommand = null;
                // A fresh SceneEditor is created only to clear the property grid after each undone
                // command.
                SceneEditor objSceneEditor = new SceneEditor();

                //check the count of the Undo Command Stack
                if (stckUndoCommands.Count != 0)
                {
                    //Acquire the object from Stack
                    objCommand = stckUndoCommands.Peek();

                    //Get the level for the command
                    int intLevel = objCommand.GetLevel();

                    //Iterate through the code for loop, untill the required level is reached for executing the commands
                    for (int i = 0; i < intLevel; i++)
                    {
                        //Acquire the first command from Undo stack
                        objCommand = stckUndoCommands.Peek();

                        //Executes the Undo Operation
                        objCommand.UnExecute();

                        //Update the Undo stack by removing the executed commands
                        stckUndoCommands.Pop();

                        //Update the Redo Stack by adding the reverted commands
                        stckRedoCommands.Push(objCommand);

                        //Call the ClearPropertyGrid Method 
                        objSceneEditor.ClearPropertyGrid();
                    }
                }

            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }


        /// <summary>
        /// Determines whether this instance Can Undo.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can undo; otherwise, <c>false</c>.
        /// </returns>
        internal static bool CanUndo()
        {
            //check if status count of undo stack is greater than 0
            if (stckUndoCommands.Count > 0)
            {
                //if undo is available, return true
                return true;
            }
            else
            {
                //if undo not available, return false.
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance Can Redo.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can redo; otherwise, <c>false</c>.
        /// </returns>
        internal static bool CanRedo()
        {
            //check if status count of redo stack is greater than 0
            if (stckRedoCommands.Count > 0)
            {
                //if redo is available, return true
                return true;
            }
            else
            {
                //if redo not available, return false.
                return false;
            }
        }


        /// <summary>
        /// Method for updating attribute values onto attribute set of an object
        /// </summary>
        /// <param name="attrSetCopied"></param>
        /// <param name="attrSetNew"></param>
        internal static void UpdateObject(AttributeSet attrSetCopied, AttributeSet attrSetNew)
        {
            // Missing attributes or a null set throw here and are swallowed, which leaves the
            // target partly updated.
            try
            {
                //Acquire all the attributes from attribute sets.
                IElementAttribute[] ArrayElementAttributesCopied = attrSetCopied.GetAttributes();
                // The new set is the target; its values are overwritten from the copied set.
                IElementAttribute[] ArrayElementAttributesNew = attrSetNew.GetAttributes();

                //get attribute count
                int Count_Copied = ArrayElementAttributesCopied.Length;
                // For each copied attribute, the first new attribute with the same name takes its
                // value.
                int Count_New = ArrayElementAttributesNew.Length;

                //Iterate through the loop for updating attribute values one by one.
                for (int k = 0; k < Count_Copied; k++)
                {
                    // Each copied attribute is matched by name against all new attributes, so the
                    // cost is copied × new.
                    for (int j = 0; j < Count_New; j++)
                    {
                        //These conditions are set for not updating attributes which user need not to update.
                        if (ArrayElementAttributesCopied[k].Name.Equals(ArrayElementAttributesNew[j].Name) && (!ArrayElementAttributesNew[j].Name.Equals(("internal_id"))))
                        {
                            // internal_id is never copied, so the newly inserted object keeps the
                            // id it was given by the scene.
                            ArrayElementAttributesNew[j].SetValue(ArrayElementAttributesCopied[k].Value);
                            // Only the first attribute with a matching name is updated.
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Method to add commands to the Undo Stack.
        /// </summary>
        /// <param name="dicAttributeSet">This dictionary consists of AttributeSet and OperationPerformed.</param>
        /// <param name="undoLevel">Undo Level for Executing the Undo commands.</param>
        internal static void AddCommand(Dictionary<AttributeSet, int> dicAttributeSet, int undoLevel)
        {
            // Each call pushes one command; undo groups are formed by pushing several commands
            // that share the same undoLevel.
            try
            {
                //check for the Dictionary list if it has some commands to execute
                if (dicAttributeSet.Count > 0)
                {
                    // The first entry's value decides the command type for the whole dictionary,
                    // so all entries in one call should carry the same action.
                    ICommand objCommand = null;

                    //Get the operation performed
                    var operationPerformed = dicAttributeSet.ElementAt(0).Value;

                    //Create the command matching the operation performed
                    if (operationPerformed.Equals(Convert.ToInt32(Action.Insert)))
                    {
                        //Create UndoRedoCommand instance for inserting the object.
                        objCommand = new InsertCommand(dicAttributeSet, undoLevel);
                    }
                    else if (operationPerformed.Equals(Convert.ToInt32(Action.Delete)))
                    {
                        //Create UndoRedoCommand instance for deleting the object.
                        objCommand = new DeleteCommand(dicAttributeSet, undoLevel);
                    }
                    else if (operationPerformed.Equals(Convert.ToInt32(Action.Update)))
                    {
                        //Create UndoRedoCommand instance for updating the object
                        objCommand = new UpdateCommand(dicAttributeSet, undoLevel);
                    }
                    //add the commands to the stack
                    stckUndoCommands.Push(objCommand);
                }

                // Check if Undo Commands counts are greater than 10 
                // If so reduces 10, since only 10 Commands are Undone by the user
                if (stckUndoCommands.Count > 10)
                {
                    //Holds all the commands in Undo command stack for 
                    //Updating commands are ReArranged in order to perform Undo Operation
                    Stack<ICommand> stckTempUndoCommands = new Stack<ICommand>();

                    // Only whole groups are kept, so no group is cut in two: from the top, each
                    // group is as many commands as its top command's level.
                    int keptCommands = 0;
                    while (keptCommands + stckUndoCommands.ElementAt(keptCommands).GetLevel() <= 10)
                    {
                        keptCommands = keptCommands + stckUndoCommands.ElementAt(keptCommands).GetLevel();
                    }

                    //Rearranging the Command Order in Undo stack
                    for (int i = keptCommands - 1; i >= 0; i--)
                    {
                        // ElementAt(0) is the top of the stack, so pushing the kept indexes down
                        // to 0 rebuilds the stack with the newest commands in their original
                        // order, and the oldest ones are dropped.
                        stckTempUndoCommands.Push(stckUndoCommands.ElementAt(i));
                    }

                    //Clearing the Undo Stack Values
                    stckUndoCommands.Clear();

                    //Set Undo Stack with updated commands
                    stckUndoCommands = stckTempUndoCommands;
                }
            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Updating the internal id's while inserting object onto scene editor.
        /// </summary>
        /// <param name="newObjectId">The new object id of inserted object.</param>
        /// <param name="objectId">The object id of deleted object.</param>
        internal static void UpdatingUndoRedoStackWhenInserting(string newObjectId, string objectId)
        {
            // The first exception stops the id update for the remaining commands.
            try
            {
                //Checking for undo stack update the internal id of inserted object in place of deleted object
                foreach (ICommand cmd in stckUndoCommands)
                {
                    // Undo history can still refer to the old id of an object that was deleted and
                    // then inserted again, so that id is rewritten to the new one.
                    UpdatingObjectIdToDictionary(newObjectId, objectId, cmd);
                }

                //Checking for redo stack update the internal id of inserted object in place of deleted object
                foreach (ICommand cmd in stckRedoCommands)
                {
                    // Redo history is updated as well, so a later redo acts on the object that now
                    // exists in the scene.
                    UpdatingObjectIdToDictionary(newObjectId, objectId, cmd);
                }

            }
            catch (Exception)
            {
                //Exceptions are ignored
            }
        }

        /// <summary>
        /// Methods for updating the internal id while inserting object
        /// </summary>
        /// <param name="newObjectId">The new object id.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="cmd">The cmd.</param>
        private static void UpdatingObjectIdToDictionary(string newObjectId, string objectId, ICommand cmd)
        {
            // The key's attributes are changed in place; the dictionary itself is not modified, so
            // the enumeration stays valid.
            foreach (KeyValuePair<AttributeSet, int> cmdVal in cmd.dicCommandAttributeSet)
            {
                // This assumes every stored set has an internal_id with a non-null value,
                // otherwise it throws.
                if (cmdVal.Key.GetAttribute("internal_id").Value.ToString().Equals(objectId))
                {
                    // Every set that has the old id is switched to the new one, so all commands in
                    // the history follow the same object.
                    cmdVal.Key.GetAttribute("internal_id").SetValue(newObjectId);
                }
            }
        }

        /// <summary>
        /// Method for inserting object
        /// </summary>
        /// <param name="attrSet">AttributeSet of current clicked object</param>
        /// <param name="attMgr">The attribute manager.</param>
        internal static void InsertingObjectWhenUndoRedoOperation(AttributeSet attrSet, IAttributeManager attMgr)
        {
            // A new provider is created on each call to read the current library locations.
            torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider objTempLibrayConfigProvider = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();
            //Acquire the URL from attribute set
            String objectId = (String)attrSet.GetAttribute("internal_id").Value;
            // InsertObject fills this in with the id the scene assigns to the new object.
            string insertedObjectId = string.Empty;
            // The stored path may contain a library placeholder that must be resolved before the
            // object is inserted.
            String filePath = (String)attrSet.GetAttribute("file_path").Value;
            // The create-as value is passed to the scene as an int.
            DefaultObjectTypeExtended objType = (DefaultObjectTypeExtended)attrSet.GetAttribute("create_as").Value;

            // Resolve local path to object
            filePath = filePath.Contains(CustomerObjectPath) ?
                filePath.Replace(CustomerObjectPath, objTempLibrayConfigProvider.CustomerObjectsLocation) :
                filePath.Replace(torneTecObjectPath, objTempLibrayConfigProvider.torneTecObjectsLocation);

            // The object is inserted at 0,0 with view3d 0; its position and other attributes are
            // restored afterwards by UpdateObject.
            SceneEditor.stcomVisualizationSceneEditor.InsertObject(filePath, 0, 0, 0, (int)objType, ref insertedObjectId);
            //Get the AttributeSet from Attribut Manager
            AttributeSet newAttrSet = attMgr.GetAttributeSet(insertedObjectId) as AttributeSet;
            // Update the Attribute Values
            UpdateObject(attrSet, newAttrSet);
            // The history is rewritten last, after the new object exists and has its attribute
            // values.
            UpdatingUndoRedoStackWhenInserting(insertedObjectId, objectId);
        }

        /// <summary>
        /// Method for deleting object
        /// </summary>
        /// <param name="attrSet">attribute set.</param>
        internal static void DeletingObjectWhenUndoRedoOperation(AttributeSet attrSet)
        {
            // The object is identified only by its internal_id, so any id rewriting done after
            // earlier inserts must already be applied.
            String objectId = (String)attrSet.GetAttribute("internal_id").Value;

            // The static COM editor field must have been set before any undo or redo is run.
            SceneEditor.stcomVisualizationSceneEditor.DeleteObject(objectId);
            // As after any other delete, the id leaves the clipboard, so a paste never reads it.
            SceneEditor.mCopyObjectsList.Remove(objectId);
        }
        #endregion

    }


    /// <summary>
    /// Ids of the tools of the scene editor toolbar.
    /// </summary>
    [ComVisible(true)]
    public enum ToolID : byte
    {
        /// <summary>
        /// The transform for translation enabled
        /// </summary>
        Translate = 1,

        /// <summary>
        /// The transform for rotation enabled
        /// </summary>
        Rotate = 2,

        /// <summary>
        /// The transform for scaling enabled
        /// </summary>
        Scale = 3,

        /// <summary>
        /// The cut operation id
        /// </summary>
        Cut = 4,

        /// <summary>
        /// The copy operation id
        /// </summary>
        Copy = 5,

        /// <summary>
        /// The paste operation id
        /// </summary>
        Paste = 6,

        /// <summary>
        /// The delete operation id
        /// </summary>
        Delete = 7
    }

    /// <summary>
    /// Native window methods.
    /// </summary>
    internal static class Win32Methods
    {
        /// <summary>
        /// Changes the parent window of the given child window.
        /// </summary>
        /// <param name="hWndChild">Handle of the child window.</param>
        /// <param name="hWndNewParent">Handle of the new parent window.</param>
        /// <returns>Handle of the previous parent window.</returns>
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
    }
}

namespace torneTec.MotionDesk.SceneEditor.Interfaces
{
    /// <summary>
    /// IInteropbase of SceneEditor
    /// </summary>
    [Guid("BE2F7429-201E-4381-BDF7-5AD0A5302BDC")]
    [ComVisible(true)]
    public interface IInteropBase
    {
        /// <summary>
        /// Intialize is used for Initializing the XDeskFrame Lib2
        /// </summary>
        /// <param name="application">XDeskFrame application.</param>
        void Initialize(_Application application);

        /// <summary>
        /// Uninitialize is used free the reference and unsubscribe the events
        /// </summary>
        void Uninitialize();

        /// <summary>
        /// method to set the parent window as the scene editor view 
        /// </summary>
        /// <param name="parentWindow"></param>
        void ShowSceneEditor([In][MarshalAs(UnmanagedType.I4)] int parentWindow);

        /// <summary>
        /// method to set the parent window as the 2d view window.
        /// </summary>
        /// <param name="parentWindow"></param>
        void ShowSceneEditor2DView([In][MarshalAs(UnmanagedType.I4)] int parentWindow);

        /// <summary>
        /// method to set window size when command is started
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        void SetWindowSize([In][MarshalAs(UnmanagedType.I4)] int width, [In][MarshalAs(UnmanagedType.I4)] int height);

        /// <summary>
        /// method to set 2d view window when command is started
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        void Set2DViewWindowSize([In][MarshalAs(UnmanagedType.I4)] int width, [In][MarshalAs(UnmanagedType.I4)] int height);

        /// <summary>
        /// Activates the 2D editor view.
        /// </summary>
        void ActivateEditor2DView();
    }

    /// <summary>
    /// Interface between Xdeskframelib2 and Scene Editor's COM. 
    /// The interface provides methods for manupilating the scene editors, COM Actions through the Xdeskframelib2
    /// </summary>
    [Guid("EAE61D3C-7B66-4BFD-A456-54532FE3023A")]
    [ComVisible(true)]
    public interface IInteropMenu
    {
        #region Methods

        /// <summary>
        /// Method to setup the scene editor environment .
        /// </summary>
        void OnTest();

        /// <summary>
        /// method to set the update the status of the scene editor to enable or disable the editor based on the scene load in 
        /// the editor.Returns a boolean value.
        /// </summary>
        /// <returns></returns>
        bool OnUpdateTest();

        /// <summary>
        /// method for updating the editor mode
        /// </summary>
        void OnMessage();

        /// <summary>
        /// method to set the update the status of the scene editor to enable or disable the editor based on the scene load in 
        /// the editor.Returns a boolean value.
        /// </summary>
        /// <returns></returns>
        bool OnUpdateMessage();

        /// <summary>
        /// method for initialising the 2dview.
        /// </summary>
        void On2DViewMessage();

        /// <summary>
        /// method to set the update the status of the 2dview based on the scene load in the editor.Returns a boolean value.
        /// </summary>
        /// <returns></returns>
        bool On2DViewUpdateMessage();

        /// <summary>
        /// method is used for notifying the tool is enabled in COM Wrapper for Scene Editor.
        /// </summary>
        /// <param name="toolButtonID">The id of the tool button</param>
        void OnEnableTool([In][MarshalAs(UnmanagedType.I1)] ToolID toolButtonID);

        /// <summary>
        /// Method for disabling the Tool block in COM Wrapper scene editors
        /// </summary>
        /// <param name="toolButtonID">The id of the tool button</param>
        void OnDisableTool([In][MarshalAs(UnmanagedType.I1)] ToolID toolButtonID);

        /// <summary>
        /// Method for setting the scene editor mode to enable/disable
        /// </summary>
        /// <param name="enable">Setting mode as true or false </param>
        void SetEditMode([In][MarshalAs(UnmanagedType.I1)] bool enable);

        /// <summary>
        /// Method for getting scene editor edit mode
        /// </summary>
        /// <returns>Boolean value</returns>
        bool GetEditMode();

        /// <summary>
        /// method for finding scenes are loaded or not 
        /// </summary>
        /// <param name="miLoad">Scene Load Status or the Scene Count in Editor</param>
        void IsSceneLoaded([In][MarshalAs(UnmanagedType.I4)] ref int miLoad);

        /// <summary>
        /// method to fit the entire scene to the working area.
        /// </summary>
        void FitToScene();

        /// <summary>
        /// method to fit the selected object area.
        /// </summary>
        void FitToObject();

        /// <summary>
        /// method for checking undo operation in the uses command stack is possible or not 
        /// this is for  enabling or disabling the undo button.
        /// </summary>
        /// <returns></returns>
        bool CanUndo();

        /// <summary>
        /// method to perform undorecent command from the command stack using the undo operation.
        /// </summary>
        void Undo();

        /// <summary>
        /// method for checking redo operation in the uses command stack is possible or not 
        /// this is for  enabling or disabling the redo button.
        /// </summary>
        /// <returns></returns>
        bool CanRedo();

        /// <summary>
        /// method to perform redo recent command from the command stack using the redo operation.
        /// </summary>
        void Redo();

        #endregion

        #region Property

        /// <summary>
        /// The mode is exchanged with COM as OperationModes, where 0 is selection only and 1 to 3
        /// are translation, rotation and scaling.
        /// </summary>
        OperationModes OperationMode { get; set; }

        #endregion

    }

}

namespace torneTec.MotionDeskDefinitionsLib
{
    /// <summary>
    /// Interface for calling the help methods.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("F4081BD6-7D83-4BFF-9487-45869EC18C3A")]
    public interface IDisplayHelp
    {
        /// <summary>
        /// Method to Display the Help based on the contextID.
        /// </summary>
        /// <param name="contextID">Unique contextID for every Module</param>
        void DisplayHelp(int contextID);
    }

    /// <summary>
    /// Definition of ISceneEditorCOMVisualization
    /// </summary>
    [Guid("A45D3E72-D39C-4D75-9093-6F5CC15848E4"), ComImport]
    public interface ISceneEditorCOMVisualization
    {
        /// <summary>
        /// The Method is used to update the toolbar modes
        /// </summary>
        /// <param name="xlate"></param>
        /// <param name="rotate"></param>
        /// <param name="scale"></param>
        void UpdateToolbarModes(int xlate, int rotate, int scale);

        /// <summary>
        /// The method is used to enable the paste button in the toolbar
        /// </summary>
        /// <param name="iEnable"></param>
        void SetPasteState(int iEnable);

        /// <summary>
        /// The method is used to enable the Cut/Copy button in the toolbar
        /// </summary>
        /// <param name="iEnable"></param>
        void SetCutCopyState(int iEnable);
    }

    /// <summary>
    /// Interface for Scene Editor Visualization
    /// </summary>
    [ComImport, Guid("87EC00E5-74E5-4950-962F-5B238B655231"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISceneEditorVisulization
    {
        /// <summary>
        /// Method to Set the Interface
        /// </summary>
        /// <param name="spSceneEditorInterface">reference the IVisualization_SceneEditor"></param>
        void SetSceneEditorInterface([MarshalAs(UnmanagedType.Interface)] IVisualization_SceneEditor spSceneEditorInterface);

        /// <summary>
        /// Method to Create object using SceneNavigator
        /// </summary>
        /// <param name="objectId">ObjectId of the selected object</param>
        /// <param name="selected"></param>
        void SceneNavigatorSelected([MarshalAs(UnmanagedType.BStr)] string objectId, int selected);

        /// <summary>
        /// Method to Clear Selection
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// Method to Notify delete operation
        /// </summary>
        /// <param name="objectId">ObjectId of the selected object</param>
        void NotifyDelete([MarshalAs(UnmanagedType.BStr)] string objectId);

        /// <summary>
        /// Methodt to Get Edit Mode
        /// </summary>
        /// <param name="bEditMode"></param>
        void GetEditMode(out int bEditMode);

        /// <summary>
        /// Method to Get 2DView Handle
        /// </summary>
        /// <param name="handleOverview"></param>
        void Get2DViewHandle(out int handleOverview);

        /// <summary>
        /// Method to Get 3DView Handle
        /// </summary>
        /// <param name="handleOverview"></param>
        void Get3DViewHandle(out int handleOverview);
    }

    /// <summary>
    /// Interface between COM Wrapper for Scene Editor And Scene Editor
    /// </summary>
    [Guid("5B53BD18-610E-48FC-A934-484F6EF0242F"), ComImport]
    public interface IVisualization_SceneEditor
    {
        /// <summary>
        /// Clean up
        /// </summary>
        [DispId(2)]
        void Cleanup();

        /// <summary>
        /// Close 3d view
        /// </summary>
        [DispId(5)]
        void Close3dView();

        /// <summary>
        /// Close 2d overview
        /// </summary>
        [DispId(6)]
        void Close2dOverview();

        /// <summary>
        /// insert an object into the scene by using file path
        /// </summary>
        /// <param name="filePath">file path of an object include the file extension</param>
        /// <param name="createAs">create as of an object </param>
        /// <param name="x">x coordinate </param>
        /// <param name="y">y coordinate</param>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="objectId">(output) object id</param>
        [DispId(8)]
        void InsertObject([MarshalAs(UnmanagedType.BStr)] string filePath, int x, int y, int view3d, int createAs, [MarshalAs(UnmanagedType.BStr)] ref string objectId);

        /// <summary>
        /// Query functionality for ray caster  to select the object
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="result">raycaster object</param>
        /// <param name="objectId">(output) object id</param>
        [DispId(9)]
        void QueryObject(int view3d, int x, int y, ref int result, [MarshalAs(UnmanagedType.BStr)] ref string objectId);

        /// <summary>
        /// To Set XForm Manipulator
        /// </summary>
        /// <param name="type">xform object</param>
        [DispId(10)]
        void SetXformManipulator(int type);

        /// <summary>
        /// camera move for 2d view movement
        /// </summary>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        [DispId(11)]
        void CameraMove(int view3d, int x, int y);

        /// <summary>
        /// Pan and Zoom operation
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// <param name="zoomFactor2D">zoom factor</param>
        [DispId(12)]
        void CameraZoom2D(int x, int y, float zoomFactor2D);

        /// <summary>
        /// to get movement of an object while repositon
        /// </summary>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        [DispId(13)]
        void XFormManipulatorMove(int view3d, int x, int y);

        /// <summary>
        /// to get movement of the camera progrmmatically while zooming in 3d view window
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        [DispId(14)]
        void CameraManipulatorMove(int x, int y);

        /// <summary>
        /// to rotate the camera in 3d view when rotate move
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// <param name="dx"> delta x position of the mouse</param>
        /// <param name="dy"> delta y position of the mouse</param>
        [DispId(15)]
        void CameraManipulatorRotate(int x, int y, int dx, int dy);

        /// <summary>
        /// To Resize 3d or 2d  view window dynamically
        /// </summary>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        [DispId(16)]
        void ResizeView(int view3d, int width, int height);

        /// <summary>
        /// Gets whether a scene is loaded
        /// </summary>
        /// <param name="loaded">loaded</param>
        [DispId(17)]
        void IsSceneLoaded(ref int loaded);

        /// <summary>
        /// add an object to the list of current selected objects
        /// </summary>
        /// <param name="objectId">object id</param>
        [DispId(18)]
        void AddSelectedObject([MarshalAs(UnmanagedType.BStr)] string objectId);

        /// <summary>
        /// clear the list of current selected objects
        /// </summary>
        [DispId(19)]
        void ClearSelected();

        /// <summary>
        /// function to delete an object from the scene
        /// </summary>
        /// <param name="objectId">object id</param>
        [DispId(20)]
        void DeleteObject([MarshalAs(UnmanagedType.BStr)] string objectId);

        /// <summary>
        /// To Set Control Key Press
        /// </summary>
        [DispId(21)]
        void CtrlDown();

        /// <summary>
        /// Method to Proceed operation on Control Key Up
        /// </summary>
        [DispId(22)]
        void CtrlUp();

        /// <summary>
        /// To Process operations on Left button of Mouse
        /// </summary>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        [DispId(23)]
        void LButtonDown(int view3d, int x, int y);

        /// <summary>
        /// To process Left Button up operation
        /// </summary>
        /// <param name="view3d">whether 2d or 3d view window</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        [DispId(24)]
        void LButtonUp(int view3d, int x, int y);

        /// <summary>
        /// To process shift key press operation
        /// </summary>
        [DispId(25)]
        void ShiftDown();

        /// <summary>
        /// To proceed shift key up operation
        /// </summary>
        [DispId(26)]
        void ShiftUp();

        /// <summary>
        /// to process Tab key press operation
        /// </summary>
        [DispId(27)]
        void TabDown();

        /// <summary>
        /// to process tab key up operation
        /// </summary>
        [DispId(28)]
        void TabUp();

        /// <summary>
        /// To Zoom on 3dview to the particular object
        /// </summary>
        /// <param name="objectId">object id</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        [DispId(33)]
        void Zoom3DViewToObject([MarshalAs(UnmanagedType.BStr)] string objectId, int x, int y);

        /// <summary>
        /// To fit the scene to the overview window
        /// </summary>
        [DispId(34)]
        void OverviewFitToScreen();

        /// <summary>
        /// To fit the selected object to the overview window
        /// </summary>
        [DispId(35)]
        void OverviewFitToObject();

        /// <summary>
        /// To get the zoom factor value 
        /// </summary>
        /// <param name="zoomFactor">zoomfactor</param>
        [DispId(36)]
        void GetZoomFactor(ref float zoomFactor);
    }
}

namespace torneTec.XDeskFrameLib2
{
    /// <summary>
    /// Application property has Components Object in it. Using Components object we will get the Help method of XDeskFramelib2.
    /// </summary>
    [ComImport, DefaultMember("Components"), Guid("F7C2697E-FA5B-4050-AEDE-C46AD5187F67")]
    public interface _Application
    {
        /// <summary>
        /// Help lookup uses this property to fetch the scene editor component by name.
        /// </summary>
        Components Components
        {
            // DispId 0 makes Components the default member, which matches the DefaultMember
            // attribute.
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// The host's collection of components, indexed by component name.
    /// </summary>
    public interface Components
    {
        /// <summary>
        /// Gets the component object registered under the given name.
        /// </summary>
        object this[string name] { get; }
    }
}
