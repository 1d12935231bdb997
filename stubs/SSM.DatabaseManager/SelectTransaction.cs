// Stand-in for the SSM.DatabaseManager library: a filtered, sorted and paged select of one
// model's table.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace SSM.DatabaseManager
{
    public class SelectTransaction<T> where T : new()
    {
        private readonly List<string> _conditions = new List<string>();
        private readonly List<KeyValuePair<string, object>> _values = new List<KeyValuePair<string, object>>();

        public static SelectTransaction<T> Create()
        {
            return new SelectTransaction<T>();
        }

        public int PageSize { get; set; }

        public string SortField { get; set; }

        public IEnumerable<T> Entities { get; private set; } = new List<T>();

        public int RowCount { get; private set; }

        /// <summary>
        /// Equal compares the whole column; Like matches the value anywhere in the column.
        /// </summary>
        public SelectTransaction<T> AddFilter<TField>(Expression<Func<T, TField>> field, object value, SearchOperators searchOperator = SearchOperators.Equal)
        {
            var body = field.Body is UnaryExpression unary ? unary.Operand : field.Body;
            var column = ((MemberExpression)body).Member.Name;
            var name = "@f" + _values.Count;
            _conditions.Add(Mapping.Quote(column) + (searchOperator == SearchOperators.Like ? " LIKE " : " = ") + name);
            _values.Add(new KeyValuePair<string, object>(name, searchOperator == SearchOperators.Like ? "%" + value + "%" : value));
            return this;
        }

        public IEnumerable<T> Fetch()
        {
            var sql = "SELECT * FROM " + Mapping.Quote(Mapping.SelectTable(typeof(T)));
            if (_conditions.Any())
                sql += " WHERE " + string.Join(" AND ", _conditions);
            if (!string.IsNullOrEmpty(SortField))
                sql += " ORDER BY " + Mapping.Quote(SortField);
            if (PageSize > 0)
                sql += " LIMIT " + PageSize;
            var entities = Transactions.Current.Read(sql, CommandType.Text, 1, _values).First().ToEntity<T>().ToList();
            Entities = entities;
            RowCount = entities.Count;
            return entities;
        }
    }
}
