// Stands in for the SQLite4Unity3d library's SQLite.cs (everything but src/SQLite4Unity3d/SQLiteEx.cs): a thin facade
// over the package sqlite-net-pcl with only the members the game calls. The package's errors come out as the game's
// own SQLite4Unity3d.SQLiteException (declared in SQLiteEx.cs), so the game's catch blocks fire.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SQLite4Unity3d
{
	[Flags]
	public enum SQLiteOpenFlags
	{
		ReadWrite = 2, Create = 4
	}

	public enum CreateFlags
	{
		None = 0
	}

	public static class SQLite3
	{
		public enum Result { }

		// SQLiteEx.cs is compiled into the game's assembly, which this one cannot reference: its exception is
		// reached by name, through its own static New(Result, string).
		internal static T Run<T>(Func<T> call)
		{
			try
			{
				return call();
			}
			catch (SQLite.SQLiteException e)
			{
				Type type = Type.GetType("SQLite4Unity3d.SQLiteException, Assembly-CSharp", true);
				object[] args = { (Result)(int)e.Result, e.Message };
				throw (Exception)type.GetMethod("New", new[] { typeof(Result), typeof(string) }).Invoke(null, args);
			}
		}
	}

	public class SQLiteConnection
	{
		readonly SQLite.SQLiteConnection db;

		public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = false)
		{
			db = SQLite3.Run(() => new SQLite.SQLiteConnection(databasePath, (SQLite.SQLiteOpenFlags)(int)openFlags, storeDateTimeAsTicks));
		}

		public void CreateTable<T>(CreateFlags createFlags = CreateFlags.None)
		{
			SQLite3.Run(() => db.CreateTable<T>((SQLite.CreateFlags)(int)createFlags));
		}

		public int DropTable<T>()
		{
			return SQLite3.Run(() => db.DropTable<T>());
		}

		public int DeleteAll<T>()
		{
			return SQLite3.Run(() => db.DeleteAll<T>());
		}

		public int Insert(object obj)
		{
			return SQLite3.Run(() => db.Insert(obj));
		}

		public int Execute(string query, params object[] args)
		{
			return SQLite3.Run(() => db.Execute(query, args));
		}

		// The project's own addition: runs one statement and answers the number of rows it changed.
		public int SQLitePassByQuery(string query)
		{
			return Execute(query);
		}

		public TableQuery<T> Table<T>() where T : new()
		{
			return new TableQuery<T>(db.Table<T>());
		}
	}

	// Rows are read when the query is enumerated, as in the library.
	public class TableQuery<T> : IEnumerable<T> where T : new()
	{
		readonly SQLite.TableQuery<T> query;

		internal TableQuery(SQLite.TableQuery<T> query)
		{
			this.query = query;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return SQLite3.Run(() => query.ToList()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	// Named only by SQLiteEx.cs (NotNullConstraintViolationException); nothing here creates one.
	public class TableMapping
	{
		public Column[] Columns { get; private set; }

		public class Column
		{
			readonly SQLite.TableMapping.Column column;

			public bool IsNullable { get { return column.IsNullable; } }

			public object GetValue(object obj)
			{
				return column.GetValue(obj);
			}
		}
	}
}
