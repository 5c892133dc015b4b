// Stand-in for the host's message handler library: messages, and a wrapper that writes each
// submitted message as one line to standard output.
using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    /// Severity of a message.
    /// </summary>
    public enum Severity
    {
        Success,
        Error
    }

    /// <summary>
    /// The dialog a message asks the host to show.
    /// </summary>
    public enum DialogFormat
    {
        at_NoDialog,
        at_OK,
        at_OKCancel
    }

    /// <summary>
    /// A message of a module, identified by its module numbers and code.
    /// </summary>
    public class BaseMessage
    {
        private readonly List<string> parameters = new List<string>();

        public BaseMessage(Severity severity)
        {
            Severity = severity;
        }

        public Severity Severity { get; private set; }
        public string ModuleName { get; set; }
        public int MainModuleNumber { get; set; }
        public int SubModuleNumber { get; set; }
        public int MessageCode { get; set; }
        public DialogFormat DialogFormat { get; set; }

        /// <summary>
        /// Adds a parameter to the message text.
        /// </summary>
        public void AddParameter(string parameter)
        {
            parameters.Add(parameter);
        }

        public override string ToString()
        {
            return string.Format("{0} {1}/{2} code {3} {4} {5} [{6}]", ModuleName, MainModuleNumber, SubModuleNumber,
                MessageCode, Severity, DialogFormat, string.Join(", ", parameters));
        }
    }
}

namespace torneTec.Common.MessageHandler.MessageWrapper
{
    /// <summary>
    /// An open message group; disposing it closes the group.
    /// </summary>
    public interface IContext : IDisposable
    {
    }

    /// <summary>
    /// Submits the messages of one module.
    /// </summary>
    public interface IMessageWrapper : IDisposable
    {
        object Submit(BaseMessage msg);
        IContext CreateLazyContext(BaseMessage msg);
    }

    /// <summary>
    /// Writes each submitted message as one line to standard output, indented by the groups that
    /// are open.
    /// </summary>
    public class MessageWrapper : IMessageWrapper
    {
        private class Context : IContext
        {
            internal MessageWrapper wrapper;

            public void Dispose()
            {
                if (wrapper.openContexts.Remove(this))
                {
                    wrapper.Write("end group");
                }
            }
        }

        private readonly List<Context> openContexts = new List<Context>();

        public MessageWrapper(int mainModule, int subModule, string moduleName)
        {
        }

        public object Submit(BaseMessage msg)
        {
            return Write(msg.ToString());
        }

        /// <summary>
        /// Opens a group headed by the message; it stays open until the context is disposed.
        /// </summary>
        public IContext CreateLazyContext(BaseMessage msg)
        {
            Write("group " + msg);
            Context context = new Context { wrapper = this };
            openContexts.Add(context);
            return context;
        }

        /// <summary>
        /// Closes the groups that are still open.
        /// </summary>
        public void Dispose()
        {
            for (int i = openContexts.Count - 1; i >= 0; i--)
            {
                openContexts[i].Dispose();
            }
        }

        private string Write(string text)
        {
            string line = new string(' ', 2 * openContexts.Count) + text;
            Console.WriteLine(line);
            return line;
        }
    }
}
