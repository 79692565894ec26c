/*
 * Wraps one OLE DB connection, optionally with one transaction over it, so callers can read into a
 * DataTable, write a DataTable's changes back and run statements against the same session. Open
 * must come first, because Fill, Update and Execute all use the connection it creates. Close then
 * commits any transaction and releases the connection. If any of those calls throws, the
 * transaction is rolled back and the connection is dropped before the exception is rethrown, so
 * Open must run again before further use.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.DB
{
	public class SelriniaOleDb
	{
		/// <summary>
		/// Named value for the constructor's second argument, so a transactional instance reads as
		/// new SelriniaOleDb(cs, SelriniaOleDb.BeginTransaction).
		/// </summary>
		public const bool BeginTransaction = true;
		OleDbConnection _oleDbConnection;
		OleDbTransaction _oleDbTransaction;
		string _connectionString;
		bool _beginTransaction;
        public int CommandTimeout { get; set; }

        public SelriniaOleDb(string connectionString) : this(connectionString, false) { }
        public SelriniaOleDb(string connectionString, bool beginTransaction)
		{
			_connectionString = connectionString;
			_beginTransaction = beginTransaction;
            // -1 leaves each command's provider default timeout; any value of 0 or more is copied
            // onto the command before it runs.
            CommandTimeout = -1;
		}
		public void Open()
		{
			_oleDbConnection = new OleDbConnection(_connectionString);
			_oleDbConnection.Open();
			if (_beginTransaction)
			{
				_oleDbTransaction = _oleDbConnection.BeginTransaction();
			}
		}
		public void Close()
		{
			// Close is the only place a transaction is committed, so work done under one is kept
			// only once Close runs.
			if (_oleDbTransaction != null)
			{
				_oleDbTransaction.Commit();
				_oleDbTransaction.Dispose();
				_oleDbTransaction = null;
			}
			_oleDbConnection.Close();
			_oleDbConnection.Dispose();
			_oleDbConnection = null;
		}
		public void Fill(DataTable dataTable, string commandText)
		{
			OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(commandText, _oleDbConnection);
			// AddWithKey also loads primary key information into the table, which lets rows be
			// matched by key.
			oleDbDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			try
			{
                if (CommandTimeout > -1)
                {
                    oleDbDataAdapter.SelectCommand.CommandTimeout = CommandTimeout;
                }
                oleDbDataAdapter.SelectCommand.Transaction = _oleDbTransaction;
                oleDbDataAdapter.Fill(dataTable);
			}
			catch
			{
				if (_oleDbTransaction != null)
				{
					_oleDbTransaction.Rollback();
					_oleDbTransaction.Dispose();
					_oleDbTransaction = null;
				}
				_oleDbConnection.Close();
				_oleDbConnection.Dispose();
				_oleDbConnection = null;
				throw;
			}
			finally
			{
				oleDbDataAdapter.Dispose();
			}
		}
		public void Update(DataTable dataTable, string commandText)
		{
			OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(commandText, _oleDbConnection);
			// The builder derives insert, update and delete commands from the select in
			// commandText, which adapter.Update needs to write the table's changed rows.
			OleDbCommandBuilder oleDbCommandBuilder = new OleDbCommandBuilder(oleDbDataAdapter);
			try
			{
                if (CommandTimeout > -1)
                {
                    oleDbDataAdapter.SelectCommand.CommandTimeout = CommandTimeout;
                }
                oleDbDataAdapter.SelectCommand.Transaction = _oleDbTransaction;
				oleDbDataAdapter.Update(dataTable);
			}
			catch
			{
				if (_oleDbTransaction != null)
				{
					_oleDbTransaction.Rollback();
					_oleDbTransaction.Dispose();
					_oleDbTransaction = null;
				}
				_oleDbConnection.Close();
				_oleDbConnection.Dispose();
				_oleDbConnection = null;
				throw;
			}
			finally
			{
				oleDbDataAdapter.Dispose();
				oleDbCommandBuilder.Dispose();
			}
		}
		public void Execute(string commandText)
		{
			OleDbCommand oleDbCommand = new OleDbCommand(commandText, _oleDbConnection, _oleDbTransaction);
			try
			{
                if (CommandTimeout > -1)
                {
                    oleDbCommand.CommandTimeout = CommandTimeout;
                }
                oleDbCommand.Transaction = _oleDbTransaction;
				oleDbCommand.ExecuteNonQuery();
			}
			catch
			{
				if (_oleDbTransaction != null)
				{
					_oleDbTransaction.Rollback();
					_oleDbTransaction.Dispose();
					_oleDbTransaction = null;
				}
				_oleDbConnection.Close();
				_oleDbConnection.Dispose();
				_oleDbConnection = null;
				throw;
			}
			finally
			{
				oleDbCommand.Dispose();
			}
		}
	}
}
