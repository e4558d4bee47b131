// Stand-in for Prism.Commands (Prism.Core 6.2): DelegateCommand, DelegateCommand<T> and their base.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand, IActiveAware
    {
        readonly Action<object> executeMethod;
        readonly Func<object, bool> canExecuteMethod;

        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            this.canExecuteMethod = canExecuteMethod ?? (parameter => true);
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Setting this raises no IsActiveChanged here, unlike Prism, whose command raises that
        /// event when IsActive changes.
        /// </summary>
        public bool IsActive { get; set; }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return canExecuteMethod(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            executeMethod(parameter);
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : base(parameter => executeMethod(), null)
        {
        }

        /// <summary>
        /// A command that starts the handler and does not wait for it.
        /// </summary>
        public static DelegateCommand FromAsyncHandler(Func<Task> executeMethod)
        {
            return new DelegateCommand(() => executeMethod());
        }

        public void Execute()
        {
            ((ICommand)this).Execute(null);
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, parameter => true)
        {
        }

        /// <summary>
        /// Unlike Prism, which throws ArgumentNullException here, a null handler or condition is
        /// accepted. The base only gets wrapping lambdas that are never null, so the failure comes
        /// when the command is run.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(parameter => executeMethod((T)parameter), parameter => canExecuteMethod((T)parameter))
        {
        }

        /// <summary>
        /// Runs the command; the task is done when the handler has returned.
        /// </summary>
        public Task Execute(T parameter)
        {
            ((ICommand)this).Execute(parameter);
            return Task.CompletedTask;
        }

        public bool CanExecute(T parameter)
        {
            return ((ICommand)this).CanExecute(parameter);
        }
    }
}
