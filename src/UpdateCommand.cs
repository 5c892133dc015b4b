/*
 * Records attribute-set updates as one undo/redo step, splitting the stored entries by position.
 * Execute handles the later half of the entries and UnExecute the earlier half. For each entry in
 * its half, the command reads the entry's internal_id, fetches the current set with that ID from
 * the attribute manager, and passes the stored set and the current set to UndoRedo.UpdateObject.
 */
using System;
using System.Collections.Generic;
using torneTec.AttributeManagement;
using System.Windows.Forms;

namespace torneTec.MotionDesk.SceneEditor
{
    class UpdateCommand:ICommand
    {
        private IAttributeManager attMgr;
        public int level;

        public Dictionary<AttributeSet, int> dicCommandAttributeSet { get; set; }

        private torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new Common.ServiceProvider.ServiceProvider();

        public UpdateCommand(Dictionary<AttributeSet,int> dicCmdAttrSet, int undoLevel)
        {
            try
            {
                dicCommandAttributeSet = dicCmdAttrSet;
                // If this lookup throws, the catch swallows it, and level keeps its default of 0
                // because it is assigned after this line.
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
            UpdateWhenExecute();
        }

        public void UnExecute()
        {
            UpdateWhenUnExecute();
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

        private void UpdateWhenUnExecute()
        {
            // Positions are counted from 1 in the dictionary's enumeration order, and only that
            // position decides which half an entry belongs to. For example, with 5 entries, 5/2 =
            // 2, so this handles entries 1–2.
            int iCount = dicCommandAttributeSet.Count;
            int iIndex = 1;
            foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
            {
                if (iIndex <= iCount / 2)
                {
                    // Each entry is applied on its own, so one that fails does not stop the rest.
                    try
                    {
                        string strInternalID = (string)kvp.Key.GetAttribute("internal_id").Value;
                        // The stored set's internal_id selects the live set; a missing attribute,
                        // a non-string value or a null attMgr throws and is swallowed, skipping
                        // that entry.
                        AttributeSet asNew = attMgr.GetAttributeSet(strInternalID) as AttributeSet;

                        UndoRedo.UpdateObject(kvp.Key, asNew);
                    }
                    catch (Exception ex)
                    {
                    }
                }
                iIndex++;
            }
        }

        private void UpdateWhenExecute()
        {
            int iCount = dicCommandAttributeSet.Count;
            int iIndex = 1;
            foreach (KeyValuePair<AttributeSet, int> kvp in dicCommandAttributeSet)
            {
                // Counterpart of the split in UpdateWhenUnExecute: with 5 entries this handles
                // entries 3–5, so for an odd count the extra entry falls to Execute. A single
                // entry gives 1/2 = 0, so only Execute touches it.
                if (iIndex > iCount / 2)
                {
                    // Each entry is applied on its own, so one that fails does not stop the rest.
                    try
                    {
                        string strInternalID = (string)kvp.Key.GetAttribute("internal_id").Value;
                        AttributeSet asNew = attMgr.GetAttributeSet(strInternalID) as AttributeSet;

                        UndoRedo.UpdateObject(kvp.Key, asNew);
                    }
                    catch (Exception ex)
                    {
                    }
                }
                iIndex++;
            }
        }
    }
}
