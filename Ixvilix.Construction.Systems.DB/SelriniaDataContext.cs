/*
 * Wraps a LINQ to SQL DataContext built from a connection string. It forwards commands, queries,
 * table access, refresh, transactions and submission to that context, and has static helpers that
 * clear the connection pool, wait for the database to exist and copy entity properties. The
 * constructor creates the context, opens its connection if the database exists, then builds four
 * SelriniaDbEntity holders through overridable factories and gives each the same context.
 * CommitTransaction and RollbackTransaction use the transaction that BeginTransaction stores on
 * the context, so BeginTransaction must come first. SubmitChanges retries after SQL errors until
 * it succeeds or the user picks Cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using Ixvilix.Construction.Systems.Utility;

/************************************************************
 * 
 * データコンテキストのラッパークラス
 * 
************************************************************/
namespace Ixvilix.Construction.Systems.DB {
    /// <summary>
    /// データコンテキストのラッパークラス
    /// </summary>
    /// <typeparam name="TDataContext">データコンテキスト</typeparam>
    public class SelriniaDataContext<TDataContext> : IDisposable
        where TDataContext : DataContext {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connection">コネクション文字列</param>
        public SelriniaDataContext(String connection) {

            // コネクションの作成
            DataContext = (TDataContext)Activator.CreateInstance(typeof(TDataContext), connection);

            // Activator.CreateInstance needs TDataContext to have a public constructor that takes
            // one String, the connection string. If the database does not exist yet, the wrapper
            // is still built but its connection stays closed; BeginTransaction opens it later.
            if (DataContext.DatabaseExists())
                DataContext.Connection.Open();


            // DBオブジェクト取得クラスの初期化
            Table = CreateDbEntityTable();
            // These factory calls are virtual and run inside this constructor, so a derived
            // class's overrides execute before that class's own constructor body and cannot rely
            // on fields it sets there.
            View = CreateDbEntityView();
            Procedure = CreateDbEntityProcedure();
            Function = CreateDbEntityFunction();

            // All four holders share one context instance; the setter is internal, so only this
            // assembly can assign it.
            Table.DataContext = DataContext;
            View.DataContext = DataContext;
            Procedure.DataContext = DataContext;
            Function.DataContext = DataContext;

        }

        /// <summary>
        /// 接続プールのクリア
        /// </summary>
        /// <param name="connection">接続情報</param>
        public static void ClearPool(String connection) {

            // SqlConnection.ClearPool clears the pool that belongs to this connection's connection
            // string, so the connection is used only as a key and is never opened.
            var sqlConnection = new SqlConnection(connection);
            SqlConnection.ClearPool(sqlConnection);
            sqlConnection.Dispose();

        }

        /// <summary>
        /// データベースの存在確認
        /// </summary>
        /// <param name="connection">接続情報</param>
        public static void CheckExists(String connection) {
            SelriniaDataContext<TDataContext>.CheckExists(connection, 60);
        }

        /// <summary>
        /// データベースの存在確認
        /// </summary>
        /// <param name="connection">接続情報</param>
        /// <param name="timeOutSecound">接続タイムアウト秒数(デフォルト値60)</param>
        public static void CheckExists(String connection, Int32 timeOutSecound) {

            var dc = new SelriniaDataContext<TDataContext>(connection);

            var counter = 0;
            // Polls once per second. With timeOutSecound 60, counter reaches 61 after the 61st
            // sleep, the continue test fails and the exception is thrown, so the wait lasts about
            // 61 seconds. A database found on the first check returns with no sleep.
            while (!dc.DatabaseExists) {
                System.Threading.Thread.Sleep(1000);
                counter++;
                if (counter <= timeOutSecound) continue;
                // Disposing before the throw releases the context on the timeout path as well.
                dc.Dispose();
                throw new Exception("データベースの接続が確立できませんでした。");
            }

            dc.Dispose();

        }

        /// <summary>
        /// データエンティティのコピー
        /// </summary>
        /// <typeparam name="TEntity">エンティティタイプ</typeparam>
        /// <param name="sourceEntity">コピーするデータエンティティ</param>
        /// <param name="destinationEntity">コピー先のデータエンティティ</param>
        public static void CopyEntity<TEntity>(TEntity sourceEntity, TEntity destinationEntity)
            where TEntity : class, new() {

            String[] exclusionFields = new string[] { };
            SelriniaDataContext<TDataContext>.CopyEntity<TEntity>(sourceEntity, destinationEntity, exclusionFields);

        }

        /// <summary>
        /// データエンティティのコピー
        /// </summary>
        /// <typeparam name="TEntity">エンティティタイプ</typeparam>
        /// <param name="sourceEntity">コピー元データ</param>
        /// <param name="destinationEntity">コピー先データ</param>
        /// <param name="exclusionFields">除外フィールドリスト</param>
        public static void CopyEntity<TEntity>(TEntity sourceEntity, TEntity destinationEntity, String[] exclusionFields)
            where TEntity : class, new() {

            // Reflects over sourceEntity's runtime type, so destinationEntity must have the same
            // properties, and every copied property needs a setter or SetValue throws. Each getter
            // runs before the exclusion test, even for excluded names, which must match exactly.
            // The copy is shallow: values implementing INotifyPropertyChanging,
            // INotifyPropertyChanged or IListSource are skipped, which in LINQ to SQL covers
            // entity objects and EntitySet collections. A null value matches none of these tests,
            // so it is copied.
            var properties = sourceEntity.GetType().GetProperties();
            foreach (PropertyInfo item in properties) {

                // プロパティの取得
                var value = item.GetValue(sourceEntity, null);

                // リンケージ関係と除外対象プロパティ以外はコピーを行う
                if (!(value is INotifyPropertyChanging) &&
                    !(value is INotifyPropertyChanged) &&
                    !(value is IListSource) &&
                    !exclusionFields.Contains(item.Name))
                    item.SetValue(destinationEntity, value, null);
            }

        }

        /// <summary>
        /// データコンテキストを取得
        /// </summary>
        protected TDataContext DataContext { get; private set; }

        /// <summary>
        /// テーブル用オブジェクト取得クラスの作成
        /// </summary>
        /// <returns>テーブル用オブジェクト取得クラス</returns>
        protected virtual SelriniaDbEntity<TDataContext> CreateDbEntityTable() {
            // A derived wrapper can override these factories to return derived holders, which
            // reach the context through the protected internal DataContext property.
            return new SelriniaDbEntity<TDataContext>();
        }

        /// <summary>
        /// ビュー用オブジェクト取得クラスの作成
        /// </summary>
        /// <returns>ビュー用オブジェクト取得クラス</returns>
        protected virtual SelriniaDbEntity<TDataContext> CreateDbEntityView() {
            return new SelriniaDbEntity<TDataContext>();
        }

        /// <summary>
        /// プロシージャ用オブジェクト取得クラスの作成
        /// </summary>
        /// <returns>プロシージャ用オブジェクト取得クラス</returns>
        protected virtual SelriniaDbEntity<TDataContext> CreateDbEntityProcedure() {
            return new SelriniaDbEntity<TDataContext>();
        }

        /// <summary>
        /// ファンクション用オブジェクト取得クラスの作成
        /// </summary>
        /// <returns>ファンクション用オブジェクト取得クラス</returns>
        protected virtual SelriniaDbEntity<TDataContext> CreateDbEntityFunction() {
            return new SelriniaDbEntity<TDataContext>();
        }

        #region クラスシンボル

        /// <summary>
        /// テーブルシンボル取得クラス
        /// </summary>
        public SelriniaDbEntity<TDataContext> Table {
            get;
            private set;
        }

        /// <summary>
        /// ビューシンボル取得クラス
        /// </summary>
        public SelriniaDbEntity<TDataContext> View {
            get;
            private set;
        }

        /// <summary>
        /// プロシージャシンボル取得クラス
        /// </summary>
        public SelriniaDbEntity<TDataContext> Procedure {
            get;
            private set;
        }

        /// <summary>
        /// ファンクションシンボル取得クラス
        /// </summary>
        public SelriniaDbEntity<TDataContext> Function {
            get;
            private set;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 取得又は設定するコマンドのタイムアウト時間
        /// </summary>
        public Int32 CommandTimeout {
            // Passes straight through to the context, where the value is in seconds and applies to
            // commands issued afterwards.
            get {
                return this.DataContext.CommandTimeout;
            }
            set {
                this.DataContext.CommandTimeout = value;
            }
        }

        /// <summary>
        /// データベースの存在確認
        /// </summary>
        public Boolean DatabaseExists {
            get {
                // Queries the server on every read; CheckExists polls this property.
                return DataContext.DatabaseExists();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose() {
            // The four holders share this context, so none of them may be used after this call.
            this.DataContext.Connection.Close();
            this.DataContext.Dispose();
        }

        /// <summary>
        /// トランザクションの開始
        /// </summary>
        public void BeginTransaction() {

            // BeginTransaction needs an open connection, which may still be closed if the database
            // did not exist when the wrapper was built.
            if (DataContext.Connection.State == ConnectionState.Closed) {
                DataContext.Connection.Open();
            }

            // With the transaction stored on the context, the context's SubmitChanges,
            // ExecuteCommand and queries run inside it until commit or rollback clears it.
            this.DataContext.Transaction = DataContext.Connection.BeginTransaction();

        }

        /// <summary>
        /// トランザクションのコミット
        /// </summary>
        public void CommitTransaction() {
            // Throws NullReferenceException unless BeginTransaction ran first. Setting the
            // property back to null lets later calls run without a transaction and lets
            // BeginTransaction start a new one.
            this.DataContext.Transaction.Commit();
            this.DataContext.Transaction.Dispose();
            this.DataContext.Transaction = null;
        }

        /// <summary>
        /// トランザクションのロールバック
        /// </summary>
        public void RollbackTransaction() {
            // Same precondition and reset as CommitTransaction.
            this.DataContext.Transaction.Rollback();
            this.DataContext.Transaction.Dispose();
            this.DataContext.Transaction = null;
        }

        /// <summary>
        /// SQLの実行
        /// </summary>
        /// <param name="command">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>影響を受けた行数</returns>
        public Int32 ExecuteCommand(String command, params Object[] parameters) {
            // The context binds parameters to the {0}, {1} placeholders in the text; the result is
            // the affected row count.
            return this.DataContext.ExecuteCommand(command, parameters);
        }

        /// <summary>
        /// ストアドをtableで結果取得
        /// </summary>
        /// <typeparam name="TResult">戻り値としたい型</typeparam>
        /// <param name="query">SQL</param>
        /// <param name="parameters">パラメータ</param>
        /// <returns>結果</returns>
        public IEnumerable<TResult> ExecuteQuery<TResult>(String query, params Object[] parameters) {
            return this.DataContext.ExecuteQuery<TResult>(query, parameters);
        }

        /// <summary>
        /// テーブルの取得
        /// </summary>
        /// <typeparam name="TEntity">データエンティティ</typeparam>
        /// <returns>テーブル</returns>
        public Table<TEntity> GetTable<TEntity>()
            where TEntity : class {
            return DataContext.GetTable<TEntity>();
        }

        /// <summary>
        /// データエンティティの再取得
        /// </summary>
        /// <param name="entities">データエンティティ</param>
        public void Refresh(IEnumerable entities) {
            // OverwriteCurrentValues loads database values into the listed entities and discards
            // their unsubmitted local edits.
            this.DataContext.Refresh(RefreshMode.OverwriteCurrentValues, entities);
        }

        /// <summary>
        /// データエンティティの再取得
        /// </summary>
        /// <param name="entities">データエンティティ</param>
        /// <param name="mode">再取得モード</param>
        public void Refresh(IEnumerable entities, RefreshMode mode) {
            this.DataContext.Refresh(mode, entities);
        }

        /// <summary>
        /// 変更のコミット
        /// </summary>
        public void SubmitChanges() {

            // Only a SqlException opens the retry dialog; any other exception, such as
            // ChangeConflictException, leaves at once. On Retry the same pending changes are
            // submitted again. On Cancel, throw rethrows the original SqlException with its stack
            // trace.
            Boolean result = false;
            while (!result) {

                try {

                    DataContext.SubmitChanges();
                    result = true;

                }
                catch (SqlException err) {

                    String message = String.Empty;
                    message += err.Message + "\n\n";
                    message += "暫く待ってから［再試行］をクリックしてください。\n";
                    message += "［キャンセル］をクリックすると、システムを強制終了します。";

                    DialogResult dr = SelriniaMessageBox.Show(message, SelriniaMessageBoxStyle.WarningRetryCancel);

                    if (dr == DialogResult.Cancel) {
                        throw;
                    }

                }

            }

        }

        /// <summary>
        /// 変更のコミット
        /// </summary>
        /// <param name="failureMode">競合発生時のロールバックモード</param>
        public void SubmitChanges(ConflictMode failureMode) {

            // Same retry loop; failureMode decides whether the context stops at the first conflict
            // or collects all conflicts before throwing.
            Boolean result = false;
            while (!result) {

                try {

                    DataContext.SubmitChanges(failureMode);
                    result = true;

                }
                catch (SqlException err) {

                    String message = String.Empty;
                    message += err.Message + "\n\n";
                    message += "暫く待ってから［再試行］をクリックしてください。\n";
                    message += "［キャンセル］をクリックすると、システムを強制終了します。";

                    DialogResult dr = SelriniaMessageBox.Show(message, SelriniaMessageBoxStyle.WarningRetryCancel);

                    if (dr == DialogResult.Cancel) {
                        throw;
                    }

                }

            }

        }

        #endregion

    }

    /// <summary>
    /// データベースエンティティ
    /// </summary>
    /// <typeparam name="TDataContext">データコンテキスト</typeparam>
    public class SelriniaDbEntity<TDataContext>
        where TDataContext : DataContext {

        /// <summary>
        /// データコンテキストを取得又は設定
        /// </summary>
        internal protected TDataContext DataContext { get; internal set; }

    }
}
