/*
 * Looks up one ADO.NET provider factory by invariant name when constructed and creates commands,
 * data adapters and command builders from it. GetDataAdapter also sets the given command as the
 * adapter's select command.
 */
using System.Data.Common;

namespace Common
{
    public class DbFactoryProvider
    {
        private readonly DbProviderFactory factory;

        public DbFactoryProvider(string providerName)
        {
            // Throws if no provider with that name is registered.
            this.factory = DbProviderFactories.GetFactory(providerName);
        }

        public DbProviderFactory GetFactory()
        {
            return this.factory;
        }

        public DbCommand GetCommand()
        {
            return this.factory.CreateCommand();
        }

        public DbDataAdapter GetDataAdapter(DbCommand command)
        {
            DbDataAdapter adapter = this.factory.CreateDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        public DbCommandBuilder GetCommandBuilder()
        {
            return this.factory.CreateCommandBuilder();
        }
    }
}
