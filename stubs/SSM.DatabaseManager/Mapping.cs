// Stand-in for the SSM.DatabaseManager library: how a model type maps to its table. Columns map
// to properties by name; a property takes part in an insert, update or delete by its own flags.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SSM.DatabaseManager
{
    internal static class Mapping
    {
        public static string EditTable(Type type)
        {
            return type.GetCustomAttribute<EditTransactionAttribute>().TableName;
        }

        public static string SelectTable(Type type)
        {
            return type.GetCustomAttribute<SelectTransactionAttribute>()?.TableName ?? EditTable(type);
        }

        public static string Quote(string name)
        {
            return "`" + name + "`";
        }

        public static IEnumerable<PropertyInfo> Columns(Type type, EditAction action)
        {
            return type.GetProperties().Where(p => p.GetCustomAttributes<EditActionAttribute>().Any(a => (a.Action & action) != 0));
        }

        public static IEnumerable<PropertyInfo> Keys(Type type)
        {
            return type.GetProperties().Where(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
        }

        public static string Where(IEnumerable<PropertyInfo> keys)
        {
            return string.Join(" AND ", keys.Select(p => Quote(p.Name) + " = @" + p.Name));
        }

        public static IEnumerable<KeyValuePair<string, object>> Values(object entity, IEnumerable<PropertyInfo> properties)
        {
            return properties.Select(p => new KeyValuePair<string, object>("@" + p.Name, p.GetValue(entity)));
        }

        public static bool HasValue(object value, Type type)
        {
            return value != null && !(type.IsValueType && value.Equals(Activator.CreateInstance(type)));
        }

        public static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ToInt32(value);
            if (value is Guid)
                return value.ToString();
            return value;
        }

        public static object FromDb(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
                return Enum.ToObject(target, Convert.ToInt64(value));
            if (target == typeof(Guid))
                return value is Guid ? value : Guid.Parse(value.ToString());
            if (target.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public static void Fill(object entity, DataRow row)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                var property = entity.GetType().GetProperty(column.ColumnName);
                if (property != null && property.CanWrite && row[column] != DBNull.Value)
                    property.SetValue(entity, FromDb(row[column], property.PropertyType));
            }
        }
    }

    public static class DataTableExtensions
    {
        /// <summary>
        /// One entity a row, its properties filled from the columns of the same name.
        /// </summary>
        public static IEnumerable<T> ToEntity<T>(this DataTable table) where T : new()
        {
            return table.Rows.Cast<DataRow>().Select(row =>
            {
                var entity = new T();
                Mapping.Fill(entity, row);
                return entity;
            }).ToList();
        }
    }
}
