using System;
using System.Data;
using System.Globalization;

namespace DalleTor.Utilities
{
    public static class DtUtilities
    {
        /// <summary>
        /// The row's value in the column as T; an empty cell gives T's default. A missing column
        /// throws ArgumentException.
        /// </summary>
        public static T GetRowValue<T>(DataRow row, string column)
        {
            object value = row[column];
            if (value == null || value == DBNull.Value)
                return default(T);
            if (value is T typed)
                return typed;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
