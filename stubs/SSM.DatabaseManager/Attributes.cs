// Stand-in for the SSM.DatabaseManager library (not served by any registry): the mapping
// attributes the models carry. IgnoreType, DefaultValue, ForeignKey and Key change no mapping.
using System;

namespace SSM.DatabaseManager
{
    [Flags]
    public enum EditAction
    {
        None = 0,
        Select = 1,
        Insert = 2,
        Create = Insert,
        INSERT = Insert,
        Update = 4,
        UPDATE = Update,
        Delete = 8,
        InsertUpdate = Insert | Update,
        Return = Insert | Update | Delete,
        All = Select | Insert | Update | Delete
    }

    public enum SearchOperators
    {
        Equal,
        Like
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class EditTransactionAttribute : Attribute
    {
        public EditTransactionAttribute(string tableName) { TableName = tableName; }
        public string TableName { get; }
        public EditAction EditAction { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SelectTransactionAttribute : Attribute
    {
        public SelectTransactionAttribute(string tableName) { TableName = tableName; }
        public string TableName { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class EditActionAttribute : Attribute
    {
        public EditActionAttribute(EditAction action) { Action = action; }
        public EditAction Action { get; }
        public bool IsOutput { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class IdentityAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreTypeAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultValueAttribute : Attribute
    {
        public DefaultValueAttribute(object value) { Value = value; }
        public object Value { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : Attribute
    {
        public ForeignKeyAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
