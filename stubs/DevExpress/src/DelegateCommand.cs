// Stand-in for DevExpress.Xpf.Mvvm.DelegateCommand / DelegateCommand<T> (DevExpress MVVM, not served):
// only the constructors the CAD link calls ((Action) and (Action, bool useCommandManager)), CanExecute and Execute.
using System;
using System.Windows.Input;

namespace DevExpress.Xpf.Mvvm
{
    /// <summary>
    /// The parameterless form: the command parameter is ignored.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute) : this(execute, true) { }

        public DelegateCommand(Action execute, bool useCommandManager)
            : base(execute == null ? null : new Action<object>(_ => execute()), useCommandManager)
        {
        }
    }

    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly bool _useCommandManager;

        public DelegateCommand(Action<T> execute) : this(execute, true) { }

        public DelegateCommand(Action<T> execute, bool useCommandManager)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _useCommandManager = useCommandManager;
        }

        public event EventHandler CanExecuteChanged
        {
            add { if (_useCommandManager) CommandManager.RequerySuggested += value; }
            remove { if (_useCommandManager) CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => parameter == null || parameter is T;

        public void Execute(object parameter) => _execute(parameter == null ? default(T) : (T)parameter);
    }
}
