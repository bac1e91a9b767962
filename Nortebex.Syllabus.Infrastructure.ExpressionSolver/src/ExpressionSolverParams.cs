using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    /// <summary>
    /// Parameter of an Expression. For example: a=1
    /// </summary>
    public class ExpressionParameter
    {
        public String Name { get; set; }
        public Double Value { get; set; }

        public ExpressionParameter(string name, Double value)
        {
            Name = name;
            Value = value;
        }

        public void SetValue(Double value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Represents the Key in Collection, a Key (row) is composed by a set of Parameters
    /// and the Result of the expression for such working values in the same Key.
    /// </summary>
    [Serializable]
    public class ExpressionParameterCollection
    {
        /// <summary>
        /// Keys are kept unique by AddRecord, not by the list itself, so anything added straight
        /// through Records can break that rule.
        /// </summary>
        private List<Record> _records;

        public ExpressionParameterCollection()
        {
            _records = new List<Record>();
        }

        /// <summary>
        /// Exposes the live list rather than a copy, so callers can add or remove rows without the
        /// duplicate-key check.
        /// </summary>
        public List<Record> Records
        {
            get { return _records; }
        }
        
        /// <summary>
        /// Add a record to the ExpressionParameterCollectionCollection and if it does alreadt exists, if the record exists
        /// a exeption is thrown.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Record AddRecord(string key)
        {
            // Rejects a duplicate key. Comparison is ordinal string equality, so keys that differ
            // only in case count as distinct rows.
            if (Contains(key))
            {
                throw new InvalidOperationException(
                    string.Format(Recursos.BL.Mensajes.RegistroExistente, key));
            }

            Record record = new Record(key);
            _records.Add(record);
            return record;
        }

        /// <summary>
        /// Set a Record in order to add a parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Record OnRecord(string key)
        {
            // SingleOrDefault throws if two rows share the key, which can happen only when rows
            // were added through Records directly.
            Record record = _records.SingleOrDefault(x => x.Key == key);
            if(record == null)
            {
                throw new InvalidOperationException(
                    string.Format(Recursos.BL.Mensajes.RegistroNoExistente, key));
            }

            return record;
        }

        /// <summary>
        /// Remove a Record from the list of records
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ExpressionParameterCollection RemoveRecord (string key)
        {
            // Looks the key up twice, once here and once below; a missing key falls through to the
            // throw rather than returning quietly.
            if (Contains(key))
            {
                Record record = _records.SingleOrDefault(x => x.Key == key);
                _records.Remove(record);
                return this;
            }
            // Removing an absent key is an error, not a no-op.
            throw new InvalidOperationException(
                   string.Format(Recursos.BL.Mensajes.RegistroNoExistente, key));
        }

        /// <summary>
        /// Check for a specific record in the collection
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool Contains(string key)
        {
            // Like the lookups above, this throws rather than returning true when the key is
            // duplicated.
            return _records.SingleOrDefault(x => x.Key == key) != null;
        }
        
    }

    /// <summary>
    /// Represents the Key in Collection, a Key (row) is composed by a set of Parameters
    /// and the Result of the expression for such working values in the same Key.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ExpressionParameterCollection<T>
    {
        private List<Record<T>> _records;

        public ExpressionParameterCollection()
        {
            _records = new List<Record<T>>();
        }

        public List<Record<T>> Records
        {
            get { return _records; }
        }

        /// <summary>
        /// Add a record to the ExpressionParameterCollectionCollection and if it does alreadt exists, if the record exists
        /// a exeption is thrown.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Record<T> AddRecord(string key)
        {
            // Duplicate keys are rejected exactly as in the untyped collection.
            if (Contains(key))
            {
                throw new InvalidOperationException(
                    string.Format(Recursos.BL.Mensajes.RegistroExistente, key));
            }

            Record<T> record = new Record<T>(key);
            _records.Add(record);
            return record;
        }

        /// <summary>
        /// Set a Record in order to add a parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Record<T> OnRecord(string key)
        {
            // Throws on a missing key; a duplicated key makes SingleOrDefault throw instead.
            Record<T> record = _records.SingleOrDefault(x => x.Key == key);
            if (record == null)
            {
                throw new InvalidOperationException(
                    string.Format(Recursos.BL.Mensajes.RegistroNoExistente, key));
            }

            return record;
        }

        /// <summary>
        /// Remove a Record from the list of records
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ExpressionParameterCollection<T> RemoveRecord(string key)
        {
            if (Contains(key))
            {
                Record<T> record = _records.SingleOrDefault(x => x.Key == key);
                _records.Remove(record);
                return this;
            }
            // Removing an absent key is an error, not a no-op.
            throw new InvalidOperationException(
                   string.Format(Recursos.BL.Mensajes.RegistroNoExistente, key));
        }

        /// <summary>
        /// Check for a specific record in the collection
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool Contains(string key)
        {
            return _records.SingleOrDefault(x => x.Key == key) != null;
        }

    }
}
