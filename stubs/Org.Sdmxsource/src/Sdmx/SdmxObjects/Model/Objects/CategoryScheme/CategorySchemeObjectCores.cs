// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.CategoryScheme
{
    internal class CategorySchemeObjectCore : MaintainableObjectCore<ICategorySchemeMutableObject>, ICategorySchemeObject
    {
        public CategorySchemeObjectCore(ICategorySchemeMutableObject mutable)
            : base(mutable)
        {
            this.Items = CategoryObjectCore.Build(this, this.Content.Items, new string[0]);
        }

        public IList<ICategoryObject> Items { get; }
    }

    internal class CategoryObjectCore : ICategoryObject
    {
        private readonly IMaintainableObject _scheme;

        private readonly ICategoryMutableObject _content;

        private readonly string[] _ids;

        private CategoryObjectCore(IMaintainableObject scheme, ICategoryMutableObject content, string[] ids)
        {
            this._scheme = scheme;
            this._content = content;
            this._ids = ids;
            this.Items = Build(scheme, content.Items, ids);
        }

        public string Id
        {
            get { return this._content.Id; }
        }

        /// <summary>Gets the URN, with the ids of the parent categories before the own id.</summary>
        public Uri Urn
        {
            get { return SdmxStructureType.GetFromEnum(SdmxStructureEnumType.Category).GenerateUrn(this._scheme.AgencyId, this._scheme.Id, this._scheme.Version, this._ids); }
        }

        public string Name
        {
            get { return Validator.Text(this._content.Names); }
        }

        public string Description
        {
            get { return Validator.Text(this._content.Descriptions); }
        }

        public IList<ICategoryObject> Items { get; }

        internal static IList<ICategoryObject> Build(IMaintainableObject scheme, IEnumerable<ICategoryMutableObject> categories, string[] parentIds)
        {
            var items = new List<ICategoryObject>();
            foreach (var category in categories)
            {
                Validator.CheckId(category);
                var ids = new string[parentIds.Length + 1];
                parentIds.CopyTo(ids, 0);
                ids[parentIds.Length] = category.Id;
                items.Add(new CategoryObjectCore(scheme, category, ids));
            }

            return items.AsReadOnly();
        }
    }

    internal class CategorisationObjectCore : MaintainableObjectCore<ICategorisationMutableObject>, ICategorisationObject
    {
        public CategorisationObjectCore(ICategorisationMutableObject mutable)
            : base(mutable)
        {
        }
    }
}
