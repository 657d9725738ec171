// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace Dot.StreamObject
{
    internal static class Mapping
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        internal static List<KeyValuePair<PropertyInfo, AttributeMapping>> Properties(Type type)
        {
            var result = new List<KeyValuePair<PropertyInfo, AttributeMapping>>();
            foreach (PropertyInfo property in type.GetProperties())
            {
                var mapping = (AttributeMapping)Attribute.GetCustomAttribute(property, typeof(AttributeMapping));
                if (mapping != null)
                {
                    result.Add(new KeyValuePair<PropertyInfo, AttributeMapping>(property, mapping));
                }
            }
            return result;
        }

        internal static string TableName(Type type)
        {
            return Properties(type)[0].Value.TableName;
        }

        internal static PropertyInfo Find(Type type, string column)
        {
            foreach (var pair in Properties(type))
            {
                if (string.Equals(pair.Value.ColumnName, column, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        internal static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            if (value is decimal)
            {
                return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            }
            return value;
        }

        internal static object FromDb(object value, Type type)
        {
            if (type == typeof(string))
            {
                return value is DateTime ? ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(DateTime))
            {
                return value is DateTime ? value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            if (type == typeof(decimal) && value is string)
            {
                return decimal.Parse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(int) && value is string)
            {
                return (int)decimal.Parse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static object Read(IDataRecord record, int index)
        {
            if (record.IsDBNull(index))
            {
                return DBNull.Value;
            }
            try
            {
                return record.GetString(index);
            }
            catch (InvalidCastException)
            {
                return record.GetValue(index);
            }
        }

        internal static void Fill(EntityObject entity, IDataRecord record)
        {
            var ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < record.FieldCount; i++)
            {
                ordinals[record.GetName(i)] = i;
            }
            foreach (var pair in Properties(entity.GetType()))
            {
                int ordinal;
                if (ordinals.TryGetValue(pair.Value.ColumnName, out ordinal) && !record.IsDBNull(ordinal))
                {
                    pair.Key.SetValue(entity, FromDb(Read(record, ordinal), pair.Key.PropertyType));
                }
            }
            entity.Verified = true;
        }
    }
}
