/*
 * Specializes the generic data context base for ActivationDBDataContext by building four entity
 * group objects through factory overrides and re-exposing them with their concrete types. Callers
 * reach tables through Table and the product key view through View. Each of those properties reads
 * from the DataContext member of its group.
 */
using System.Data.Linq;
using Ixvilix.Construction.Systems.DB;

namespace Ixvilix.Construction.Activation.ActCommon
{
	public class AppDataContext : SelriniaDataContext<ActivationDBDataContext>
	{
		public AppDataContext(string connection)
			: base(connection)
		{}

		protected override SelriniaDbEntity<ActivationDBDataContext> CreateDbEntityTable()
		{
			return new DbTable();
		}

		protected override SelriniaDbEntity<ActivationDBDataContext> CreateDbEntityView()
		{
			return new DbView();
		}

		protected override SelriniaDbEntity<ActivationDBDataContext> CreateDbEntityProcedure()
		{
			return new DbProcedure();
		}

		protected override SelriniaDbEntity<ActivationDBDataContext> CreateDbEntityFunction()
		{
			return new DbFunction();
		}

		/// <summary>
		/// Hides the base property with a cast, which holds only while the base returns the object
		/// built by CreateDbEntityTable; the other three properties follow the same pattern.
		/// </summary>
		public new DbTable Table
		{
			get { return (DbTable)base.Table; }
		}
		
		public new DbView View
		{
			get { return (DbView)base.View; }
		}
		
		public new DbProcedure Procedure
		{
			get { return (DbProcedure)base.Procedure; }
		}
		
		public new DbFunction Function
		{
			get { return (DbFunction)base.Function; }
		}

		/// <summary>
		/// Each property returns the matching LINQ table from the DataContext member.
		/// </summary>
		public class DbTable : SelriniaDbEntity<ActivationDBDataContext>
		{
			public Table<SysSettings> SysSettings
			{
				get { return DataContext.SysSettings; }
			}

			public Table<MstPackage> MstPackage
			{
				get { return DataContext.MstPackage; }
			}
			
			public Table<MstProductKey> MstProductKey
			{
				get { return DataContext.MstProductKey; }
			}

			public Table<LogAccess> LogAccess
			{
				get { return DataContext.LogAccess; }
			}
		}

		public class DbView : SelriniaDbEntity<ActivationDBDataContext>
		{
			public Table<ViwProductKey> ViwProductKey
			{
				get { return DataContext.ViwProductKey; }
			}
		}

		/// <summary>
		/// The procedure and function groups add no members beyond what the base type gives.
		/// </summary>
		public class DbProcedure : SelriniaDbEntity<ActivationDBDataContext>
		{
			
		}

		public class DbFunction : SelriniaDbEntity<ActivationDBDataContext>
		{
			
		}
	}
}
