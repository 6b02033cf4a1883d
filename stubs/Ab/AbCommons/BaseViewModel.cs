// Stand-in for the maker's AbCommons library: the base of the view models. It raises
// PropertyChanged and keeps each property's errors, from its DataAnnotations attributes and from
// every OnValidation handler, for the view (INotifyDataErrorInfo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace AbCommons.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Extra checks: each handler gets the property's name and new value and returns its errors.
        /// </summary>
        public event Func<string, object, List<string>> OnValidation;

        public bool HasErrors => _errors.Values.Any(errors => errors.Count > 0);

        public IEnumerable GetErrors(string propertyName)
        {
            return propertyName != null && _errors.TryGetValue(propertyName, out var errors) ? errors : new List<string>();
        }

        protected void InvokePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            InvokePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// An attribute's message may be a resource key; it is shown as that resource's text.
        /// </summary>
        protected void Validate(object value, [CallerMemberName] string propertyName = null)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateProperty(value, new ValidationContext(this) { MemberName = propertyName }, results);
            var errors = results.Select(r => Application.Current?.TryFindResource(r.ErrorMessage) as string ?? r.ErrorMessage).ToList();
            if (OnValidation != null)
            {
                foreach (Func<string, object, List<string>> handler in OnValidation.GetInvocationList())
                {
                    errors.AddRange(handler(propertyName, value));
                }
            }

            _errors[propertyName] = errors.Distinct().ToList();
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
