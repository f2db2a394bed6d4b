// Stands in for the DapperExtensions library (not served by any registry): only what the program
// calls -- Insert<T> and Update<T> on a connection -- written on top of Dapper, with the library's
// default mapping: table = class name, key = the property named "Id", else the first property whose
// name ends in "Id"; an integer key is an identity column (left out of the insert and read back),
// a Guid key gets a new Guid when empty, any other key is assigned by the caller.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Dapper;

namespace DapperExtensions
{
    public static class DapperExtensions
    {
        public static dynamic Insert<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            var map = EntityMap.For(typeof(T));
            var key = map.Key;
            if (key != null && key.PropertyType == typeof(Guid) && (Guid)key.GetValue(entity) == Guid.Empty)
                key.SetValue(entity, Guid.NewGuid());
            var cols = map.Columns.Where(p => !(map.IsIdentity && p == key)).ToList();
            var sql = "INSERT INTO [" + map.Table + "] (" + string.Join(", ", cols.Select(p => "[" + p.Name + "]")) + ") VALUES (" + string.Join(", ", cols.Select(p => "@" + p.Name)) + ")";
            if (map.IsIdentity)
            {
                sql += "; SELECT CAST(SCOPE_IDENTITY() AS BIGINT) AS [Id]";
                var id = connection.Query<long?>(sql, entity, transaction, true, commandTimeout).FirstOrDefault() ?? 0L;
                key.SetValue(entity, Convert.ChangeType(id, Nullable.GetUnderlyingType(key.PropertyType) ?? key.PropertyType));
                return key.GetValue(entity);
            }
            connection.Execute(sql, entity, transaction, commandTimeout);
            return key?.GetValue(entity);
        }

        public static bool Update<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            var map = EntityMap.For(typeof(T));
            if (map.Key == null) throw new ArgumentException("DapperExtensions: no key property on " + typeof(T).Name);
            var cols = map.Columns.Where(p => p != map.Key).ToList();
            var sql = "UPDATE [" + map.Table + "] SET " + string.Join(", ", cols.Select(p => "[" + p.Name + "] = @" + p.Name)) + " WHERE [" + map.Key.Name + "] = @" + map.Key.Name;
            return connection.Execute(sql, entity, transaction, commandTimeout) > 0;
        }
    }

    internal class EntityMap
    {
        static readonly Dictionary<Type, EntityMap> Maps = new Dictionary<Type, EntityMap>();
        static readonly Type[] IdentityTypes = { typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong) };

        public string Table;
        public List<PropertyInfo> Columns;
        public PropertyInfo Key;
        public bool IsIdentity;

        public static EntityMap For(Type type)
        {
            lock (Maps)
            {
                EntityMap map;
                if (Maps.TryGetValue(type, out map)) return map;
                map = new EntityMap { Table = type.Name };
                map.Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)).ToList();
                map.Key = map.Columns.FirstOrDefault(p => string.Equals(p.Name, "id", StringComparison.OrdinalIgnoreCase))
                          ?? map.Columns.FirstOrDefault(p => p.Name.EndsWith("id", StringComparison.OrdinalIgnoreCase));
                map.IsIdentity = map.Key != null && IdentityTypes.Contains(map.Key.PropertyType);
                Maps[type] = map;
                return map;
            }
        }

        static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                   || t == typeof(DateTimeOffset) || t == typeof(Guid) || t == typeof(TimeSpan) || t == typeof(byte[]);
        }
    }
}
