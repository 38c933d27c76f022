// Replacement for System.Data.OleDb: the Jet OLE DB provider can't be had here, so these classes
// hand on to SQLite through Mono.Data.Sqlite, and the .dm database is a SQLite file. Only what
// the add-in calls is here. See README.md.
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbException : Exception
	{
		public OleDbException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public class OleDbConnection
	{
		private readonly string connectionString;
		internal SqliteConnection sqlite;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(CStrFunction));
		}

		public OleDbConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		// Opens the existing file named by Data Source; a missing file is an error, as with Jet.
		public void Open()
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			string path = (string) builder["Data Source"];
			if (!File.Exists(path))
				throw new OleDbException("Could not find file '" + path + "'.", null);
			sqlite = new SqliteConnection("Data Source=" + path);
			sqlite.Open();
		}
	}

	public class OleDbCommand
	{
		private readonly string commandText;

		public OleDbCommand(string commandText)
		{
			this.commandText = commandText;
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.commandText = commandText;
			Connection = connection;
		}

		public OleDbConnection Connection { get; set; }

		public OleDbDataReader ExecuteReader()
		{
			try
			{
				SqliteCommand command = new SqliteCommand(commandText, Connection.sqlite);
				return new OleDbDataReader(command.ExecuteReader());
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool HasRows
		{
			get { return reader.HasRows; }
		}

		public bool Read()
		{
			try
			{
				return reader.Read();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		public object GetValue(int i)
		{
			return reader.GetValue(i);
		}

		// SQLite's count(*) is a 64-bit integer.
		public int GetInt32(int i)
		{
			return Convert.ToInt32(reader.GetValue(i));
		}

		public void Close()
		{
			reader.Close();
		}
	}

	// Jet's CStr(): a value as text.
	[SqliteFunction(Name = "CStr", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal class CStrFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return Convert.ToString(args[0], CultureInfo.InvariantCulture);
		}
	}
}
