// Stand-in for the maker's mapping-store library: rewriting the names and descriptions of a stored artefact or item.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStore.Store.Engine.Update
{
    public class UpdateLocalisedStringEngine
    {
        private readonly Database _database;

        public UpdateLocalisedStringEngine(Database database)
        {
            this._database = database;
        }

        /// <summary>Replaces the stored texts of the maintainable (ART_ID) or item (ITEM_ID) <paramref name="sysId"/> by those of <paramref name="nameable"/>.</summary>
        public void Update(INameableMutableObject nameable, long sysId)
        {
            var owner = nameable is IMaintainableMutableObject ? "ART_ID" : "ITEM_ID";
            this._database.Execute("DELETE FROM LOCALISED_STRING WHERE " + owner + " = @sysId", new { sysId });
            this._database.InsertTexts(owner, sysId, nameable);
        }
    }
}
