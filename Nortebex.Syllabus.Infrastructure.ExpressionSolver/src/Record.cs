using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    /// <summary>
    /// Represents a Record in a ExpressionParameterCollection. This class is returned when AddRecord method
    /// from ExpressionParameterCollection is invoked
    /// </summary>
    public class Record
    {
        public string Key {get;set;}

        /// <summary>
        /// Untyped result; the caller must cast it to whatever the solver stores here.
        /// </summary>
        public object Result { get; set; }

        public Record(string key)
        {
            Key = key;
            _parameters = new List<ExpressionParameter>();
        }

        /// <summary>
        /// A Key is constructed by a number of parameters
        /// </summary>
        private List<ExpressionParameter> _parameters;

        /// <summary>
        /// Exposes the live list, so names added here also skip any check.
        /// </summary>
        public List<ExpressionParameter> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Add a parameter to a know Key Record
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public ExpressionParameter AddParameter(string name, Double value)
        {
            // Names are not checked for duplicates here. Adding "a" twice makes OnParameter,
            // RemoveParameter and Contains throw on "a" from then on.
            ExpressionParameter epc = new ExpressionParameter(name, value);
            _parameters.Add(epc);
            return epc;
        }

        /// <summary>
        /// Set a parameter for which you are going to operate, basically, you want to SET the value to a parameter
        /// of a Key Record (row)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ExpressionParameter OnParameter(string name)
        {
            // Name matching is ordinal and case-sensitive. It throws both when the name is missing
            // and when it occurs more than once.
            ExpressionParameter ep = _parameters.SingleOrDefault(x => x.Name == name);
            if (ep == null) 
                throw new InvalidOperationException(
                    string.Format("Parameter '{0}' does not exists in the collection", name));

            return ep;
        }

        /// <summary>
        /// Remove a parameter from this key
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Record RemoveParameter(string name)
        {
            // Contains and the lookup below both throw if the name is duplicated.
            if (Contains(name))
            {
                ExpressionParameter ep = _parameters.SingleOrDefault(x => x.Name == name);
                _parameters.Remove(ep);
                return this;
            }
            // Removing a missing parameter is an error, not a no-op.
            throw new InvalidOperationException(
                   string.Format("Parameter '{0}' does not exists in the collection", name));
        }

        /// <summary>
        /// Check for the existence of an specific parameter in the key
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool Contains(string name)
        {
            // Throws on a duplicated name instead of reporting true.
            return _parameters.SingleOrDefault(x => x.Name == name) != null;
        }

    }

    /// <summary>
    /// Represents a Record in a ExpressionParameterCollection. This class is returned when AddRecord method
    /// from ExpressionParameterCollection is invoked
    /// </summary>
    public class Record<T>
    {
        public string Key { get; set; }

        /// <summary>
        /// Typed result; it holds default(T) until something assigns it.
        /// </summary>
        public T Result { get; set; }

        public Record(string key)
        {
            Key = key;
            _parameters = new List<ExpressionParameter>();
        }

        /// <summary>
        /// A Key is constructed by a number of parameters
        /// </summary>
        private List<ExpressionParameter> _parameters;

        public List<ExpressionParameter> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Add a parameter to a know Key Record
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public ExpressionParameter AddParameter(string name, Double value)
        {
            // No duplicate check. A second parameter with the same name makes later lookups by
            // that name throw.
            ExpressionParameter epc = new ExpressionParameter(name, value);
            _parameters.Add(epc);
            return epc;
        }

        /// <summary>
        /// Set a parameter for which you are going to operate, basically, you want to SET the value to a parameter
        /// of a Key Record (row)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ExpressionParameter OnParameter(string name)
        {
            // Throws when the name is missing and also when it appears more than once.
            ExpressionParameter ep = _parameters.SingleOrDefault(x => x.Name == name);
            if (ep == null)
                throw new InvalidOperationException(
                    string.Format("Parameter '{0}' does not exists in the collection", name));

            return ep;
        }

        /// <summary>
        /// Remove a parameter from this key
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Record<T> RemoveParameter(string name)
        {
            // A duplicated name makes this check throw before any removal happens.
            if (Contains(name))
            {
                ExpressionParameter ep = _parameters.SingleOrDefault(x => x.Name == name);
                _parameters.Remove(ep);
                return this;
            }
            // Removing a missing parameter is an error, not a no-op.
            throw new InvalidOperationException(
                   string.Format("Parameter '{0}' does not exists in the collection", name));
        }

        /// <summary>
        /// Check for the existence of an specific parameter in the key
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool Contains(string name)
        {
            return _parameters.SingleOrDefault(x => x.Name == name) != null;
        }

    }
}
