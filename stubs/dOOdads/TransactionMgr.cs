// Stands in for MyGeneration's dOOdads over SQLite (Mono.Data.Sqlite); written from its callers.
using System;
using Mono.Data.Sqlite;

namespace MyGeneration.dOOdads
{
	/// <summary>
	/// One per thread; transactions nest, and only the outermost commit writes. While one is open
	/// every load and save on the thread uses its connection.
	/// </summary>
	public class TransactionMgr
	{
		[ThreadStatic]
		private static TransactionMgr instance;

		private int level;

		internal SqliteConnection Connection { get; private set; }

		internal SqliteTransaction Transaction { get; private set; }

		public static TransactionMgr ThreadTransactionMgr()
		{
			if (instance == null) instance = new TransactionMgr();
			return instance;
		}

		public static void ThreadTransactionMgrReset()
		{
			if (instance != null) instance.Close();
			instance = null;
		}

		public void BeginTransaction()
		{
			if (level++ == 0)
			{
				Connection = BusinessEntity.Connect();
				Transaction = Connection.BeginTransaction();
			}
		}

		public void CommitTransaction()
		{
			if (--level == 0)
			{
				Transaction.Commit();
				Close();
			}
		}

		public void RollbackTransaction()
		{
			if (Transaction != null) Transaction.Rollback();
			Close();
		}

		private void Close()
		{
			if (Connection != null) Connection.Close();
			Connection = null;
			Transaction = null;
			level = 0;
		}
	}
}
