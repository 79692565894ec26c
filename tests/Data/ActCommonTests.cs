/*
 * Checks the activation data layer with no database reachable: the LINQ to SQL context is pointed
 * at a port with nothing listening, and its queries are only turned into commands, never run. The
 * Sql helper forces the provider's server mode by reflection, so GetCommand can build the text
 * offline, then flattens it to one line for comparison. The submit test lets the connection fail
 * and answers the retry prompts through ModalAnswer. The CopyEntity and label tests use no
 * connection at all.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixvilix.Construction.Activation.ActCommon;
using Xunit;

namespace Ixvilix.Construction.Tests.Data
{
    /// <summary>
    /// D1 what runs without a server (CopyEntity, the SQL of AppDataContext's tables and view, the retry prompt of a
    /// failed submit) and D7 the display labels. No SQL Server runs here: the context points at a closed port on this
    /// machine, so its connection attempts fail at once.
    /// </summary>
    public class ActCommonTests
    {
        /// <summary>
        /// Port 1 on the loopback address with a one-second timeout makes every connection attempt
        /// fail quickly.
        /// </summary>
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=ActivationDB;Connect Timeout=1";

        /// <summary>
        /// A plain class outside the mapped model, with one scalar property, one entity reference
        /// and one EntitySet, used to see which kinds of property CopyEntity copies.
        /// </summary>
        public class Linked
        {
            public string Name { get; set; }
            public MstPackage Package { get; set; }
            public EntitySet<MstPackage> Packages { get; set; }
        }

        /// <summary>
        /// GetCommand first asks the server which SQL Server it is (it opens the connection) unless the provider's
        /// mode is already decided, as a [Provider(typeof(Sql2008Provider))] attribute on the context would decide it.
        /// With no server here, the test decides it the same way.
        /// </summary>
        private static string Sql(IQueryable query, DataContext context, out DbParameterCollection parameters)
        {
            // Both members are looked up by name through reflection; if either lookup returns
            // null, the next call throws a NullReferenceException.
            object provider = typeof(DataContext).GetProperty("Provider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(context, null);
            FieldInfo mode = provider.GetType().GetField("mode", BindingFlags.NonPublic | BindingFlags.Instance);
            mode.SetValue(provider, Enum.Parse(mode.FieldType, "Sql2008"));
            DbCommand command = context.GetCommand(query);
            // Confirms the command was built without opening the connection.
            Assert.Equal(ConnectionState.Closed, context.Connection.State);
            parameters = command.Parameters;
            // The generated SQL spans several lines; splitting on CR and LF with empty entries
            // removed and joining with single spaces turns each CR LF break into one space.
            return string.Join(" ", command.CommandText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void Tables_QueryTheirMappedTablesWithValuesAsParameters()
        {
            using (var app = new AppDataContext(NoServer))
            {
                Table<MstProductKey> keys = app.Table.MstProductKey;
                DbParameterCollection parameters;
                // The apostrophe in "AB'C" reaches the database only as parameter @p0, never as an
                // inlined literal, and the enum comparison becomes parameter @p1.
                string sql = Sql(keys.Where(k => k.ProductKeyCode == "AB'C" && k.IsAccept == LicenseIsAcceptItems.Accept)
                    .Select(k => k.ProductKeyID), keys.Context, out parameters);
                Assert.Equal("SELECT [t0].[ProductKeyID] FROM [dbo].[MstProductKey] AS [t0] WHERE ([t0].[ProductKeyCode] = @p0) AND ([t0].[IsAccept] = @p1)", sql);
                // The Accept enum value is sent as its underlying integer 1.
                Assert.Equal(new object[] { "AB'C", 1 }, parameters.Cast<DbParameter>().Select(p => p.Value));
                // For the other tables only the FROM clause is checked, so Contains is used
                // instead of the full text.
                Assert.Contains("FROM [dbo].[SysSettings] AS [t0]", Sql(app.Table.SysSettings, keys.Context, out parameters));
                Assert.Contains("FROM [dbo].[MstPackage] AS [t0]", Sql(app.Table.MstPackage, keys.Context, out parameters));
                Assert.Contains("FROM [dbo].[LogAccess] AS [t0]", Sql(app.Table.LogAccess, keys.Context, out parameters));
            }
        }

        [Fact]
        public void View_QueriesTheMappedView()
        {
            using (var app = new AppDataContext(NoServer))
            {
                Table<ViwProductKey> view = app.View.ViwProductKey;
                DbParameterCollection parameters;
                string sql = Sql(view.Where(v => v.PackageName == "名前").Select(v => v.ProductKeyCode), view.Context, out parameters);
                Assert.Equal("SELECT [t0].[ProductKeyCode] FROM [dbo].[ViwProductKey] AS [t0] WHERE [t0].[PackageName] = @p0", sql);
                Assert.Equal("名前", parameters[0].Value);
            }
        }

        [Fact]
        public void SubmitChanges_OffersRetryAndRethrowsOnCancel()
        {
            using (var app = new AppDataContext(NoServer))
            using (var answers = new ModalAnswer(DialogResult.Retry, DialogResult.Cancel))
            {
                // The queued insert makes SubmitChanges open the connection, which fails against
                // the closed port.
                app.Table.MstPackage.InsertOnSubmit(new MstPackage { PackageCode = "P1" });
                // The answers are used in order: after Retry a second prompt appears, and Cancel
                // ends with the SqlException rethrown.
                Assert.Throws<SqlException>(() => app.SubmitChanges());
                // One prompt for each of the two answers, and each prompt offers Retry and Cancel.
                Assert.Equal(2, answers.Messages.Count);
                Assert.All(answers.Messages, m => Assert.Equal(MessageBoxButtons.RetryCancel, m.Buttons));
                Assert.Contains("［再試行］", answers.Messages[0].Text);
            }
        }

        [Fact]
        public void CopyEntity_CopiesEveryColumnOrAllButTheExcluded()
        {
            var source = new MstPackage { PackageID = 7, PackageCode = "P1", PackageName = "名前", DefaultUpdateInterval = 12, Comment = "c" };
            var all = new MstPackage();
            AppDataContext.CopyEntity(source, all);
            Assert.Equal(new object[] { 7, "P1", "名前", 12, "c" }, new object[] { all.PackageID, all.PackageCode, all.PackageName, all.DefaultUpdateInterval, all.Comment });
            var some = new MstPackage();
            // Names in the exclusion list keep the destination's defaults: 0 for PackageID and
            // null for Comment.
            AppDataContext.CopyEntity(source, some, new[] { "PackageID", "Comment" });
            Assert.Equal(new object[] { 0, "P1", "名前", 12, null }, new object[] { some.PackageID, some.PackageCode, some.PackageName, some.DefaultUpdateInterval, some.Comment });
        }

        [Fact]
        public void CopyEntity_LeavesLinkedEntitiesAndSets()
        {
            var source = new Linked { Name = "n", Package = new MstPackage(), Packages = new EntitySet<MstPackage>() };
            var destination = new Linked();
            // Only Name is copied; the entity reference and the EntitySet stay null in the
            // destination.
            AppDataContext.CopyEntity(source, destination);
            Assert.Equal("n", destination.Name);
            Assert.Null(destination.Package);
            Assert.Null(destination.Packages);
        }

        [Fact]
        public void Labels_NameEachStoredCode()
        {
            Assert.Equal("許可", AppNames.GetIsAcceptString(LicenseIsAcceptItems.Accept));
            Assert.Equal("拒否", AppNames.GetIsAcceptString(LicenseIsAcceptItems.Reject));
            Assert.Equal("受信", AppNames.GetLogTypeString(LogTypeItem.Request));
            Assert.Equal("返信", AppNames.GetLogTypeString(LogTypeItem.Response));
            Assert.Equal("○", AppNames.GetExistsKeyString(LogExistsKeyItem.OK));
            Assert.Equal("×", AppNames.GetExistsKeyString(LogExistsKeyItem.None));
            // An interval of 0 has its own label, and 12 is written with its month count.
            Assert.Equal("更新無し", AppNames.GetUpdateIntervalString(0));
            Assert.Equal("12ケ月", AppNames.GetUpdateIntervalString(12));
        }

        [Fact]
        public void Labels_AreNullForCodesWithoutOne()
        {
            // Null, an interval of 3 and the codes 0 and 2 have no label, so each call returns
            // null instead of throwing.
            Assert.Null(AppNames.GetIsAcceptString(null));
            Assert.Null(AppNames.GetUpdateIntervalString(3));
            Assert.Null(AppNames.GetLogTypeString(0));
            Assert.Null(AppNames.GetExistsKeyString(2));
        }
    }
}
