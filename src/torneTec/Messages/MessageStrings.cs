/*
 * Defines the SceneEditor messages as subclasses of BaseMessage, one class per message. Each
 * constructor passes a severity to the base class and sets the module name, main and sub module
 * numbers, a message code from 1 to 4, and a dialog format. Only the drag-and-drop failure message
 * takes an argument, which it adds as a parameter.
 */
using System.Resources;

namespace torneTec.Messages
{
    public class IDS_COMPONENT_INITIALIZED : torneTec.Common.MessageHandler.BaseMessage
    {
        public IDS_COMPONENT_INITIALIZED() :
            base(torneTec.Common.MessageHandler.Severity.Success)
        {
            base.ModuleName = "SceneEditor";
            base.MainModuleNumber = 31;
            base.SubModuleNumber = 2;
            base.MessageCode = 1;
            // at_NoDialog is used for both initialization messages; only codes 3 and 4 request a
            // dialog.
            base.DialogFormat = torneTec.Common.MessageHandler.DialogFormat.at_NoDialog;
        }
    }

    public class IDS_COMPONENT_INITIALIZATION_FAILED : torneTec.Common.MessageHandler.BaseMessage
    {
        public IDS_COMPONENT_INITIALIZATION_FAILED() :
            base(torneTec.Common.MessageHandler.Severity.Error)
        {
            base.ModuleName = "SceneEditor";
            base.MainModuleNumber = 31;
            base.SubModuleNumber = 2;
            base.MessageCode = 2;
            base.DialogFormat = torneTec.Common.MessageHandler.DialogFormat.at_NoDialog;
        }
    }

    public class IDS_COMPONENT_DRAGDROP_FAILED : torneTec.Common.MessageHandler.BaseMessage
    {
        public IDS_COMPONENT_DRAGDROP_FAILED(string objectID) :
            base(torneTec.Common.MessageHandler.Severity.Error)
        {
            base.ModuleName = "SceneEditor";
            base.MainModuleNumber = 31;
            base.SubModuleNumber = 2;
            base.MessageCode = 3;
            base.DialogFormat = torneTec.Common.MessageHandler.DialogFormat.at_OK;
            // The object ID is the only parameter added to this message.
            base.AddParameter(objectID);
        }
    }

    /// <summary>
    /// Uses Error severity together with an OK/Cancel dialog, unlike code 3, which offers only OK.
    /// </summary>
    public class IDS_WARNINGI_REFERENCEDOBJECT_DROP : torneTec.Common.MessageHandler.BaseMessage
    {
        public IDS_WARNINGI_REFERENCEDOBJECT_DROP() :
            base(torneTec.Common.MessageHandler.Severity.Error)
        {
            base.ModuleName = "SceneEditor";
            base.MainModuleNumber = 31;
            base.SubModuleNumber = 2;
            base.MessageCode = 4;
            base.DialogFormat = torneTec.Common.MessageHandler.DialogFormat.at_OKCancel;
        }
    }
}
