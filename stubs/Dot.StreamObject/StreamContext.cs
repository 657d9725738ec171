// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    public class StreamContext
    {
        private readonly SqliteConnection _connection;
        private SqliteTransaction _transaction;

        public StreamContext(string dbName)
        {
            _connection = new SqliteConnection("Data Source=" + dbName);
        }

        // A writeable context works in one transaction; a read-only one reads without holding locks.
        public bool Writeable { get; set; }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve c)
        {
            var args = new List<object>();
            return Load(c.EntityType, c.ToSql(args, c.Top), args);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve c) where T : EntityObject
        {
            return RetrieveEntitys(c).ConvertAll(e => (T)e);
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve c)
        {
            var args = new List<object>();
            var found = Load(c.EntityType, c.ToSql(args, 1), args);
            return found.Count > 0 ? found[0] : null;
        }

        public void RetrieveEntity(EntityObject e)
        {
            var args = new List<object>();
            string sql = "SELECT * FROM " + Mapping.TableName(e.GetType()) + " WHERE " + KeyWhere(e, args);
            using (var command = CreateCommand(sql, args))
            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    Mapping.Fill(e, reader);
                }
                else
                {
                    e.Verified = false;
                }
            }
        }

        public void SaveChanges(EntityObject e)
        {
            string table = Mapping.TableName(e.GetType());
            var keyArgs = new List<object>();
            string where = KeyWhere(e, keyArgs);
            bool exists;
            using (var command = CreateCommand("SELECT COUNT(*) FROM " + table + " WHERE " + where, keyArgs))
            {
                exists = Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
            var args = new List<object>();
            var columns = new List<string>();
            foreach (var column in TableInfo(table))
            {
                var property = Mapping.Find(e.GetType(), column.Key);
                if (property != null)
                {
                    columns.Add(column.Key);
                    args.Add(property.GetValue(e));
                }
            }
            string sql;
            if (exists)
            {
                var sets = columns.ConvertAll(c => c + " = @p" + columns.IndexOf(c));
                sql = "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + KeyWhere(e, args);
            }
            else
            {
                var names = columns.ConvertAll(c => "@p" + columns.IndexOf(c));
                sql = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", names) + ")";
            }
            using (var command = CreateCommand(sql, args))
            {
                command.ExecuteNonQuery();
            }
            e.Verified = true;
        }

        public void DeleteEntity(EntityObject e)
        {
            var args = new List<object>();
            string sql = "DELETE FROM " + Mapping.TableName(e.GetType()) + " WHERE " + KeyWhere(e, args);
            using (var command = CreateCommand(sql, args))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Commit()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction = null;
            }
        }

        public void RollBack()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction = null;
            }
        }

        public void Close()
        {
            RollBack();
            _connection.Close();
        }

        internal SqliteCommand CreateCommand(string sql, List<object> args)
        {
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
            if (_transaction == null && Writeable)
            {
                _transaction = _connection.BeginTransaction();
            }
            var command = _connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = _transaction;
            for (int i = 0; args != null && i < args.Count; i++)
            {
                command.Parameters.Add(new SqliteParameter("@p" + i, Mapping.ToDb(args[i])));
            }
            return command;
        }

        private List<EntityObject> Load(Type type, string sql, List<object> args)
        {
            var result = new List<EntityObject>();
            using (var command = CreateCommand(sql, args))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var entity = (EntityObject)Activator.CreateInstance(type);
                    Mapping.Fill(entity, reader);
                    result.Add(entity);
                }
            }
            return result;
        }

        private List<KeyValuePair<string, long>> TableInfo(string table)
        {
            var result = new List<KeyValuePair<string, long>>();
            using (var command = CreateCommand("PRAGMA table_info(" + table + ")", null))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(new KeyValuePair<string, long>(Convert.ToString(reader["name"]), Convert.ToInt64(reader["pk"])));
                }
            }
            return result;
        }

        private string KeyWhere(EntityObject e, List<object> args)
        {
            var keys = TableInfo(Mapping.TableName(e.GetType())).FindAll(c => c.Value > 0);
            keys.Sort((a, b) => a.Value.CompareTo(b.Value));
            var terms = new List<string>();
            foreach (var key in keys)
            {
                args.Add(Mapping.Find(e.GetType(), key.Key).GetValue(e));
                terms.Add(key.Key + " = @p" + (args.Count - 1));
            }
            return string.Join(" AND ", terms);
        }
    }
}
