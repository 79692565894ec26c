/*
 * Wraps one SQL Server connection, optionally with one transaction, so several fills, table
 * updates and statements run on the same session. Open must be called first to create the
 * connection and, when requested, start the transaction. Close commits that transaction and
 * releases the connection. On any failure in Fill, Update or Execute, the transaction is rolled
 * back and the connection is discarded before the exception is rethrown, so the instance must be
 * reopened to be used again.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.DB
{
	public class SelriniaSqlClient
	{
		public const bool BeginTransaction = true;
		SqlConnection _sqlConnection;
		SqlTransaction _sqlTransaction;
		string _connectionString;
		bool _beginTransaction;
        public int CommandTimeout { get; set; }

        public SelriniaSqlClient(string connectionString) : this(connectionString, false) { }
        public SelriniaSqlClient(string connectionString, bool beginTransaction)
		{
			_connectionString = connectionString;
			_beginTransaction = beginTransaction;
            // With the default -1, commands keep their own timeout; setting it to 60, for example,
            // gives each command 60 seconds.
            CommandTimeout = -1;
		}
		public void Open()
		{
			_sqlConnection = new SqlConnection(_connectionString);
			_sqlConnection.Open();
			if (_beginTransaction)
			{
				_sqlTransaction = _sqlConnection.BeginTransaction();
			}
		}
		public void Close()
		{
			if (_sqlTransaction != null)
			{
				// Reaching Close without an earlier failure is what commits the transaction; a
				// failure has already rolled it back and cleared it.
				_sqlTransaction.Commit();
				_sqlTransaction.Dispose();
				_sqlTransaction = null;
			}
			_sqlConnection.Close();
			_sqlConnection.Dispose();
			_sqlConnection = null;
		}
		public void Fill(DataTable dataTable, string commandText)
		{
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(commandText, _sqlConnection);
			// AddWithKey brings in primary key information, so filled rows carry the keys a later
			// Update can match on.
			sqlDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			try
			{
                if (CommandTimeout > -1)
                {
                    sqlDataAdapter.SelectCommand.CommandTimeout = CommandTimeout;
                }
                sqlDataAdapter.SelectCommand.Transaction = _sqlTransaction;
                sqlDataAdapter.Fill(dataTable);
			}
			catch
			{
				// Any failure ends the unit of work: pending changes are undone and _sqlConnection
				// becomes null until Open runs again.
				if (_sqlTransaction != null)
				{
					_sqlTransaction.Rollback();
					_sqlTransaction.Dispose();
					_sqlTransaction = null;
				}
				_sqlConnection.Close();
				_sqlConnection.Dispose();
				_sqlConnection = null;
				throw;
			}
			finally
			{
				sqlDataAdapter.Dispose();
			}
		}
		public void Update(DataTable dataTable, string commandText)
		{
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(commandText, _sqlConnection);
			// The builder generates the insert, update and delete commands from the select in
			// commandText; without them adapter.Update could not write changed rows.
			SqlCommandBuilder sqlCommandBuilder = new SqlCommandBuilder(sqlDataAdapter);
			try
			{
                if (CommandTimeout > -1)
                {
                    sqlDataAdapter.SelectCommand.CommandTimeout = CommandTimeout;
                }
                sqlDataAdapter.SelectCommand.Transaction = _sqlTransaction;
				sqlDataAdapter.Update(dataTable);
			}
			catch
			{
				if (_sqlTransaction != null)
				{
					_sqlTransaction.Rollback();
					_sqlTransaction.Dispose();
					_sqlTransaction = null;
				}
				_sqlConnection.Close();
				_sqlConnection.Dispose();
				_sqlConnection = null;
				throw;
			}
			finally
			{
				sqlDataAdapter.Dispose();
				sqlCommandBuilder.Dispose();
			}
		}
		public void Execute(string commandText)
		{
			SqlCommand sqlCommand = new SqlCommand(commandText, _sqlConnection, _sqlTransaction);
			try
			{
                if (CommandTimeout > -1)
                {
                    sqlCommand.CommandTimeout = CommandTimeout;
                }
				sqlCommand.Transaction = _sqlTransaction;
				sqlCommand.ExecuteNonQuery();
			}
			catch
			{
				if (_sqlTransaction != null)
				{
					_sqlTransaction.Rollback();
					_sqlTransaction.Dispose();
					_sqlTransaction = null;
				}
				_sqlConnection.Close();
				_sqlConnection.Dispose();
				_sqlConnection = null;
				throw;
			}
			finally
			{
				sqlCommand.Dispose();
			}
		}
	}
}
