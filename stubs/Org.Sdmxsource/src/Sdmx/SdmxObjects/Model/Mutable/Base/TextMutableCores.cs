// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base
{
    /// <summary>A text in one language; it does not change once made.</summary>
    public class TextTypeWrapperMutableCore : ITextTypeWrapperMutableObject
    {
        public TextTypeWrapperMutableCore(string locale, string value)
        {
            this.Locale = locale;
            this.Value = value;
        }

        /// <summary>
        /// Locale and Value are fixed by the constructor and cannot be set afterwards in this stub,
        /// whereas the library's mutable text wrapper lets both be set.
        /// </summary>
        public string Locale { get; }

        public string Value { get; }
    }

    public class AnnotationMutableCore : MutableCore, IAnnotationMutableObject
    {
        public AnnotationMutableCore()
            : base(SdmxStructureEnumType.Annotation)
        {
        }

        public string Id { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        public Uri Uri { get; set; }

        public IList<ITextTypeWrapperMutableObject> Text { get; private set; } = new List<ITextTypeWrapperMutableObject>();

        public void AddText(string locale, string text)
        {
            this.Text.Add(new TextTypeWrapperMutableCore(locale, text));
        }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.Text = CopyList(this.Text);
        }
    }

    public class RepresentationMutableCore : MutableCore, IRepresentationMutableObject
    {
        public RepresentationMutableCore()
            : base(SdmxStructureEnumType.LocalRepresentation)
        {
        }

        public IStructureReference Representation { get; set; }

        public ITextFormatMutableObject TextFormat { get; set; }

        protected override void CopyContent()
        {
            base.CopyContent();
            this.TextFormat = CopyItem(this.TextFormat);
        }
    }

    /// <summary>A text format; its text type is String unless set.</summary>
    public class TextFormatMutableCore : MutableCore, ITextFormatMutableObject
    {
        public TextFormatMutableCore()
            : base(SdmxStructureEnumType.TextFormat)
        {
        }

        public TextType TextType { get; set; } = TextType.GetFromEnum(TextEnumType.String);

        public long? Decimals { get; set; }

        public long? MinLength { get; set; }

        public long? MaxLength { get; set; }

        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        public decimal? Interval { get; set; }

        public decimal? StartValue { get; set; }

        public decimal? EndValue { get; set; }

        public string Pattern { get; set; }

        public string TimeInterval { get; set; }

        public TertiaryBool Multilingual { get; set; } = TertiaryBool.ParseBoolean(null);

        public TertiaryBool Sequence { get; set; } = TertiaryBool.ParseBoolean(null);
    }
}
