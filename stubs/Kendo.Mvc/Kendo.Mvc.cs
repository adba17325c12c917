// Stand-in for the Kendo.Mvc server library: only what HomeController uses, as own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using Kendo.Mvc.UI;

namespace Kendo.Mvc.UI
{
    public class DataSourceRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// Sort and Filter keep the raw request strings in this stub, while the public Kendo class
        /// exposes parsed Sorts and Filters lists instead.
        /// </summary>
        public string Sort { get; set; }
        public string Filter { get; set; }
    }

    public class DataSourceResult
    {
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
    }

    // MVC's own binder fills the request from the values page, pageSize, sort and filter.
    public class DataSourceRequestAttribute : CustomModelBinderAttribute
    {
        public override IModelBinder GetBinder() => new DefaultModelBinder();
    }
}

namespace Kendo.Mvc.Extensions
{
    public static class QueryableExtensions
    {
        public static DataSourceResult ToDataSourceResult<T>(this IEnumerable<T> source, DataSourceRequest request)
        {
            var tokens = new Queue<string>(Regex.Matches(request.Filter ?? "", @"'(?:[^']|'')*'|[^~()']+|[()]").Cast<Match>().Select(m => m.Value));
            List<T> rows = tokens.Count > 0 ? source.Where(Group<T>(tokens)).ToList() : source.ToList();
            IEnumerable<T> page = rows;
            // OrderBy is stable, so sorting by the last field first leaves the first one leading.
            foreach (string[] sort in (request.Sort ?? "").Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries).Reverse().Select(s => s.Split('-')))
            {
                Func<T, object> key = Field<T>(sort[0]);
                page = sort[1] == "desc" ? page.OrderByDescending(key) : page.OrderBy(key);
            }
            if (request.PageSize > 0) page = page.Skip((request.Page - 1) * request.PageSize).Take(request.PageSize);
            return new DataSourceResult { Data = page.ToList(), Total = rows.Count };
        }

        static Func<T, object> Field<T>(string name)
        {
            var property = typeof(T).GetProperty(name) ?? throw new ArgumentException("Unknown field " + name);
            return x => property.GetValue(x);
        }

        // Conditions joined by and/or, read left to right up to the end or a closing parenthesis.
        static Func<T, bool> Group<T>(Queue<string> tokens)
        {
            Func<T, bool> match = Condition<T>(tokens);
            while (tokens.Count > 0 && tokens.Peek() != ")")
            {
                string logic = tokens.Dequeue();
                Func<T, bool> left = match, right = Condition<T>(tokens);
                match = x => logic == "and" ? left(x) && right(x) : left(x) || right(x);
            }
            return match;
        }

        static Func<T, bool> Condition<T>(Queue<string> tokens)
        {
            if (tokens.Peek() == "(")
            {
                tokens.Dequeue();
                Func<T, bool> group = Group<T>(tokens);
                tokens.Dequeue();
                return group;
            }
            Func<T, object> field = Field<T>(tokens.Dequeue());
            string op = tokens.Dequeue(), value = Regex.Replace(tokens.Dequeue(), "^'|'$", "").Replace("''", "'").ToLowerInvariant();
            Func<T, string> text = x => Convert.ToString(field(x)).ToLowerInvariant();
            switch (op)
            {
                case "eq": return x => text(x) == value;
                case "neq": return x => text(x) != value;
                case "contains": return x => text(x).Contains(value);
                // This stub handles only eq, neq and contains, all compared as lowercase text,
                // while the public library also supports operators such as startswith and gt.
                default: throw new NotSupportedException("Unknown operator " + op);
            }
        }
    }
}
