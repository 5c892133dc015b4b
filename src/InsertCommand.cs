using System;
using System.Collections.Generic;
using torneTec.AttributeManagement;
using System.Windows.Forms;

namespace torneTec.MotionDesk.SceneEditor
{
    /// <summary>
    /// Undo step for inserted scene objects: redo inserts every attribute set again and undo
    /// deletes them again.
    /// </summary>
    class InsertCommand : ICommand
    {

        private IAttributeManager attMgr;
        public int level;

        /// <summary>
        /// Only the keys are used by this command; the int values are never read here.
        /// </summary>
        public Dictionary<AttributeSet, int> dicCommandAttributeSet { get; set; }
        private torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new Common.ServiceProvider.ServiceProvider();

        public InsertCommand(Dictionary<AttributeSet, int> dicCmdAttrSet, int undoLevel)
        {
            try
            {
                dicCommandAttributeSet = dicCmdAttrSet;
                // The attribute manager is fetched once, at construction, and is passed to every
                // reinsert; if the lookup fails it stays null.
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
            try
            {
                // Each set in the dictionary is reinserted independently; an exception ends the
                // loop, so sets after the failing one are skipped without notice.
                foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
                {
                    UndoRedo.InsertingObjectWhenUndoRedoOperation(kvp.Key, attMgr);
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void UnExecute()
        {
            try
            {
                foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
                {
                    UndoRedo.DeletingObjectWhenUndoRedoOperation(kvp.Key);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the undo level given at construction; the catch branch with -1 cannot be reached
        /// by a plain field read.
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
