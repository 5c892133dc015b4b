/*
 * Routes the scene editor's messages through one shared message wrapper and keeps a stack of
 * grouping contexts created from it. Callers reach it only through Instance, which builds the
 * single object on first use. Submit hands a message to the wrapper. OpenMessageGroup pushes a
 * lazy context and CloseLastMessageGroup pops and disposes the newest one, so groups close in
 * reverse order of opening. Dispose releases the wrapper and every context still on the stack.
 */
using System;
using System.Collections.Generic;
using torneTec.Common.MessageHandler;
using torneTec.Common.MessageHandler.MessageWrapper;

namespace torneTec.MotionDesk.SceneEditor.Messages
{
    public class MessageManager : IDisposable
    {
        private static MessageManager instance;
        private IMessageWrapper m_messageWrapper;
        /// <summary>
        /// Last in, first out: CloseLastMessageGroup only ever ends the most recently opened group.
        /// </summary>
        private Stack<IContext> m_contextCollection = new Stack<IContext>();
        private const string m_ModuleName = "SceneEditor";
        private const int m_MainModuleNumber = 31; 
        private const int m_SubModuleNumber = 2; 

        /// <summary>
        /// Private, so Instance is the only way to create the object.
        /// </summary>
        private MessageManager()
        {
            m_messageWrapper = new MessageWrapper(m_MainModuleNumber, m_SubModuleNumber, m_ModuleName);
        }

        public static MessageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageManager();
                }
                return instance;
            }
        }

        public void Dispose()
        {
            if (m_messageWrapper != null)
            {
                m_messageWrapper.Dispose();
            }

            if (m_contextCollection.Count > 0)
            {
                foreach (IContext context in m_contextCollection)
                {
                    context.Dispose();
                }
                m_contextCollection.Clear();
            }
        }
        
        /// <summary>
        /// Gives null when no wrapper exists, so callers must accept a null result.
        /// </summary>
        private object SubmitInternal(BaseMessage msg)
        {
            object result = null;

            if (m_messageWrapper != null)
            {
                result = m_messageWrapper.Submit(msg);
            }

            return result;
        }

        public object Submit(BaseMessage msg)
        {
            return SubmitInternal(msg);
        }

        public void OpenMessageGroup(BaseMessage msg)
        {
            if (m_messageWrapper != null)
            {
                
                m_contextCollection.Push( m_messageWrapper.CreateLazyContext(msg));
            }
        }

        public void CloseLastMessageGroup()
        {
            if (m_contextCollection.Count > 0)
            {
                IContext context = m_contextCollection.Pop();
                context.Dispose();
            }
        }
    }
}
