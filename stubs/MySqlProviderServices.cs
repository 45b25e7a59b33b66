// Stand-in for an Entity Framework 6 provider for MariaDB (no such provider is served here, and
// MySql.Data fails against MariaDB 10.11): turns EF's command trees into MariaDB SQL with
// parameters and hands them to MySqlConnector. Only the store types and the queries and saves
// that this site makes are carried.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using MySqlConnector;

namespace Stubs.MySql
{
    public class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        /// <summary>
        /// Always reports the fixed token MariaDB, whereas the MySql provider reads the server
        /// version from the connection.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "MariaDB";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MySqlCommand();
            foreach (var parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new MySqlParameter { ParameterName = parameter.Key });
            }
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    public class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Only five store types are declared; the MySql provider's manifest maps many more, such
        /// as bool, decimal, double, binary and guid.
        /// </summary>
        private const string Xml = @"<ProviderManifest Namespace=""MySql"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
<Type Name=""int"" PrimitiveTypeKind=""Int32"" />
<Type Name=""smallint"" PrimitiveTypeKind=""Int16"" />
<Type Name=""datetime"" PrimitiveTypeKind=""DateTime""><FacetDescriptions><Precision DefaultValue=""0"" Constant=""true"" /></FacetDescriptions></Type>
<Type Name=""varchar"" PrimitiveTypeKind=""String""><FacetDescriptions><MaxLength Minimum=""1"" Maximum=""16000"" DefaultValue=""255"" Constant=""false"" /><Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
<Type Name=""longtext"" PrimitiveTypeKind=""String""><FacetDescriptions><MaxLength DefaultValue=""2147483647"" Constant=""true"" /><Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
</Types></ProviderManifest>";

        public MySqlProviderManifest()
            : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        /// <summary>
        /// Any primitive kind other than Int32, Int16, DateTime and String throws here, where the
        /// MySql provider maps it to a store type.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            switch (kind)
            {
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["int"]);
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["smallint"]);
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["datetime"]);
                case PrimitiveTypeKind.String:
                    int? maxLength = MaxLength(edmType);
                    return maxLength.HasValue
                        ? TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar"], true, false, maxLength.Value)
                        : TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["longtext"]);
            }
            throw new NotSupportedException("No MariaDB type for " + kind);
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edm = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            if (storeType.EdmType.Name == "varchar")
            {
                return TypeUsage.CreateStringTypeUsage(edm, true, false, MaxLength(storeType).Value);
            }
            return storeType.EdmType.Name == "longtext" ? TypeUsage.CreateStringTypeUsage(edm, true, false) : TypeUsage.CreateDefaultTypeUsage(edm);
        }

        /// <summary>
        /// Gives null, so EF gets no store schema information, unlike the MySql provider, which
        /// returns its store schema definition and mapping.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            return null;
        }

        private static int? MaxLength(TypeUsage type)
        {
            Facet facet;
            if (type.Facets.TryGetValue("MaxLength", false, out facet) && !facet.IsUnbounded && facet.Value != null)
            {
                return (int)facet.Value;
            }
            return null;
        }
    }

    // One SELECT being built: each relational node fills a clause of its input's SELECT while
    // that keeps the meaning, else wraps it as a derived table; so an ordering stays outermost.
    internal class Select
    {
        public string From, Columns, Where, GroupBy, OrderBy, Limit, Offset;

        // What a variable bound to this SELECT's rows stands for: a table alias, or for a join
        // a dictionary from each side's name to what that side stands for.
        public object Row;

        public override string ToString()
        {
            var sql = "SELECT " + (Columns ?? "*") + " FROM " + From;
            if (Where != null) sql += " WHERE " + Where;
            if (GroupBy != null) sql += " GROUP BY " + GroupBy;
            if (OrderBy != null) sql += " ORDER BY " + OrderBy;
            if (Limit != null || Offset != null) sql += " LIMIT " + (Limit ?? "18446744073709551615") + (Offset != null ? " OFFSET " + Offset : "");
            return sql;
        }
    }

    internal class SqlGenerator
    {
        private readonly MySqlCommand command;
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public SqlGenerator(MySqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Relation(query.Query).ToString();
            }
            // Function command trees get no handling: anything that is not a query is cast as a
            // modification tree.
            var modification = (DbModificationCommandTree)tree;
            var table = Table(modification.Target.Expression);
            variables[modification.Target.VariableName] = table;
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var sql = "INSERT INTO `" + table + "` (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property))) + ") VALUES ("
                    + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Value))) + ")";
                if (insert.Returning != null)
                {
                    var key = ((DbScanExpression)insert.Target.Expression).Target.ElementType.KeyMembers[0].Name;
                    sql += "; SELECT " + Projection(insert.Returning) + " FROM `" + table + "` WHERE row_count() > 0 AND `" + key + "` = LAST_INSERT_ID()";
                }
                return sql;
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                return "UPDATE `" + table + "` SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate);
            }
            return "DELETE FROM `" + table + "` WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate);
        }

        private static string Table(DbExpression scan)
        {
            var set = ((DbScanExpression)scan).Target;
            return set.Table ?? set.Name;
        }

        private static string Column(DbExpression property)
        {
            return "`" + ((DbPropertyExpression)property).Property.Name + "`";
        }

        private Select Relation(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    var table = Table(e);
                    return new Select { From = "`" + table + "`", Row = table };
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    var s = Bind(filter.Input.VariableName, filter.Input.Expression, x => x.Columns == null && x.Limit == null && x.Offset == null);
                    var predicate = Sql(filter.Predicate);
                    s.Where = s.Where == null ? predicate : "(" + s.Where + ") AND " + predicate;
                    return s;
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    s = Bind(project.Input.VariableName, project.Input.Expression, x => x.Columns == null);
                    s.Columns = Projection(project.Projection);
                    return s;
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    s = Bind(sort.Input.VariableName, sort.Input.Expression, x => x.Columns == null && x.Limit == null && x.Offset == null);
                    s.OrderBy = Order(sort.SortOrder);
                    return s;
                case DbExpressionKind.Skip:
                    var skip = (DbSkipExpression)e;
                    s = Bind(skip.Input.VariableName, skip.Input.Expression, x => x.Columns == null && x.Limit == null && x.Offset == null);
                    s.OrderBy = Order(skip.SortOrder);
                    s.Offset = Sql(skip.Count);
                    return s;
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    s = Relation(limit.Argument);
                    s.Limit = Sql(limit.Limit);
                    return s;
                case DbExpressionKind.GroupBy:
                    var group = (DbGroupByExpression)e;
                    s = Bind(group.Input.VariableName, group.Input.Expression, x => x.Columns == null && x.Limit == null && x.Offset == null);
                    variables[group.Input.GroupVariableName] = s.Row;
                    s.OrderBy = null;
                    var names = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties.Select(p => "`" + p.Name + "`").ToList();
                    var columns = group.Keys.Select(Sql).ToList();
                    if (columns.Count > 0) s.GroupBy = string.Join(", ", columns);
                    columns.AddRange(group.Aggregates.Select(a => AggregateName(a) + "(" + string.Join(", ", a.Arguments.Select(Sql)) + ")"));
                    s.Columns = string.Join(", ", columns.Select((c, i) => c + " AS " + names[i]));
                    return s;
                // Inner joins are the only join kind turned into SQL here; the MySql provider's
                // generator also handles left, full and cross joins.
                case DbExpressionKind.InnerJoin:
                    var join = (DbJoinExpression)e;
                    var row = new Dictionary<string, object>();
                    var from = JoinInput(join.Left, row) + " INNER JOIN " + JoinInput(join.Right, row);
                    return new Select { From = from + " ON " + Sql(join.JoinCondition), Row = row };
            }
            // Relational nodes outside this switch, such as unions, distinct or apply, throw here,
            // where the MySql provider generates SQL for them.
            throw new NotSupportedException("MariaDB stand-in: no SQL for " + e.ExpressionKind);
        }

        // The SELECT over input, with name bound to its rows: merged when canMerge says so, else wrapped.
        private Select Bind(string name, DbExpression input, Func<Select, bool> canMerge)
        {
            Select s;
            if (input.ExpressionKind == DbExpressionKind.Scan)
            {
                s = new Select { From = "`" + Table(input) + "` AS `" + name + "`", Row = name };
            }
            else
            {
                s = Relation(input);
                if (!canMerge(s))
                {
                    s = new Select { From = "(" + s + ") AS `" + name + "`", Row = name };
                }
            }
            variables[name] = s.Row;
            return s;
        }

        private string JoinInput(DbExpressionBinding binding, Dictionary<string, object> row)
        {
            var s = Bind(binding.VariableName, binding.Expression, x => x.Columns == null && x.Where == null && x.OrderBy == null && x.Limit == null && x.Offset == null);
            row[binding.VariableName] = s.Row;
            return s.Row is string ? s.From : "(" + s.From + ")";
        }

        private static string AggregateName(DbAggregate aggregate)
        {
            return ((DbFunctionAggregate)aggregate).Function.Name.ToUpperInvariant();
        }

        private string Projection(DbExpression projection)
        {
            var instance = (DbNewInstanceExpression)projection;
            var properties = ((RowType)instance.ResultType.EdmType).Properties;
            return string.Join(", ", instance.Arguments.Select((a, i) => Sql(a) + " AS `" + properties[i].Name + "`"));
        }

        private string Order(IEnumerable<DbSortClause> keys)
        {
            return string.Join(", ", keys.Select(k => Sql(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        private object Row(DbExpression e)
        {
            var property = e as DbPropertyExpression;
            return property == null
                ? variables[((DbVariableReferenceExpression)e).VariableName]
                : ((Dictionary<string, object>)Row(property.Instance))[property.Property.Name];
        }

        private string Sql(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, ((DbConstantExpression)e).Value);
                    return "@" + name;
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null: return "NULL";
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return "`" + Row(property.Instance) + "`.`" + property.Property.Name + "`";
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not: return "(NOT " + Sql(((DbUnaryExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull: return "(" + Sql(((DbUnaryExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Cast: return Sql(((DbUnaryExpression)e).Argument);
            }
            // Scalar kinds outside this switch, such as arithmetic, LIKE, CASE and function calls,
            // throw here, where the MySql provider translates them.
            throw new NotSupportedException("MariaDB stand-in: no SQL for " + e.ExpressionKind);
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Sql(b.Left) + op + Sql(b.Right) + ")";
        }
    }
}
