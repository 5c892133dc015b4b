using System;
using System.Collections.Generic;
using torneTec.AttributeManagement;
using System.Windows.Forms;

namespace torneTec.MotionDesk.SceneEditor
{
    /// <summary>
    /// Undo step for deleted scene objects: the mirror of InsertCommand, so redo deletes the stored
    /// sets and undo reinserts them.
    /// </summary>
    class DeleteCommand : ICommand
    {

        private IAttributeManager attMgr;
        public int level;

        public Dictionary<AttributeSet, int> dicCommandAttributeSet { get; set; }
        private torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new Common.ServiceProvider.ServiceProvider();

        public DeleteCommand(Dictionary<AttributeSet, int> dicCmdAttrSet, int undoLevel)
        {
            try
            {
                // The dictionary is stored as given, so changes the caller makes later to it also
                // change what undo and redo act on.
                dicCommandAttributeSet = dicCmdAttrSet;
                attMgr = serviceProvider.GetService(typeof(IAttributeManager).GUID) as IAttributeManager;
                level = undoLevel;
            }
            catch (Exception ex)
            {
            }
        }

        #region ICommand Members

        public void Execute()
        {
            foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
            {
                // Each set is deleted on its own, so one that fails does not stop the rest.
                try
                {
                    UndoRedo.DeletingObjectWhenUndoRedoOperation(kvp.Key);
                }
                catch (Exception ex)
                {
                }
            }
        }

        public void UnExecute()
        {
            foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
            {
                // Reinsertion needs the attribute manager obtained at construction; each set is
                // reinserted on its own, so one that fails does not stop the rest.
                try
                {
                    UndoRedo.InsertingObjectWhenUndoRedoOperation(kvp.Key, attMgr);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// The level is returned unchanged; -1 would only come from the catch branch, which a field
        /// read does not reach.
        /// </summary>
        public int GetLevel()
        {
            try
            {
                return level;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        #endregion
    }
}
