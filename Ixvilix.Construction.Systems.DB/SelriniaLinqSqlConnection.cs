/*
 * Holds a LINQ to SQL context and an optional System.Transactions TransactionScope, and forwards
 * submission, SQL, queries, refresh, table access and reader translation to the context. A
 * BeginTransaction overload creates the scope, making it the ambient transaction that the
 * context's connection joins when it opens. Commit completes and then disposes the scope; Rollback
 * disposes it without completing, which aborts the work. CreateConnection and Dispose discard any
 * open scope this way and dispose the current context. The default constructor leaves the context
 * null, so CreateConnection must run before any forwarding call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.Linq;
using System.Data.Common;

/************************************************************
 * 
 * LinqのDataContextを対象とした
 * Connectionクラス。TransactionScopeによる
 * Transaction機構に対応しています。
 * 
************************************************************/
namespace Ixvilix.Construction.Systems.DB {
    /// <summary>
    /// Linq用のConnectionクラス
    /// </summary>
    /// <typeparam name="TDataContext">DataContext</typeparam>
    public class SelriniaLinqSqlConnection<TDataContext> where TDataContext : DataContext {

        #region プロパティ

        /// <summary>
        /// コンテキストクラス
        /// </summary>
        private TDataContext _context;
        /// <summary>
        /// 取得: コンテキストクラス
        /// </summary>
        public TDataContext Context {
            get {
                return _context;
            }
        }

        /// <summary>
        /// トランザクションスコープ
        /// </summary>
        private TransactionScope _transactionScope;


        /// <summary>
        /// トランザクションスコープが開始しているかどうかを取得する。
        /// </summary>
        public Boolean IsTransactionStarted {
            get {
                // True from a BeginTransaction call until Commit, Rollback, CreateConnection or
                // Dispose clears the scope.
                if (_transactionScope != null) {
                    return true;
                }
                else
                    return false;
            }
        }

        #endregion


        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SelriniaLinqSqlConnection() {

        }

        /// <summary>
        /// 初期化しながらコンストラクタ
        /// </summary>
        /// <param name="dataContext">Linq用DataContext</param>
        public SelriniaLinqSqlConnection(TDataContext dataContext) {
            _context = dataContext;
        }

