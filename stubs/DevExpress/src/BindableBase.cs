// Stand-in for DevExpress.Xpf.Mvvm.BindableBase (DevExpress MVVM, not served): only the members the
// CAD link calls, RaisePropertyChanged(() => Property) raising PropertyChanged with the property's name.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace DevExpress.Xpf.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> expression)
        {
            var body = expression.Body as MemberExpression;
            if (body == null && expression.Body is UnaryExpression unary)
                body = unary.Operand as MemberExpression;
            if (body == null)
                throw new ArgumentException("The expression does not name a property.", nameof(expression));
            RaisePropertyChanged(body.Member.Name);
        }
    }
}
