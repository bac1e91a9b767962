// Stand-in for CSLA .NET 3.8, Csla.Data: a data reader read by column name that turns nulls into
// empty values where the project expects them, and property copying by name.
using System;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace Csla.Data
{
    /// <summary>
    /// Reads the current row of a data reader by column name: GetString gives "" for a null,
    /// GetValue the raw value (DBNull included), GetSmartDate an empty date for a null.
    /// </summary>
    public class SafeDataReader : IDisposable
    {
        private readonly IDataReader _dataReader;

        public SafeDataReader(IDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public bool Read()
        {
            return _dataReader.Read();
        }

        public object GetValue(string name)
        {
            return _dataReader.GetValue(_dataReader.GetOrdinal(name));
        }

        public string GetString(string name)
        {
            object value = GetValue(name);
            return value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public DateTime GetDateTime(string name)
        {
            int ordinal = _dataReader.GetOrdinal(name);
            return _dataReader.IsDBNull(ordinal) ? DateTime.MinValue : _dataReader.GetDateTime(ordinal);
        }

        public char GetChar(string name)
        {
            object value = GetValue(name);
            string text = value as string;
            if (value is DBNull || text == string.Empty)
            {
                return char.MinValue;
            }
            return text != null ? text[0] : Convert.ToChar(value, CultureInfo.CurrentCulture);
        }

        public SmartDate GetSmartDate(string name)
        {
            object value = GetValue(name);
            return value is DBNull ? new SmartDate() : new SmartDate(Convert.ToDateTime(value, CultureInfo.CurrentCulture));
        }

        public void Dispose()
        {
            _dataReader.Dispose();
        }
    }

    /// <summary>
    /// Copies values into properties by name.
    /// </summary>
    public static class DataMapper
    {
        /// <summary>
        /// Sets the named property (public or not), converting the value (for instance the text of
        /// an XML node) to the property's type.
        /// </summary>
        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            var property = target.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (property == null)
            {
                throw new MissingMemberException(target.GetType().FullName, propertyName);
            }
            property.SetValue(target, Utilities.CoerceValue(property.PropertyType, value), null);
        }
    }
}