        /// <summary>
        /// 初期化しながらコンストラクタ（非ジェネリクス）
        /// </summary>
        /// <param name="dataContext">Linq用DataContext</param>
        public SelriniaLinqSqlConnection(DataContext dataContext) {
            // The cast throws InvalidCastException when dataContext is not a TDataContext; a null
            // argument leaves the context null.
            _context = (TDataContext)dataContext;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// TDataContextクラスを指定して、内部で保有するDataContextを新規に作成する。
        /// </summary>
        /// <param name="dataContext">
        /// TDataContextクラス
        /// </param>
        public void CreateConnection(TDataContext dataContext) {

            // Disposing a scope that was not completed rolls back its transaction. The old context
            // is then disposed, since this wrapper owns whichever context it holds.
            if (this._transactionScope != null) {
                this._transactionScope.Dispose();
                this._transactionScope = null;
            }
            if (this._context != null) {
                this._context.Dispose();
            }

            this._context = dataContext;

        }

        /// <summary>
        /// すべてのリソースを解放する
        /// </summary>
        public void Dispose() {

            if (this._transactionScope != null) {
                this._transactionScope.Dispose();
                this._transactionScope = null;
            }

            if (_context != null) {
                _context.Dispose();
            }
            // Clearing the field makes later forwarding calls throw NullReferenceException.
            _context = null;
        }

        /// <summary>
        /// Transactionを開始する。
        /// </summary>
        public void BeginTransaction() {
            // Without options the scope joins an existing ambient transaction or creates a new
            // one, which uses Serializable isolation and the default timeout. A TransactionScope
            // must be disposed on the thread that created it, so Commit and Rollback belong on
            // that thread.
            _transactionScope = new TransactionScope();
        }

        /// <summary>
        /// 強制的に分離レベルを指定して、Transactionを開始する。
        /// </summary>
        /// <param name="isolationLevel">
        /// 分離レベル
        /// </param>
        public void BeginTransaction(IsolationLevel isolationLevel) {

            // With Required, if an ambient transaction already exists, the requested isolation
            // level must match it, or the constructor throws ArgumentException.
            TransactionOptions tOption = new TransactionOptions();
            tOption.IsolationLevel = isolationLevel;

            _transactionScope = new TransactionScope(TransactionScopeOption.Required, tOption);
        }

        /// <summary>
        /// Transactionのタイムアウトの設定をしつつ、Transactionを開始する。
        /// </summary>
        /// <param name="timeout">
        /// 指定のタイムアウト。
        /// </param>
        public void BeginTransaction(TimeSpan timeout) {

            // If the scope is not completed within timeout, the transaction aborts and the Dispose
            // in Commit then fails.
            TransactionOptions tOption = new TransactionOptions();
            tOption.Timeout = timeout;

            _transactionScope = new TransactionScope(TransactionScopeOption.Required, tOption);
        }

        /// <summary>
        /// Isolationレベルとタイムアウトを明示的に指定して、Transactionを開始する。
        /// </summary>
        /// <param name="isolationLevel">
        /// 分離レベル
        /// </param>
        /// <param name="timeout">
        /// 指定のタイムアウト。
        /// </param>
        public void BeginTransaction(IsolationLevel isolationLevel, TimeSpan timeout) {

            TransactionOptions tOption = new TransactionOptions();
            tOption.IsolationLevel = isolationLevel;
            tOption.Timeout = timeout;

            _transactionScope = new TransactionScope(TransactionScopeOption.Required, tOption);
        }


        /// <summary>
        /// Transactionをコミットする。
        /// </summary>
        public void Commit() {
            // Throws NullReferenceException when no scope is open. Complete followed by Dispose
            // commits only if this scope created the transaction; a joined scope leaves the commit
            // to the outer scope.
            _transactionScope.Complete();
            _transactionScope.Dispose();
            _transactionScope = null;
        }

        /// <summary>
        /// Transactionをロールバックする。
        /// </summary>
        public void Rollback() {
            _transactionScope.Dispose();
            _transactionScope = null;
        }

        /// <summary>
        /// すべての実行結果をデータベースにコミットする
        /// </summary>
        public void SubmitChanges() {
            // Uses the default conflict mode, so the first change conflict reaches the caller as
            // ChangeConflictException.
            _context.SubmitChanges();
        }

        /// <summary>
        /// すべての実行結果をデータベースにコミットする
        /// </summary>
        /// <param name="refreshMode">競合発生時の解決モード</param>
        public void SubmitChanges(RefreshMode refreshMode) {
            try {
                // ContinueOnConflict tries every pending change and collects all conflicts in
                // ChangeConflicts before throwing, so the catch block can resolve them together.
                // KeepCurrentValues keeps the local values, KeepChanges merges local edits over
                // database values, and OverwriteCurrentValues takes the database values.
                _context.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (ChangeConflictException) {
                // 競合箇所を指定のモードで解決する
                foreach (ObjectChangeConflict occ in _context.ChangeConflicts) {
                    // The resubmit uses the default mode, so a new conflict arising after
                    // resolution propagates as ChangeConflictException.
                    occ.Resolve(refreshMode);
                }
                // 解決した値を再度コミットする
                _context.SubmitChanges();
            }
        }

        /// <summary>
        /// SQL文を直接発行する。
        /// </summary>
        /// <param name="sql">実行するSQL文字列</param>
        /// <returns>実行行数</returns>
        public int ExecuteSql(String sql) {
            // ExecuteCommand treats sql as a format string with these parameters, so braces in sql
            // are parsed as placeholders and {0} binds to the value 1.
            return _context.ExecuteCommand(sql, new object[] { 1 });
        }

        /// <summary>
        /// ストアドをtableで結果取得
        /// </summary>
        /// <typeparam name="TResult">戻り値としたい型</typeparam>
        /// <param name="query">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>結果</returns>
        public IEnumerable<TResult> ExecuteQuery<TResult>(string query, params object[] parameters) {
            // Placeholders {0}, {1} and so on become SQL parameters, and result columns map to
            // TResult members by name.
            return _context.ExecuteQuery<TResult>(query, parameters);
        }

        /// <summary>
        /// linqによる指定エンティティの再取得。DBの状態が最新となる。
        /// </summary>
        /// <param name="queryable">対象のIQueryable</param>
        /// <param name="refreshMode">リフレッシュモード</param>
        public void Refresh(IQueryable queryable, RefreshMode refreshMode) {

            _context.Refresh(refreshMode, queryable);

        }


        /// <summary>
        /// linqによる指定エンティティの再取得。DBの状態が最新となる。
        /// </summary>
        /// <param name="queryable">対象のIQueryable</param>
        public void Refresh(IQueryable queryable) {
            // Defaults to OverwriteCurrentValues, replacing unsubmitted local values with database
            // values.
            Refresh(queryable, RefreshMode.OverwriteCurrentValues);
        }



        /// <summary>
        /// linqによる指定エンティティの再取得。DBの状態が最新となる。
        /// </summary>
        /// <param name="enumerable">対象のIEnumerable</param>
        /// <param name="refreshMode">リフレッシュモード</param>
        public void Refresh(IEnumerable enumerable, RefreshMode refreshMode) {
            _context.Refresh(refreshMode, enumerable);
        }

        /// <summary>
        /// linqによる指定エンティティの再取得。DBの状態が最新となる。※RefreshModeを「OverwriteCurrentValues」で実行する。
        /// </summary>
        /// <param name="enumerable">対象のIEnumerable</param>
        public void Refresh(IEnumerable enumerable) {
            Refresh(enumerable, RefreshMode.OverwriteCurrentValues);
        }

        /// <summary>
        /// Linq用のテーブルクラス取得
        /// </summary>
        /// <typeparam name="Type">取得したい型</typeparam>
        /// <returns>Tableクラス</returns>
        public Table<Type> GetTable<Type>() where Type : class{
            return _context.GetTable<Type>();
        }

        /// <summary>
        /// 読み取りから読み取り専用オブジェクトを変換する。
        /// </summary>
        /// <typeparam name="TResult">結果型</typeparam>
        /// <param name="reader">読み取りデータ</param>
        /// <returns>結果取得</returns>
        public IEnumerable<TResult> Translate<TResult>(DbDataReader reader) {
            // Maps each row to TResult by column name; the reader must stay open until the
            // returned sequence is enumerated.
            return _context.Translate<TResult>(reader);
        }


        #endregion
    }

}
