/*
 * Records a group of attribute sets as one undo/redo step that works as the reverse of
 * DeleteCommand. Execute reinserts each set through UndoRedo, using the attribute manager looked
 * up when the command was built. UnExecute deletes the same sets again. GetLevel reports the undo
 * level passed to the constructor.
 */
using System;
using System.Collections.Generic;
using torneTec.AttributeManagement;
using System.Windows.Forms;

namespace torneTec.MotionDesk.SceneEditor
{
    class InsertCommand : ICommand
    {

        private IAttributeManager attMgr;
        public int level;

        public Dictionary<AttributeSet, int> dicCommandAttributeSet { get; set; }
        /// <summary>
        /// Each command builds its own service provider, which is used only in the constructor to
        /// look up the attribute manager.
        /// </summary>
        private torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new Common.ServiceProvider.ServiceProvider();

        public InsertCommand(Dictionary<AttributeSet, int> dicCmdAttrSet, int undoLevel)
        {
            try
            {
                dicCommandAttributeSet = dicCmdAttrSet;
                // The as-cast yields null when the returned service is not an IAttributeManager;
                // if the lookup throws, the catch swallows it and level stays 0, because level is
                // assigned after this line.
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
            // Only the keys are used; the int values are carried but never read here. A null
            // dictionary throws here, outside the per-entry try.
            foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
            {
                // Each set is reinserted on its own, so one that fails does not stop the rest.
                try
                {
                    UndoRedo.InsertingObjectWhenUndoRedoOperation(kvp.Key, attMgr);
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
