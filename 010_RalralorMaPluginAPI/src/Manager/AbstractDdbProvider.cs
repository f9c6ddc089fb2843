using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Ma.Ui.PreviewQuery;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.PluginAPI.Manager
{
    /// <summary>
    /// Base of DDB plug-in providers: hands every call to the decorated provider; plug-ins
    /// override their name, connection form and controller.
    /// </summary>
    public abstract class AbstractDdbProvider : IDdbProvider
    {
        /// <summary>
        /// The decorated provider.
        /// </summary>
        private readonly IDdbProvider _decoratedProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractDdbProvider"/> class.
        /// </summary>
        /// <param name="decoratedProvider">The decorated provider.</param>
        protected AbstractDdbProvider(IDdbProvider decoratedProvider)
        {
            this._decoratedProvider = decoratedProvider;
        }

        /// <inheritdoc />
        public virtual string Name
        {
            get { return this._decoratedProvider.Name; }
        }

        /// <inheritdoc />
        public virtual bool ParametersAreReadOnly
        {
            get { return this._decoratedProvider.ParametersAreReadOnly; }
        }

        /// <inheritdoc />
        public virtual bool ShowDescriptionAssociation
        {
            get { return this._decoratedProvider.ShowDescriptionAssociation; }
        }

        /// <inheritdoc />
        public virtual IConnectionParameters CreateConnectionParameters()
        {
            return this._decoratedProvider.CreateConnectionParameters();
        }

        /// <inheritdoc />
        public virtual ILocalDatabaseController GetLocalDatabaseController(Database settings)
        {
            return this._decoratedProvider.GetLocalDatabaseController(settings);
        }

        /// <inheritdoc />
        public virtual IQueryTest GetQueryTest(Database database)
        {
            return this._decoratedProvider.GetQueryTest(database);
        }
    }
}
